using System.Linq;
using Model;

/// <summary>
/// 魔物ボックス（育成済みモンスター）の一覧と状態、育成の終わり
/// </summary>
public class MonsterBoxManager
{
    //育成が終わって魔物ボックスに入れるところ
    public static bool end;
    //育成中の魔物の状態を出している
    public static bool isMymonsterDisp;

    public void MonsterListDisp()
    {
        var save = SavableSingleton<SaveData>.Instance;
        var view = IkuseiUIManager.Instance.MonsterBoxView;
        IkuseiUIManager.ShowRows(view.MonsterButtons, save.myMonsterList.Select(monster => monster.Name));
        view.AddMonsterBoxButtonText.text = $"{save.myMonsterList.Count}/{save.heroData.boxAmount}";
        view.DebugButton.SetActive(save.successData.IsDebugMode);
        view.MonsterPanelBG.SetActive(false);
        view.MonstersPanelBG.SetActive(true);
        view.gameObject.SetActive(true);
    }

    public void IkuseizumiMonsterClick(int no)
    {
        IkuseiDataManager.Instance.SelectMonsterNo = no;
        ShowStatus(SavableSingleton<SaveData>.Instance.myMonsterList[no]);
    }

    //育成中の魔物の状態
    public void MyMonsterDisp()
    {
        isMymonsterDisp = true;
        IkuseiUIManager.Instance.MonsterBoxView.MonstersPanelBG.SetActive(false);
        ShowStatus(SavableSingleton<SaveData>.Instance.successData.MonsterData);
        IkuseiUIManager.Instance.MonsterBoxView.gameObject.SetActive(true);
    }

    private void ShowStatus(MonsterData monster)
    {
        IkuseiUIManager.Instance.MonsterBoxView.MonsterStatusText.text = monster.Name + "（" + monster.MonsterName + "）\nHP:" + monster.Hp + "\n" + monster.StatusDispOther();
        IkuseiUIManager.Instance.MonsterBoxView.MonsterPanelBG.SetActive(true);
    }

    //育成した魔物が魔物ボックスに入って育成終了
    public void End()
    {
        RunEnd(SavableSingleton<SaveData>.Instance.successData.MonsterData.Name + "进入了魔物箱。");
    }

    //箱が満杯で育成した魔物を処分して育成終了
    public void AmountOverDirectDeleteEnd()
    {
        RunEnd("养育结束了。");
    }

    /// <summary>
    /// 付费アイテムを残して新しい育成にし、たまごのシーンに戻る
    /// </summary>
    private void RunEnd(string text)
    {
        var save = SavableSingleton<SaveData>.Instance;
        save.isTraining = false;
        save.haveKakinItemList = save.successData.HaveItemIDList.FindAll(item => item.Shop == "付费");
        save.successData = new SuccessData();
        CSVLoader.Instance.MonsterCorData = null;
        end = false;
        save.Save();
        WindowControl.Instance.ShowWindowAndCharacter(() => SceneLoder.Instance.FadeLoad("Tamago"), "米娜", "Assistant/01", text, "再去找新的蛋吧！");
    }
}
