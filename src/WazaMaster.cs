using Model;

/// <summary>
/// 技のマスター
/// </summary>
public class WazaMaster : MasterBase
{
    public int WazaNo { get; set; }

    public string WazaName { get; set; }

    //威力の倍率
    public float Power { get; set; }

    //命中率
    public float Acc { get; set; }

    //BattleSEの番号
    public int Sound { get; set; }

    public string EffectName { get; set; }

    //trueなら賢さで攻撃する
    public bool MagicFlug { get; set; }

    //気絶させる確率
    public float FaintRate { get; set; }
}
