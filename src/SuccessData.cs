using System.Collections.Generic;
using Model;

/// <summary>
/// 今の育成のデータ
/// </summary>
public class SuccessData
{
    public MonsterData MonsterData { get; set; } = new MonsterData();
    public Condition Condition { get; set; } = Condition.普通;
    public int Stamina { get; set; } = 100;
    public int MaxStamina { get; set; } = 100;
    public int Money { get; set; }
    public int Exp { get; set; }
    public int Trust { get; set; }
    public int EmoteCnt { get; set; }
    //クリアした大会（-1は未クリア）
    public int ClearRank { get; set; } = -1;
    public Season Season { get; set; } = Season.春;
    public int Week { get; set; } = 1;
    public int DayOfTheWeek { get; set; }
    public int SelectTournament { get; set; }
    public int Ranking { get; set; }
    public bool IsTournament { get; set; }
    public bool IsEventBattle { get; set; }
    public bool IsEvent { get; set; }
    public bool IsPVP { get; set; }
    public bool IsDebugMode { get; set; }
    public bool IsMonsterAmountOver { get; set; }
    public int EventID { get; set; }
    public List<int> EventFlugList { get; set; } = new List<int>();
    public int WinEventStartIndex { get; set; }
    public int WinEventEndIndex { get; set; }
    public int LoseEventStartIndex { get; set; }
    public int LoseEventEndIndex { get; set; }
    //大会の敵（MonsterNumber）
    public List<int> EnamyList { get; set; } = new List<int>();
    public float EventCorrection { get; set; } = 1.0f;
    public float EventCorrectionRest { get; set; } = 1.0f;
    public List<ItemMaster> HaveItemIDList { get; set; } = new List<ItemMaster>();
    //今日モンスターがしたいトレーニング
    public TrainingStruct MonsterDemand { get; set; }
}
