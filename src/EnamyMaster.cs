/// <summary>
/// 敵のマスター。モンスターのステータスに技（"3+7"のように+区切りの技番号）と出る大会を足したもの
/// </summary>
public class EnamyMaster : MonsterMaster
{
    public string WazaList { get; set; }

    //出場する大会（-1はイベントだけの敵）
    public int TournamentNumber { get; set; }
}
