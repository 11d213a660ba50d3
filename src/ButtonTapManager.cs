/*
 * Routes button events from the training screen to the other manager objects, and most handlers
 * play a system sound effect first. Start creates the training, player-status and battle managers
 * and publishes the static Instance, so it must run before any handler that uses them. MenuButton
 * stores a pending command in selectCommand, and ConfirmClick later reads it from a dialog
 * callback. Many handlers change the shared save data and save it. The static flags
 * MonsterBoxManager.end and isMymonsterDisp decide which monster-deletion and battle paths are
 * taken.
 */
using Model;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// ボタンタップのイベントを検知して各マネージャークラスに処理を委譲する
/// </summary>
public class ButtonTapManager : MonoBehaviour
{

    /// <summary>
    /// Set only by the 休養 case of MenuButton and read by ConfirmClick. Until MenuButton sets it, it
    /// holds the enum's default zero value.
    /// </summary>
    CommandType selectCommand;
    int selectItemNo;
    GameObject kakinShopPanel;

    //マネージャークラス達
    ShopManager shopManager;
    /// <summary>
    /// These two are built when the component is constructed, while the other managers are built in
    /// Start.
    /// </summary>
    MonsterBoxManager monsterBoxManager = new MonsterBoxManager();
    TrainingLevelManager trainingLevelManager = new TrainingLevelManager();
    /// <summary>
    /// Built in Start, so TrainingSelect, TrainingStart and the main-menu training button throw if
    /// they run before Start.
    /// </summary>
    TrainingManager trainingManager;
    /// <summary>
    /// Used by TaisenStart, BuyTicket and TicketPanelClose. TaisenTap creates its own fresh
    /// TaisenManeger instances instead.
    /// </summary>
    TaisenManeger taisenManeger;
    PlayerStatusManager playerStatusManager;
    static ButtonTapManager instance;

    /// <summary>
    /// Returns null until Start has run on some ButtonTapManager.
    /// </summary>
    public static ButtonTapManager Instance{
        get { return instance; }
    }
    private void Start()
    {
        // GetComponent returns the first ButtonTapManager on this GameObject. If several objects
        // carry this component, the last Start to run decides which one Instance returns.
        instance = gameObject.GetComponent<ButtonTapManager>();
        kakinShopPanel = Resources.Load<GameObject>("Prefabs/KakinShopPanel");
        trainingManager = new TrainingManager();
        playerStatusManager = new PlayerStatusManager();
        taisenManeger = new TaisenManeger();
    }

    /// <summary>
    /// メニュー画面のボタンを押された時
    /// </summary>
    /// <param name="type"></param>
    [EnumAction(typeof(ButtonType))]
    public void MenuButton(int type)
    {
        // The int from the button event is cast to ButtonType. A value that matches no case skips
        // the switch but still reaches the button-disabling call at the end.
        switch ((ButtonType)type)
        {
            case ButtonType.トレーニング:
                SoundManager.Instance.PlaySystemSE((int)SystemSECategory.Tap);
                trainingManager.Disp();
                // Opening training hides the shop panel. The shop and item cases hide the training
                // sub-panel and status panel instead.
                IkuseiUIManager.Instance.ShopPanal.SetActive(false);
                break;
            case ButtonType.ショップ:
                SoundManager.Instance.PlaySystemSE((int)SystemSECategory.Tap);
                ShopManager.Instance.ShopDispResset();
                IkuseiUIManager.Instance.TrainingSubPanal.SetActive(false);
                IkuseiUIManager.Instance.StatusPanal.SetActive(false);
                IkuseiUIManager.Instance.PreviewResset();
                IkuseiUIManager.Instance.ShopPanal.SetActive(true);
                break;
            case ButtonType.アイテム:
                SoundManager.Instance.PlaySystemSE((int)SystemSECategory.Tap);
                IkuseiUIManager.Instance.ItemPanal.SetActive(true);
                ItemManager.Instance.DispUpdate();
                IkuseiUIManager.Instance.TrainingSubPanal.SetActive(false);
                IkuseiUIManager.Instance.StatusPanal.SetActive(false);
                IkuseiUIManager.Instance.PreviewResset();
                break;
            case ButtonType.大会:
                // Toggles the tournament panel from its current hierarchy state and plays no
                // sound, unlike the other cases.
                IkuseiUIManager.Instance.TournamentPanal.SetActive(!IkuseiUIManager.Instance.TournamentPanal.activeInHierarchy);
                break;
            case ButtonType.休養:
                SoundManager.Instance.PlaySystemSE((int)SystemSECategory.Tap);
                IkuseiUIManager.Instance.DispReset();
                // Records the pending command so that ConfirmClick, registered just below as the
                // confirm callback, knows to run the rest logic.
                selectCommand = CommandType.休養;
                WindowControl.Instance.ShowWindow(null, new string[] { $"要休息一天，回复魔物体力吗？" });
                // The second delegate re-enables the main buttons that the end of this method
                // disables.
                WindowControl.Instance.SetButton(ConfirmClick, delegate { IkuseiUIManager.Instance.MainButtonSetInteractable(true); });
                break;
            case ButtonType.外出:
                // No command is recorded here because the confirm callback is GoOut itself rather
                // than ConfirmClick.
                WindowControl.Instance.ShowWindow(null, new string[] { $"要消费一天出门吗？" });
                WindowControl.Instance.SetButton(GoOut, delegate { IkuseiUIManager.Instance.MainButtonSetInteractable(true); });
                break;
        }
        // Runs after every case, so the main buttons stay disabled until a close handler or dialog
        // callback enables them again.
        IkuseiUIManager.Instance.MainButtonSetInteractable(false);
    }

