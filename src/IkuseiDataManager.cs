using System.Collections.Generic;
using Model;

/// <summary>
/// 育成画面の一時的なデータ（シーンをまたいで残る）
/// </summary>
public class IkuseiDataManager
{
    private static IkuseiDataManager instance = new IkuseiDataManager();

    public static IkuseiDataManager Instance
    {
        get
        {
            return instance;
        }
    }

    //大会で養育者レベルが上がったか
    public bool IsPlayerLvUP { get; set; }

    //ロビーに出す自分のデータ
    public ServerData MyServerData { get; set; }

    //魔物ボックスで選んだモンスター
    public int SelectMonsterNo { get; set; }

    //ロビーの参加者（先頭が自分）
    public List<ServerData> ServerDatas { get; set; }

    //選んだトレーニング
    public int TrainingSelectNo { get; set; }
}
