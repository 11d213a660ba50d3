/// <summary>
/// 魔光石で魔物ボックスを広げる
/// </summary>
public class MonsterBoxExtention
{
    public const int Cost = 10;
    public const int AddAmount = 5;

    public void Extension()
    {
        var save = SavableSingleton<SaveData>.Instance;
        save.crystal -= Cost;
        save.heroData.boxAmount += AddAmount;
        save.Save();
        IkuseiUIManager.Instance.MonsterBoxView.AddMonsterBoxButtonText.text = $"{save.myMonsterList.Count}/{save.heroData.boxAmount}";
        IkuseiUIManager.Instance.MonsterBoxView.BuyBoxPanel.SetActive(false);
        WindowControl.Instance.ShowWindow(null, "魔物箱扩充到了" + save.heroData.boxAmount + "格。");
    }
}
