/// <summary>
/// モンスターが覚えている技（技のマスターの値を写して持つ）
/// </summary>
public class WazaData : WazaMaster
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
}
