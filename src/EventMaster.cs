using Model;

/// <summary>
/// イベントの1行。空のセルは空文字
/// </summary>
public class EventMaster : MasterBase
{
    public int EventID { get; set; }

    public string CharacterName { get; set; }

    public string ImagePass { get; set; }

    public string Text { get; set; }

    //"ATK|10[+]WAZA|2"のようなステータスや技の獲得
    public string OtherData { get; set; }

    public string NextEventIndex { get; set; }

    //バトルする敵（敵マスターの番号）
    public string EnamyID { get; set; }

    //バトル後に進む行の範囲（"2～3"）
    public string WinEventIndex { get; set; }

    public string LoseEventIndex { get; set; }
}