    /// <summary>
    /// 育成画面のトレーニング選択ボタンを押された時
    /// </summary>
    [EnumAction(typeof(CommandType))]
    public void TrainingSelect(int no)
    {
        SoundManager.Instance.PlaySystemSE((int)SystemSECategory.Tap);
        trainingManager.TrainingSelect(no);
    }

    public void TrainingStart()
    {
        // Blocks MonsterTap until TrainingDispEnd sets the flag back to true.
        IkuseiUIManager.Instance.MonsterTapF = false;
		SoundManager.Instance.PlaySystemSE((int)SystemSECategory.Tap);
        IkuseiUIManager.Instance.TrainingPanelView.gameObject.SetActive(false);
        // Runs whichever training number IkuseiDataManager.TrainingSelectNo currently holds.
        trainingManager.Training(IkuseiDataManager.Instance.TrainingSelectNo);
    }

    public void TrainingClose()
    {
        SoundManager.Instance.PlaySystemSE((int)SystemSECategory.Cancel);
        IkuseiUIManager.Instance.TrainingPanelView.gameObject.SetActive(false);
        IkuseiUIManager.Instance.MainButtonSetInteractable(true);
    }

    public void BuyClick()
    {
        SoundManager.Instance.PlaySystemSE((int)SystemSECategory.Cash);
        ShopManager.Instance.Buy();
    }

    public void IkuseiEndClick()
    {
        SoundManager.Instance.PlaySystemSE((int)SystemSECategory.Tap);
        // Clears both static box flags before the Tamago scene loads, so the monster box next
        // opens in its default mode.
        MonsterBoxManager.end = false;
        MonsterBoxManager.isMymonsterDisp = false;
        SceneLoder.Instance.FadeLoad("Tamago");
    }

