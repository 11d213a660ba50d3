/// <summary>
/// モンスターが覚えている技
/// </summary>
public class WazaData
{
    public WazaData()
    {
    }

    public WazaData(WazaMaster master)
    {
        WazaNo = master.WazaNo;
        WazaName = master.WazaName;
        Power = master.Power;
        Acc = master.Acc;
        Sound = master.Sound;
        EffectName = master.EffectName;
        MagicFlug = master.MagicFlug;
        FaintRate = master.FaintRate;
    }

    public int WazaNo { get; set; }

    public string WazaName { get; set; }

    public float Power { get; set; }

    public float Acc { get; set; }

    public int Sound { get; set; }

    public string EffectName { get; set; }

    public bool MagicFlug { get; set; }

    public float FaintRate { get; set; }
}
