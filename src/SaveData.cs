using System.Collections.Generic;
using Model;

/// <summary>
/// 保存するデータ全体
/// </summary>
public class SaveData : SavableSingleton<SaveData>
{
    public SuccessData successData = new SuccessData();
    public TamagoData tamagoData = new TamagoData();
    public HeroData heroData = new HeroData();
    //音量（0～10）
    public int bgmVolume = 10;
    public int seVolume = 10;
    public int adsRemoveBoolInt = 0;
    public bool isTraining;
    //課金アイテム（育成をやり直しても残る）
    public List<ItemMaster> haveKakinItemList = new List<ItemMaster>();
    public List<ItemMaster> haveTamagoItemList = new List<ItemMaster>();
    //育成済みモンスター
    public List<MonsterData> myMonsterList = new List<MonsterData>();
    //対戦に出すモンスター（-1は未選択）
    public int pvpSelectMonsterIndex = -1;
    public int crystal;
    public string userName = "养育者";
    public int pvpTicket;
    public int win;
    public int lose;
    public int userRankPoint = 1;
    //トレーニングの種類ごとの回数
    public int[] trainingCnt = new int[7];
}
