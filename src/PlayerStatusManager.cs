/// <summary>
/// 養育者（プレイヤー）の状態の表示
/// </summary>
public class PlayerStatusManager
{
    public void Disp()
    {
        var save = SavableSingleton<SaveData>.Instance;
        IkuseiUIManager.Instance.PlayerStatusText.text = "养育者 " + save.userName
            + "\n等级 " + save.heroData.CalcHeroLevel() + "  经验 " + save.heroData.exp
            + "\n魔光石 " + save.crystal + "  对战券 " + save.pvpTicket
            + "\n对战 " + save.win + "胜" + save.lose + "败  级别" + save.userRankPoint
            + "\n魔物箱 " + save.myMonsterList.Count + "/" + save.heroData.boxAmount;
        IkuseiUIManager.Instance.PlayerStatusPanel.SetActive(true);
    }

    public void Close()
    {
        IkuseiUIManager.Instance.PlayerStatusPanel.SetActive(false);
    }
}
