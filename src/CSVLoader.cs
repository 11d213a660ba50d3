using System.Collections.Generic;

/// <summary>
/// csvファイルのデータを使いやすい形で返してくれるクラス
/// </summary>
public class CSVLoader
{
    /// <summary>
    /// Created eagerly, so the null branch in Instance only runs if this field is cleared.
    /// </summary>
    private static CSVLoader instance = new CSVLoader();
    private List<MonsterMaster> monsterMasters;
    private List<ItemMaster> itemMasters;
    private List<EnamyMaster> enamyMasters;
    private MonsterCorMaster monsterCorData;
    private List<WazaMaster> wazaMasters;
    private List<EventMaster> eventMasters;
    private List<SkillMaster> skillMasters;

    private CSVLoader() { }

    //唯一のインスタンスを返す
    public static CSVLoader Instance
    {
        get
        {
            if (instance != null)
            {
                return instance;
            }

            instance = new CSVLoader();

            return instance;
        }
    }

    //モンスターの種類を取得
    public List<MonsterMaster> GetMonstereData()
    {
        if (monsterMasters == null)
        {
            var tbl = new MonsterTable();
            tbl.Load();
            monsterMasters = tbl.All;
        }
        return monsterMasters;
    }

    //アイテムのデータを取得
    public List<ItemMaster> GetItemMaster()
    {
        if (itemMasters == null)
        {
            var tbl = new ItemDataTable();
            tbl.Load();
            itemMasters = tbl.All;
        }
        return itemMasters;
    }
    

    //育成するのモンスターを取得する
    public MonsterCorMaster GetMonsterCorData()
    {
        if (monsterCorData == null)
        {
            var tbl = new MonsterCorTable();
            tbl.Load();
            monsterCorData = tbl.All[SavableSingleton<SaveData>.Instance.successData.MonsterData.MonsterNumber];
        }
        return monsterCorData;
    }

    //敵のデータを取る
    public List<EnamyMaster> GetEnamyMasters()
    {
        if (enamyMasters == null)
        {
            var tbl = new EnamyTable();
            tbl.Load();
            enamyMasters = tbl.All;
        }
        return enamyMasters;
    }

    //技を取得する
    public List<WazaMaster> GetWazaMasters()
    {
        if (wazaMasters == null)
        {
            var tbl = new WazaTable();
            tbl.Load();
            wazaMasters = tbl.All;
        }

        return wazaMasters;
    }

    public List<EventMaster> GetEventMasters()
    {
        if (eventMasters == null)
        {
            var tbl = new EventTable();
            tbl.Load();
            eventMasters = tbl.All;
        }

        return eventMasters;
    }

    public List<SkillMaster> GetSkillMasters()
    {
        if (skillMasters == null)
        {
            var tbl = new SkillTable();
            tbl.Load();
            skillMasters = tbl.All;
        }

        return skillMasters;
    }

    public MonsterCorMaster MonsterCorData
    {
        get
        {
            return monsterCorData;
        }

        set
        {
            monsterCorData = value;
        }
    }
}