    public void ConfirmClick()
    {
        // The training command types fall through to an empty break. Only 休養 does any work, and
        // DispReset runs after the switch for every value.
        switch (selectCommand)
        {
            case CommandType.ランニング:
            case CommandType.筋トレ:
            case CommandType.忍耐:
            case CommandType.ダッシュ:
            case CommandType.勉強:
            case CommandType.的当て:
            case CommandType.回避:
                break;
            case CommandType.休養:
                SoundManager.Instance.PlaySystemSE((int)SystemSECategory.Success);
                string ResetStr = string.Empty;
                // The integer overload of Random.Range excludes its upper bound, so release is
                // between 0 and 19. A value of 0 (1 chance in 20) gives a poor rest with -20 and
                // no condition change. Values 1 to 15 (15 in 20) give a good rest with no bonus.
                // Values 16 to 19 (4 in 20) give a good rest with +20.
                int release = UnityEngine.Random.Range(0, 20);
                int value = 0;
                if (release == 0)
                {
                    // Each '#' marks a page break for the Split below. The "\n" keeps the
                    // condition line and the recovery line together on one page.
                    ResetStr += "好像没休息好。" + "#";
                    value -= 20;
                }
                if (release > 0 && release < 16)
                {
                    ResetStr += "好像休息得很好。" + "#";
                    // ConditionUp runs before the message is built, so the text shows the
                    // condition after the change.
                    ConditionManager.Instance.ConditionUp((int)ConditionCategory.Good);
                    ResetStr += $"状态变成{SavableSingleton<SaveData>.Instance.successData.Condition}了。" + "\n";
                }
                if (release >= 16)
                {
                    ResetStr += "好像休息得很好。" + "#";
                    value += 20;
                    ConditionManager.Instance.ConditionUp((int)ConditionCategory.Good);
                    ResetStr += $"状态变成{SavableSingleton<SaveData>.Instance.successData.Condition}了。" + "\n";
                }
                // The cast truncates toward zero. With EventCorrectionRest 1.0, recovery is 30, 50
                // or 70 for the three outcomes. With 1.25 and the +20 outcome, 62.5 becomes 62,
                // and adding 20 gives 82.
                int strUp = value + (int)(50 * SavableSingleton<SaveData>.Instance.successData.EventCorrectionRest);
                ResetStr += $"{SavableSingleton<SaveData>.Instance.successData.MonsterData.Name}的体力回复了{strUp}。";
                // Adds the recovery and caps the result at MaxStamina. For example, stamina 90 of
                // 100 plus 50 becomes 100.
                SavableSingleton<SaveData>.Instance.successData.Stamina = Mathf.Min(SavableSingleton<SaveData>.Instance.successData.Stamina + strUp, SavableSingleton<SaveData>.Instance.successData.MaxStamina);
                // The day advances before the window opens. When the window finishes,
                // TrainingDispEnd re-enables the buttons and starts the new day.
                IkuseiManager.Instance.DayAdvance();
                // The text always ends with the recovery line, so Split never yields an empty
                // trailing page. A good rest with no bonus produces two pages.
                WindowControl.Instance.ShowWindow(TrainingDispEnd, ResetStr.Split('#'));
                break;
        }
        IkuseiUIManager.Instance.DispReset();
    }

    /// <summary>
    /// 大会ボタンを押された時
    /// </summary>
    /// <param name="number"></param>
    public void TournamentSelect(int number)
    {
        SoundManager.Instance.PlaySystemSE((int)SystemSECategory.Tap);
        TournamentManager.Instance.TournamentSelect(number);
    }

    public void SankaTap()
    {
        SoundManager.Instance.PlaySystemSE((int)SystemSECategory.Tap);
        // Loads this player's tournament data into IkuseiDataManager before TournamentManager
        // handles the entry tap.
        IkuseiDataManager.Instance.MyServerData = new ServerData().GetTournamentMyData();
        TournamentManager.Instance.SankaTap();
    }

    public void Join()
    {
        SoundManager.Instance.PlaySystemSE((int)SystemSECategory.Final);
        TournamentManager.Instance.Join();
    }

    public void GoOut()
    {
        // The day advances and is saved before the scene change, so the spent day persists when
        // NewAreaSelect loads.
        SoundManager.Instance.PlaySystemSE((int)SystemSECategory.Purchase);
        IkuseiManager.Instance.DayAdvance();
        SavableSingleton<SaveData>.Instance.Save();
        LoadCanvas loadCanvas = FindObjectOfType<LoadCanvas>();
        loadCanvas.SceneLoad("NewAreaSelect");
    }

    /// <summary>
    /// 育成済み画面を開かれた時
    /// </summary>
    public void IkuseizumiListTap()
    {
        SoundManager.Instance.PlaySystemSE((int)SystemSECategory.Tap);
        // Enables the close button before the list is shown, so the panel can always be dismissed.
        IkuseiUIManager.Instance.MonsterBoxView.MonstersPanelCloseButton.interactable = true;
        monsterBoxManager.MonsterListDisp();
    }

    /// <summary>
    /// 育成済み画面を閉じられた時
    /// </summary>
    public void IkuseizumiListClose()
    {
        SoundManager.Instance.PlaySystemSE((int)SystemSECategory.Cancel);
        // Resets the selection to index 0 whenever the list closes.
        IkuseiDataManager.Instance.SelectMonsterNo = 0;
        IkuseiUIManager.Instance.MonsterBoxView.gameObject.SetActive(false);
    }

    /// <summary>
    /// 育成済み一覧の魔物を選択された時
    /// </summary>
    /// <param name="no"></param>
    public void IkuseizumiMonsterClick(int no)
    {
        SoundManager.Instance.PlaySystemSE((int)SystemSECategory.Tap);
        monsterBoxManager.IkuseizumiMonsterClick(no);
    }

