using Model;

/// <summary>
/// モンスターごとのトレーニングの伸びの補正（行の番号がMonsterNumber）
/// </summary>
public class MonsterCorMaster : MasterBase
{
    public float Hp { get; set; }

    public float Atk { get; set; }

    public float Def { get; set; }

    public float Speed { get; set; }

    public float Wis { get; set; }

    public float Acc { get; set; }

    public float Eva { get; set; }
}
