using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// たまご。散歩マップに落ちていて、主人公がたどり着くと拾える
/// </summary>
public class TamagoObject : MonoBehaviour
{
    public int tamagoNumber;
    public int gold;

    void Update()
    {
        if (GetComponent<Collider2D>().OverlapPoint(Hero.s_hero.transform.position))
        {
            SavableSingleton<SaveData>.Instance.tamagoData.gotGold = gold;
            GetTamago(tamagoNumber);
            Destroy(gameObject);
            TamagoCanvas.s_TamagoCanvas.tamagoEndPanel.Init();
        }
    }

    //たまごを拾い、生まれるモンスターを決めてセーブする
    public static void GetTamago(int tamagoNumber)
    {
        SavableSingleton<SaveData>.Instance.tamagoData.nowGotTamago = tamagoNumber;
        SavableSingleton<SaveData>.Instance.tamagoData.nowGotMonster = SelectMosnter(tamagoNumber);
        SavableSingleton<SaveData>.Instance.successData.MonsterData = new Model.MonsterData(SavableSingleton<SaveData>.Instance.tamagoData.nowGotMonster);
        SavableSingleton<SaveData>.Instance.successData.MonsterData.Name = TamagoCanvas.s_TamagoCanvas.monsterTable.All[SavableSingleton<SaveData>.Instance.tamagoData.nowGotMonster].MonsterName;
        SavableSingleton<SaveData>.Instance.isTraining = true;
        SavableSingleton<SaveData>.Instance.tamagoData.tamagoGotList[tamagoNumber]++;
        SavableSingleton<SaveData>.Instance.tamagoData.monsterGotList[SavableSingleton<SaveData>.Instance.tamagoData.nowGotMonster]++;
        SavableSingleton<SaveData>.Instance.tamagoData.totalGotTamagoCount++;
        SavableSingleton<SaveData>.Instance.Save();
    }

    //そのたまご（Rarityが同じ）から生まれるモンスターを一体選び、モンスター表の番号を返す
    public static int SelectMosnter(int tamagoNumber)
    {
        List<MonsterMaster> monsters = CSVLoader.Instance.GetMonstereData();
        List<int> list = new List<int>();
        for (int i = 0; i < monsters.Count; i++)
        {
            if (monsters[i].Rarity == tamagoNumber)
            {
                list.Add(i);
            }
        }
        return list[Random.Range(0, list.Count)];
    }
}