    public void MonsterStatusClose()
    {
        SoundManager.Instance.PlaySystemSE((int)SystemSECategory.Cancel);
        IkuseiUIManager.Instance.MonsterBoxView.MonsterPanelBG.SetActive(false);
        // When the flag is set, closing the status panel also closes the whole box view and clears
        // the flag. Otherwise only the status panel closes.
        if (MonsterBoxManager.isMymonsterDisp)
        {
            MonsterBoxManager.isMymonsterDisp = false;
            IkuseiUIManager.Instance.MonsterBoxView.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 育成済み一覧の魔物を処理するボタンが押された時
    /// </summary>
    public void MonsterDeleteButton()
    {
        SoundManager.Instance.PlaySystemSE((int)SystemSECategory.Tap);
        // The BGM stops before either branch. MonsterDeleteCallBackNo, MonsterDeleteCancel and the
        // delete paths start the Box BGM again.
        SoundManager.Instance.StopBGM();

        // When the monster shown is the one being trained and end is false, deleting it abandons
        // the current training through the dialog callbacks. Otherwise the delete panel opens, and
        // its buttons lead to MonsterDeleteConfirm or MonsterDeleteCancel.
        if (MonsterBoxManager.isMymonsterDisp && !MonsterBoxManager.end)
        {
            WindowControl.Instance.ShowWindowAndCharacter(null, "米娜", "Assistant/01"
                , new string[] {   $"这孩子不行吗……" +"\n"
                               +   $"我也很遗憾，但这也没办法。" +"\n"
                               +   $"看上30秒教会的教诲，就可以处理掉了。"
                                }
                               );
            WindowControl.Instance.SetButton(MonsterDeleteCallBackYes, MonsterDeleteCallBackNo);
        }
        else
        {
            IkuseiUIManager.Instance.MonsterBoxView.DeletePanel.SetActive(true);
        }
    }

    /// <summary>
    /// 魔物処分確認ダイアログで「いいえ」が押された時
    /// </summary>
    void MonsterDeleteCallBackNo()
    {
        SoundManager.Instance.PlaySystemSE((int)SystemSECategory.Cancel);
        SoundManager.Instance.PlayBGM((int)BGMCategory.Box);
    }

    /// <summary>
    /// 魔物処分確認ダイアログで「はい」が押された時
    /// </summary>
    void MonsterDeleteCallBackYes()
    {
        // The delete sound plays at once, before any ad is shown.
        SoundManager.Instance.PlaySystemSE((int)SystemSECategory.Delete);
        // With a reward ad available, the reset only happens when the video-success callback runs;
        // the failure callback only starts the Box BGM again. Without one, the reset runs right away.
        if (GameAdManager.Instance.getRewardOK())
        {
            GameAdManager.Instance.ShowVideo(ShowAD, ()=> { SoundManager.Instance.PlayBGM((int)BGMCategory.Box); });
        }
        else ShowAD();
    }

    /// <summary>
    /// Ends the current training run. It clears isTraining, rebuilds both paid-item lists, replaces
    /// successData with a fresh SuccessData, clears the loaded MonsterCorData, saves, and returns
    /// to the Tamago scene.
    /// </summary>
    private void ShowAD()
    {
        SavableSingleton<SaveData>.Instance.isTraining = false;
        // Both lists are replaced rather than appended to, so only paid items held in the current
        // run carry over.
        SavableSingleton<SaveData>.Instance.haveKakinItemList = new List<ItemMaster>();
        SavableSingleton<SaveData>.Instance.haveTamagoItemList = new List<ItemMaster>();
        // This loop must run before successData is replaced below, because it reads HaveItemIDList
        // from the run being discarded.
        foreach (ItemMaster itemMaster in SavableSingleton<SaveData>.Instance.successData.HaveItemIDList)
        {
            // Exact string match. Items whose Shop has any other value are dropped with the old
            // successData.
            if (itemMaster.Shop == "付费")
            {
                SavableSingleton<SaveData>.Instance.haveKakinItemList.Add(itemMaster);
                SavableSingleton<SaveData>.Instance.haveTamagoItemList.Add(itemMaster);
            }
        }
        // A new SuccessData is assigned before Save, so the saved file holds no trace of the
        // abandoned run.
        SavableSingleton<SaveData>.Instance.successData = new SuccessData();
        CSVLoader.Instance.MonsterCorData = null;
        SavableSingleton<SaveData>.Instance.Save();
        SceneLoder.Instance.FadeLoad("Tamago");
        SoundManager.Instance.PlayBGM((int)BGMCategory.Box);
    }

    /// <summary>
    /// 魔物処分確認ダイアログで「キャンセル」が押された時
    /// </summary>
    public void MonsterDeleteCancel()
    {
        SoundManager.Instance.PlaySystemSE((int)SystemSECategory.Cancel);
        IkuseiUIManager.Instance.MonsterBoxView.DeletePanel.SetActive(false);
        SoundManager.Instance.PlayBGM((int)BGMCategory.Box);
    }

    /// <summary>
    /// 魔物処分確認ダイアログで「はい」が押された時
    /// </summary>
    public void MonsterDeleteConfirm()
    {
        SoundManager.Instance.PlaySystemSE((int)SystemSECategory.Delete);
        SoundManager.Instance.PlayBGM((int)BGMCategory.Box);

        // Both branches build the message text now, before the RemoveAt below. The name shown is
        // therefore that of the monster being removed.
        if (SavableSingleton<SaveData>.Instance.successData.IsMonsterAmountOver)
        {
            WindowControl.Instance.ShowWindow(delegate
            {
                // The check uses Count after the removal below. Equality means the removed monster
                // was last in the list: with four monsters, deleting index 3 leaves Count at 3.
                if(IkuseiDataManager.Instance.SelectMonsterNo == SavableSingleton<SaveData>.Instance.myMonsterList.Count)
                {
                    IkuseiUIManager.Instance.MonsterBoxView.DeletePanel.SetActive(false);
                    IkuseiUIManager.Instance.MonsterBoxView.MonsterPanelBG.SetActive(false);
                    IkuseiUIManager.Instance.MonsterBoxView.MonstersPanelBG.SetActive(false);
                    IkuseiUIManager.Instance.MainButtonSetInteractable(false);
                    monsterBoxManager.AmountOverDirectDeleteEnd();
                }
                else
                {
                    IkuseiUIManager.Instance.MonsterBoxView.DeletePanel.SetActive(false);
                    IkuseiUIManager.Instance.MonsterBoxView.MonstersPanelBG.SetActive(false);
                    monsterBoxManager.End();
                }
                // Clears the over-capacity flag once the over-capacity deletion has been handled.
                SavableSingleton<SaveData>.Instance.successData.IsMonsterAmountOver = false;
            }, new string[] { $"{SavableSingleton<SaveData>.Instance.myMonsterList[IkuseiDataManager.Instance.SelectMonsterNo].Name}被处理掉了。" });
        }
        else
        {
            WindowControl.Instance.ShowWindow(delegate
            {
                // When end is set, the box closes and the game returns to the Tamago scene.
                // Otherwise the list is redrawn without the removed monster.
                if (MonsterBoxManager.end)
                {
                    IkuseiUIManager.Instance.MonsterBoxView.DeletePanel.SetActive(false);
                    IkuseiUIManager.Instance.MonsterBoxView.MonsterPanelBG.SetActive(false);
                    IkuseiUIManager.Instance.MonsterBoxView.MonstersPanelBG.SetActive(false);
                    IkuseiUIManager.Instance.MainButtonSetInteractable(false);
                    SceneLoder.Instance.FadeLoad("Tamago");
                }
                else
                {
                    IkuseiUIManager.Instance.MonsterBoxView.DeletePanel.SetActive(false);
                    IkuseiUIManager.Instance.MonsterBoxView.MonsterPanelBG.SetActive(false);
                    IkuseiUIManager.Instance.MonsterBoxView.MonstersPanelBG.SetActive(false);
                    monsterBoxManager.MonsterListDisp();
                }

            }, new string[] { $"{SavableSingleton<SaveData>.Instance.myMonsterList[IkuseiDataManager.Instance.SelectMonsterNo].Name}被处理掉了。" });
        }
        //モンスターリストから対象のモンスターを削除
        SavableSingleton<SaveData>.Instance.myMonsterList.RemoveAt(IkuseiDataManager.Instance.SelectMonsterNo);
        // Shows the remaining count against box capacity, such as "7/10" after one of eight
        // monsters is deleted from a box of ten.
        IkuseiUIManager.Instance.MonsterBoxView.AddMonsterBoxButtonText.text = $"{SavableSingleton<SaveData>.Instance.myMonsterList.Count}/{SavableSingleton<SaveData>.Instance.heroData.boxAmount}";
        // If the deleted monster was the one chosen for battle, the choice is cleared to -1. The
        // next check cannot then trigger, because SelectMonsterNo is never negative here.
        if(SavableSingleton<SaveData>.Instance.pvpSelectMonsterIndex == IkuseiDataManager.Instance.SelectMonsterNo)
        {
            SavableSingleton<SaveData>.Instance.pvpSelectMonsterIndex = -1;
        }
        // Indexes above the removed slot shift down by one, so the battle choice still points at
        // the same monster. A choice of 4 becomes 3 when index 2 is deleted.
        if(SavableSingleton<SaveData>.Instance.pvpSelectMonsterIndex > IkuseiDataManager.Instance.SelectMonsterNo)
        {
            SavableSingleton<SaveData>.Instance.pvpSelectMonsterIndex--;
        }
        // Saves the shortened list and the adjusted battle index together.
        SavableSingleton<SaveData>.Instance.Save();
    }

    /// <summary>
    /// マイモンスター選択時
    /// </summary>
    public void MyMonsterStatus()
    {
        SoundManager.Instance.PlaySystemSE((int)SystemSECategory.Tap);
        // Like IkuseizumiListTap, this enables the close button before the monster view is shown.
        IkuseiUIManager.Instance.MonsterBoxView.MonstersPanelCloseButton.interactable = true;
        monsterBoxManager.MyMonsterDisp();
    }

    public void DebugButton()
    {
        // Adds a monster only while the box has a free slot. The new monster has fixed stats plus
        // the first skill and waza masters, and this method does not save.
        if (SavableSingleton<SaveData>.Instance.heroData.boxAmount > SavableSingleton<SaveData>.Instance.myMonsterList.Count)
        {
            Debug.Log("モンスターを生成しました。");
            MonsterData monsterData = new MonsterData(0);
            monsterData.Acc = 999;
            monsterData.Hp = 9999;
            monsterData.Atk = 999;
            monsterData.Def = 999;
            monsterData.Speed = 999;
            monsterData.Wis = 999;
            monsterData.Eva = 999;
            monsterData.ActiveSkillList.Add(CSVLoader.Instance.GetSkillMasters()[0]);
            monsterData.WazaList.Add(new WazaData(CSVLoader.Instance.GetWazaMasters()[0]));
            SavableSingleton<SaveData>.Instance.myMonsterList.Add(monsterData);
        }
    }

    public void MonsterBoxExtensionButton()
    {
        SoundManager.Instance.PlaySystemSE((int)SystemSECategory.Tap);
        // With fewer than 10 crystals the extension button is disabled, but the purchase panel
        // still opens and shows the crystal balance.
        if(SavableSingleton<SaveData>.Instance.crystal < 10)
        {
            IkuseiUIManager.Instance.MonsterBoxView.ExtentionButton.interactable = false;
        }
        else
        {
            IkuseiUIManager.Instance.MonsterBoxView.ExtentionButton.interactable = true;
        }
        IkuseiUIManager.Instance.MonsterBoxView.HaveCrystal.text = $"x{SavableSingleton<SaveData>.Instance.crystal} 所持";
        
        IkuseiUIManager.Instance.MonsterBoxView.BuyBoxPanel.SetActive(true);
    }

    public void MonsterBoxExtensionConfirm()
    {
        SoundManager.Instance.PlaySystemSE((int)SystemSECategory.Cash);
        // A new MonsterBoxExtention is created on each confirm, so it keeps no state between
        // purchases.
        new MonsterBoxExtention().Extension();
    }

    public void MonsterBoxExtensionCloseButton()
    {
        SoundManager.Instance.PlaySystemSE((int)SystemSECategory.Cancel);
        IkuseiUIManager.Instance.MonsterBoxView.BuyBoxPanel.SetActive(false);
    }

    /// <summary>
    /// ボタンタップ時にアイテムを選択
    /// </summary>
    /// <param name="number"></param>
    public void ItemUseSelect(int number)
    {
        SoundManager.Instance.PlaySystemSE((int)SystemSECategory.Tap);
        ItemManager.Instance.ItemSelect(number);
    }

    /// <summary>
    /// ボタンタップ時にアイテムを使用
    /// </summary>
    public void ItemUse()
    {
        SoundManager.Instance.PlaySystemSE((int)SystemSECategory.ItemUse);
        ItemManager.Instance.ItemUse();
    }

    public void ItemClose()
    {
        SoundManager.Instance.PlaySystemSE((int)SystemSECategory.Cancel);
        IkuseiUIManager.Instance.ItemPanal.SetActive(false);
        IkuseiUIManager.Instance.MainButtonSetInteractable(true);
    }

    public void ItemCountUP( int i)
    {
        SoundManager.Instance.PlaySystemSE((int)SystemSECategory.Tap);
        ShopManager.Instance.ItemCountUP(i);
    }

    public void ItemSelect(int itemNo)
    {
        SoundManager.Instance.PlaySystemSE((int)SystemSECategory.Tap);
        ShopManager.Instance.ItemSelect(itemNo);
    }

    public void ShopClose()
    {
        SoundManager.Instance.PlaySystemSE((int)SystemSECategory.Cancel);
        // Re-enables the main menu buttons that MenuButton disabled, then hides the shop and
        // resets it.
        IkuseiUIManager.Instance.MainButtonSetInteractable(true);
        IkuseiUIManager.Instance.ShopPanal.SetActive(false);
        ShopManager.Instance.ShopInit();
    }

    public void ForcusSwitching()
    {
        SoundManager.Instance.PlaySystemSE((int)SystemSECategory.Tap);
        ShopManager.Instance.ForcusSwitchng();
    }

    public void CrystalShopOpen()
    {
        // The first callback grants 5 crystals, saves and refreshes the shop. The second only
        // shows an alert and grants nothing. No tap sound plays here.
        GameAdManager.Instance.ShowVideo(() =>
        {
            GWCoreUtils.ShowAlertDialog("提示", "获得了5颗魔光石");
            SavableSingleton<SaveData>.Instance.crystal += 5;
            SavableSingleton<SaveData>.Instance.Save();
            ShopManager.Instance.ShopDispResset();
        }, () =>
        {
            GWCoreUtils.ShowAlertDialog("提示", "暂无广告内容");
        });
    }

    /// <summary>
    /// トレーニング画面の出力でメニューボタンと魔物育成を有効にする
    /// </summary>
    public void TrainingDispEnd()
    {
        // Serves as the closing callback of the rest window. It re-enables the menu, refreshes the
        // UI, starts the new day, and then allows monster taps again.
        IkuseiUIManager.Instance.MainButtonSetInteractable(true);
        IkuseiUIManager.Instance.IkuseiUiUpdate();

        IkuseiManager.Instance.DayStartTaiming();
        IkuseiUIManager.Instance.MonsterTapF = true;
    }

    /// <summary>
    /// 出力でメニューボタンを有効にする
    /// </summary>
    public void WindowDispEnd()
    {
        IkuseiUIManager.Instance.ChangeActiveMenuButtons(true);
    }

    /// <summary>
    /// 魔物アイコンをタップした時
    /// </summary>
    public void MonsterTap()
    {
        // Ignores taps while a training is running, from TrainingStart until TrainingDispEnd.
        if (!IkuseiUIManager.Instance.MonsterTapF) return;
        new Emotion().heart();
        SoundManager.Instance.PlaySystemSE((int)SystemSECategory.MonsterTap);
        WindowControl.Instance.ShowWindow(null, new string[] { $"{SavableSingleton<SaveData>.Instance.successData.MonsterData.Name}好像很想进行{SavableSingleton<SaveData>.Instance.successData.MonsterDemand.trainingName}训练。" });
        // Trust rises only while EmoteCnt is below 1, so only the first tap counts. Every tap
        // increases EmoteCnt and shows the demand message.
        if (SavableSingleton<SaveData>.Instance.successData.EmoteCnt < 1)//なでなで判定
        {
            SavableSingleton<SaveData>.Instance.successData.Trust++;
        }
        SavableSingleton<SaveData>.Instance.successData.EmoteCnt++;
    }

    public void TaisenTap()
    {
        SoundManager.Instance.PlaySystemSE((int)SystemSECategory.Tap);
        // Battles are refused while the box is in the flagged monster mode that
        // MonsterDeleteButton also checks.
        if (MonsterBoxManager.isMymonsterDisp)
        {
            WindowControl.Instance.ShowWindow(null, new string[] { "养育中的魔物不能对战。" });
            return;
        }
        // Seasons are compared by their underlying int value, and battles are refused past 冬.
        if ((int)SavableSingleton<SaveData>.Instance.successData.Season > (int)Season.冬)
        {
            WindowControl.Instance.ShowWindow(null, new string[] { "现在不能对战。" });
            return;
        }
        // Loads this player's own data before the battle-data request, so it is in place when the
        // display is built.
        IkuseiDataManager.Instance.MyServerData = new ServerData().GetMyData();
        
        StartCoroutine(BackendMaster.s_BackEndMaster.GetTaisenDataCoroutine(
            delegate(int result) {
                // A result of 2 goes straight to building the display. Any other result starts a
                // second request for all battle data, whose own result is ignored before the
                // display is built.
                if (result == 2)
                {
                    new TaisenManeger().TaisenStatusDispInit();
                }
                else
                {
                    StartCoroutine(BackendMaster.s_BackEndMaster.GetAllTaisenDataCoroutine(delegate(int allResult) { new TaisenManeger().TaisenStatusDispInit(); }));
                }
        }));
    }

    public void TaisenStart()
    {
        taisenManeger.JoinCheck();
    }

    public void TaisenCloseTap()
    {
        SoundManager.Instance.PlaySystemSE((int)SystemSECategory.Cancel);
        IkuseiUIManager.Instance.TaisenPanelView.gameObject.SetActive(false);
        // Closing clears both the battle monster list and the saved enemy list, then saves, so no
        // opponents remain stored for the next opening.
        BattleData.Instance.monsterList.Clear();
        SavableSingleton<SaveData>.Instance.successData.EnamyList.Clear();
        SavableSingleton<SaveData>.Instance.Save();
    }

    public void BuyTicket()
    {
        SoundManager.Instance.PlaySystemSE((int)SystemSECategory.Cash);
        taisenManeger.BuyTicket();
    }

    public void TicketPanelClose()
    {
        SoundManager.Instance.PlaySystemSE((int)SystemSECategory.Cancel);
        taisenManeger.Close();
    }

    public void WazaButtonTap()
    {
        SoundManager.Instance.PlaySystemSE((int)SystemSECategory.Tap);
        WazaListManager.Instance.WazaListDisp();
    }

    public void WazaSelect(int no)
    {
        SoundManager.Instance.PlaySystemSE((int)SystemSECategory.Tap);
        WazaListManager.Instance.WazaSelect(no);
    }

    public void WazaListClose()
    {
        SoundManager.Instance.PlaySystemSE((int)SystemSECategory.Cancel);
        WazaListManager.Instance.WazaListClose();
    }

    public void WazaDestroy()
    {
        SoundManager.Instance.PlaySystemSE((int)SystemSECategory.Tap);
        WazaListManager.Instance.WazaDestroy();
    }

    public void SkillButtonTap()
    {
        SoundManager.Instance.PlaySystemSE((int)SystemSECategory.Tap);
        SkillListManager.Instance.SkillListDisp();
    }

    public void SkillSelect(int no)
    {
        SoundManager.Instance.PlaySystemSE((int)SystemSECategory.Tap);
        SkillListManager.Instance.SkillSelect(no);
    }

    public void SkillListClose()
    {
        SoundManager.Instance.PlaySystemSE((int)SystemSECategory.Cancel);
        SkillListManager.Instance.SkillListClose();
    }

    public void PlayerStatusButton()
    {
        SoundManager.Instance.PlaySystemSE((int)SystemSECategory.Tap);
        playerStatusManager.Disp();
    }

    public void PlayerStatusClose()
    {
        SoundManager.Instance.PlaySystemSE((int)SystemSECategory.Cancel);
        playerStatusManager.Close();
    }

    public void TitleBackButton()
    {
        SoundManager.Instance.PlaySystemSE((int)SystemSECategory.Tap);
        // Loads the title scene directly, with no fade and no save in this method.
        SceneManager.LoadScene("Title");
    }

    /// <summary>
    /// 育成画面のデバッグボタン有効化
    /// </summary>
    public void DebugModeTap()
    {
        // Sets the debug flag in the current run's data but does not save it here.
        SavableSingleton<SaveData>.Instance.successData.IsDebugMode = true;
        Debug.Log("デバッグモード開始");
    }
}
