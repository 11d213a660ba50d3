/*
 * Sets up the battle lobby panel in two modes, PvP and tournament, and handles what happens before
 * and after a PvP match. In both modes the player's own data takes slot 0 and opponents follow,
 * and the lobby's monsters are kept in BattleData.monsterList for the battle. The lobby's battle
 * button is rewired each time: PvP starts a match, and tournament calls Join. Join spends a
 * ticket, marks the save as mid-battle with ranking 0, saves and loads the Battle scene; PVPEnd
 * later reads that ranking to update wins, losses and rank points and posts fresh data. JoinCheck
 * goes to Join when a ticket is held and otherwise opens a buy panel, where BuyTicket trades one
 * crystal for three tickets.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections.Generic;
using System;
using Model;

//====================================
/// <summary> 対戦マネージャー
//====================================
public class TaisenManeger
{
    //PVPか否か
    public static bool isPvP;

    static UnityEngine.Events.UnityAction buyAct;
    static UnityEngine.Events.UnityAction joinAct;
    static UnityEngine.Events.UnityAction<int> pvpEndAct;
    
    //-------------------------------------------------
    /// <summary>対戦ステータスの表示を初期化する</summary>
    //-------------------------------------------------
    public void TaisenStatusDispInit()
    {
        //PVP
        isPvP = true;

        //UI初期化
        IkuseiUIManager.Instance.TaisenPanelView.TicketBG.SetActive(true);
        // The ticket count comes straight from save data, so it reflects tickets bought or spent
        // since the last lobby visit.
        IkuseiUIManager.Instance.TaisenPanelView.HaveTicketAmount.text = "x" + SavableSingleton<SaveData>.Instance.pvpTicket;
        IkuseiUIManager.Instance.TaisenPanelView.TicketImage.SetActive(true);

        //情報取得
        List<ServerData> dataList = new List<ServerData>();

        //対戦(ロビー)情報初期化
        BattleData.Instance.monsterList = new List<MonsterData>();                //リストを初期化
        // The player's own entry must be first: the record text reads dataList[0], and
        // monsterList[0] is later flagged as the player's monster.
        dataList.Add(IkuseiDataManager.Instance.MyServerData);                   //自分情報をセット

        //対戦情報追加
        if (BackendMaster.s_BackEndMaster.taisenDataList != null)
        {
            // Opponents are appended after the player; when no opponent list has been fetched, the
            // lobby holds only the player.
            dataList.AddRange(BackendMaster.s_BackEndMaster.taisenDataList);
        }

        //ロビーUI初期化
        IkuseiUIManager.Instance.TaisenPanelView.PlayerStatusText.text = string.Format("级别: {0}  {1}战{2}胜{3}败",
                                                                                       dataList[0].int_userRankPoint,
                                                                                       dataList[0].int_win + dataList[0].int_lose,
                                                                                       dataList[0].int_win,
                                                                                       dataList[0].int_lose
                                                                                       );

        IkuseiUIManager.Instance.TaisenPanelView.TitleText.text = "对战";

        //選択したサーバーデータじゃなく、最新のサーバーデータをセットする(対戦はこっちを見る)
        IkuseiDataManager.Instance.ServerDatas = dataList;              //対戦情報をサーバーデータに設定

        //UIセット
        for (int i = 0; i < IkuseiDataManager.Instance.ServerDatas.Count && i < 4; i++)
        {
            //ステータス情報が整数で無いと計算できないので、整数に変更する
            IkuseiDataManager.Instance.ServerDatas[i].SetIntegerData();

            //ステータス情報間で誤差が出るのでここで再定義しておく
            IkuseiUIManager.Instance.TaisenPanelView.MonsterStatusSets[i].StatusInit(IkuseiDataManager.Instance.ServerDatas[i]);

            //モンスターデータを登録
            BattleData.Instance.monsterList.Add(IkuseiDataManager.Instance.ServerDatas[i]._monsterData);
        }

        //先頭に自分モンスター
        BattleData.Instance.monsterList[0].IsMyMonster = true;

        //表示
        IkuseiUIManager.Instance.TaisenPanelView.gameObject.SetActive(true);

        //対戦ボタンのタプイベントは戻る使用不可の状況のみ登録されている
        IkuseiUIManager.Instance.TaisenPanelView.CloseButton.interactable = true;
        // Listeners are cleared before adding so that repeated setup, or an earlier tournament
        // setup that registered Join, does not leave several handlers firing on one tap.
        IkuseiUIManager.Instance.TaisenPanelView.TaisenButton.onClick.RemoveAllListeners();
        IkuseiUIManager.Instance.TaisenPanelView.TaisenButton.onClick.AddListener(() => { ButtonTapManager.Instance.TaisenStart(); });
    }

    //-------------------------------------------------
    /// <summary>大会情報の表示を初期化する</summary>
    //-------------------------------------------------
    public void TournamentDispInit()
    {
        //大会
        isPvP = false;

        // Tournaments show no win/loss record, so the PvP record text is cleared.
        IkuseiUIManager.Instance.TaisenPanelView.PlayerStatusText.text = string.Empty;

        IkuseiUIManager.Instance.TaisenPanelView.TicketBG.SetActive(false);
        IkuseiUIManager.Instance.TaisenPanelView.TicketImage.SetActive(false);

        //情報取得
        List<ServerData> dataList = new List<ServerData>();

        //選択状態にする(初期化)
        IkuseiDataManager.Instance.SelectMonsterNo = 0;

        //大会ロビー情報初期化
        IkuseiDataManager.Instance.MyServerData = new ServerData().GetTournamentMyData();
        // As in PvP, the player's entry sits at index 0 and fills status slot 0.
        dataList.Add(IkuseiDataManager.Instance.MyServerData);

        // An empty monster list means opponents must be generated from the saved enemy list;
        // otherwise the monsters already held in BattleData are shown again in their stored order.
        if (BattleData.Instance.monsterList.Count == 0)
        {
            //ロビーUI初期化
            IkuseiUIManager.Instance.TaisenPanelView.MonsterStatusSets[0].StatusInit(IkuseiDataManager.Instance.MyServerData);

            //モンスター情報取得
            List<EnamyMaster> enamys = CSVLoader.Instance.GetEnamyMasters();

            // One opponent is built for each saved enemy number and shown in slot i + 1, because
            // slot 0 holds the player.
            for (int i = 0; i < SavableSingleton<SaveData>.Instance.successData.EnamyList.Count; i++)
            {
                //参加者の名前、モンスター情報を設定
                ServerData data = new ServerData();
                // Only the first three opponents get fixed participant labels; any later index
                // keeps the name a new ServerData starts with.
                data.name = i == 0 ? "参加者A" : i == 1 ? "参加者B" : i == 2 ? "参加者C" : data.name;

                // The displayed rank is SelectTournament * 5 plus a random 1–8 (the integer
                // Random.Range excludes its upper bound), so tournament 2 shows ranks 11 to 18.
                data.userRank = ((SavableSingleton<SaveData>.Instance.successData.SelectTournament * 5) + UnityEngine.Random.Range(1, 9)).ToString();
                // The opponent's monster is built from the first enemy master whose MonsterNumber
                // matches the saved entry.
                data._monsterData = new MonsterData(enamys.Find(item => item.MonsterNumber == SavableSingleton<SaveData>.Instance.successData.EnamyList[i]));

                //ロビーUI初期化
                IkuseiUIManager.Instance.TaisenPanelView.MonsterStatusSets[i + 1].StatusInit(data);
            }
        }
        else
        {
            for (int i = 0; i < BattleData.Instance.monsterList.Count; i++)
            {
                //自分の場合は選択したモンスター情報をセット
                ServerData data = new ServerData();
                // Index 0 is the player, with their hero level shown as rank; indices 1–3 are
                // opponents ranked like new ones, and any higher index keeps default name and
                // rank.
                switch (i)
                {
                    case 0:
                        data.name = SavableSingleton<SaveData>.Instance.userName;
                        data.userRank = (SavableSingleton<SaveData>.Instance.heroData.CalcHeroLevel()).ToString();
                        break;
                    case 1:
                        data.name = "参加者A";
                        data.userRank = ((SavableSingleton<SaveData>.Instance.successData.SelectTournament * 5) + UnityEngine.Random.Range(1, 9)).ToString();
                        break;
                    case 2:
                        data.name = "参加者B";
                        data.userRank = ((SavableSingleton<SaveData>.Instance.successData.SelectTournament * 5) + UnityEngine.Random.Range(1, 9)).ToString();
                        break;
                    case 3:
                        data.name = "参加者C";
                        data.userRank = ((SavableSingleton<SaveData>.Instance.successData.SelectTournament * 5) + UnityEngine.Random.Range(1, 9)).ToString();
                        break;
                }
                // The stored monster data is reused as is, so stats already in BattleData carry
                // over to the display.
                data._monsterData = BattleData.Instance.monsterList[i];

                //ロビーUI初期化
                IkuseiUIManager.Instance.TaisenPanelView.MonsterStatusSets[i].StatusInit(data);
            }
        }

        //大会名は所持大会情報から表示する
        IkuseiUIManager.Instance.TaisenPanelView.TitleText.text = TournamentManager.tournamentDatas[SavableSingleton<SaveData>.Instance.successData.SelectTournament].rank.ToString() + "级别大会";

        IkuseiUIManager.Instance.TaisenPanelView.gameObject.SetActive(true);

        //大会ボタンのタプイベントは戻る使用可能でも登録されている
        IkuseiUIManager.Instance.TaisenPanelView.CloseButton.interactable = false;
        // The button now calls Join, replacing any PvP start handler left from an earlier setup.
        IkuseiUIManager.Instance.TaisenPanelView.TaisenButton.onClick.RemoveAllListeners();
        IkuseiUIManager.Instance.TaisenPanelView.TaisenButton.onClick.AddListener(() => { ButtonTapManager.Instance.Join(); });

        SavableSingleton<SaveData>.Instance.Save();
    }

    //-------------------------------------------------
    /// <summary>対戦終了イベント</summary>
    //-------------------------------------------------
    public void PVPEnd()
    {
        //対戦中ではなくす
        SavableSingleton<SaveData>.Instance.successData.IsPVP = false;
        // Monster taps, blocked while a match is in progress, are allowed again.
        IkuseiUIManager.Instance.MonsterTapF = true;

        // Join sets Ranking to 0, so a value still at 0 means no placing was recorded for the
        // match, and it is counted as a loss with a 2-point rank penalty.
        if (SavableSingleton<SaveData>.Instance.successData.Ranking == 0)
        {
            //対戦中に終了すると0位のままとなる
            WindowControl.Instance.ShowWindow(null, "对战中关闭游戏将当做败北处理。\n请小心电量用尽等。");
            SavableSingleton<SaveData>.Instance.lose += 1;
            // Rank points never drop below 1, for example 2 points become max(1, 0) = 1.
            SavableSingleton<SaveData>.Instance.userRankPoint = Math.Max(1, SavableSingleton<SaveData>.Instance.userRankPoint - 2);
        }
        else
        {
            // Placings map to results: 1st is a win with +2 points, 2nd a loss with +1, 3rd a loss
            // with −1 and 4th a loss with −2, floored at 1; any other value changes nothing.
            switch (SavableSingleton<SaveData>.Instance.successData.Ranking)
            {
                case 1:
                    SavableSingleton<SaveData>.Instance.win += 1;
                    SavableSingleton<SaveData>.Instance.userRankPoint += 2;
                    WindowControl.Instance.ShowWindowAndCharacter(null,
                        "米娜", 
                        "Assistant/01",
                       "恭喜在对战中获胜！\n请继续加油养育吧！",
                       "胜利:" + SavableSingleton<SaveData>.Instance.win + "败北" + SavableSingleton<SaveData>.Instance.lose + "级别:" + SavableSingleton<SaveData>.Instance.userRankPoint + "。"
                       );
                    break;
                case 2:
                    SavableSingleton<SaveData>.Instance.lose += 1;
                    SavableSingleton<SaveData>.Instance.userRankPoint += 1;

                    WindowControl.Instance.ShowWindowAndCharacter(null,
                       "米娜",
                       "Assistant/01",
                       "对战辛苦了。" + SavableSingleton<SaveData>.Instance.successData.Ranking + "位的名次呢。",
                       "请继续加油养育吧！",
                       "胜利:" + SavableSingleton<SaveData>.Instance.win + "败北" + SavableSingleton<SaveData>.Instance.lose + "级别:" + SavableSingleton<SaveData>.Instance.userRankPoint + "。"
                   );
                    break;
                case 3:
                    SavableSingleton<SaveData>.Instance.lose += 1;
                    SavableSingleton<SaveData>.Instance.userRankPoint = Math.Max(1, SavableSingleton<SaveData>.Instance.userRankPoint - 1);

                    WindowControl.Instance.ShowWindowAndCharacter(null, 
                        "米娜",
                        "Assistant/01",
                        "对战辛苦了。" + SavableSingleton<SaveData>.Instance.successData.Ranking + "位的名次呢。",
                        "下次请更加努力，得到更好的名次吧！",
                        "胜利:" + SavableSingleton<SaveData>.Instance.win + "败北" + SavableSingleton<SaveData>.Instance.lose + "级别:" + SavableSingleton<SaveData>.Instance.userRankPoint + "。"
                        );
                    break;
                case 4:
                    SavableSingleton<SaveData>.Instance.lose += 1;
                    SavableSingleton<SaveData>.Instance.userRankPoint = Math.Max(1, SavableSingleton<SaveData>.Instance.userRankPoint - 2);
                    WindowControl.Instance.ShowWindowAndCharacter(null,
                        "米娜",
                        "Assistant/01",
                        "対戦お疲れ様です。" + SavableSingleton<SaveData>.Instance.successData.Ranking + "位的名次呢。",
                        "下次请更加努力，得到更好的名次吧！",
                        "胜利:" + SavableSingleton<SaveData>.Instance.win + "败北" + SavableSingleton<SaveData>.Instance.lose + "级别:" + SavableSingleton<SaveData>.Instance.userRankPoint + "。"
                        );
                    break;
            }
        }
        // 対戦データを新規データに書き換え
        ServerData serverData = new ServerData().GetMyData();
        // Fresh data built from the updated save is posted through a coroutine hosted on
        // IkuseiManager, since this class is not a MonoBehaviour; the result passed to the
        // callback is ignored.
        IkuseiManager.Instance.StartCoroutine(BackendMaster.s_BackEndMaster.PostMyDataCoroutine(serverData, (n) => { return; }));
        // Saving last persists the cleared PvP flag together with the new win, loss and rank
        // values.
        SavableSingleton<SaveData>.Instance.Save();
    }

    //-------------------------------------------------
    /// <summary>参加する</summary>
    //-------------------------------------------------
    public void JoinCheck()
    {
        // A ticket is needed to join; without one the player is sent to buy more instead.
        if (SavableSingleton<SaveData>.Instance.pvpTicket > 0)
        {
            SoundManager.Instance.PlaySystemSE((int)SystemSECategory.Join);
            Join();
        }
        else
        {
            SoundManager.Instance.PlaySystemSE((int)SystemSECategory.Tap);

            // The buy panel opens with the buy button state and the crystal and ticket counts
            // refreshed, so they match the current save.
            IkuseiUIManager.Instance.TaisenPanelView.BuyPanel.SetActive(true);
            ButtonInterctableCheck();
            HaveCrystalUpdate();
        }
    }

    /// <summary>
    /// Buying is blocked only when crystals are exactly 0.
    /// </summary>
    void ButtonInterctableCheck()
    {
        // 変動ボタンの押せるかどうかを計算
        if (SavableSingleton<SaveData>.Instance.crystal == 0)
        {
            IkuseiUIManager.Instance.TaisenPanelView.BuyButton.interactable = false;
        }
        else
        {
            IkuseiUIManager.Instance.TaisenPanelView.BuyButton.interactable = true;
        }
    }
    void HaveCrystalUpdate()
    {
        IkuseiUIManager.Instance.TaisenPanelView.HaveCrystalText.text = "x " + SavableSingleton<SaveData>.Instance.crystal + "持有";
        IkuseiUIManager.Instance.TaisenPanelView.HaveTicketAmount.text = "x " + SavableSingleton<SaveData>.Instance.pvpTicket;
    }
    public void BuyTicket()
    {
        // One crystal buys three tickets; the counts change at once, but the panel update and the
        // save run only after the confirmation dialog's callback.
        SavableSingleton<SaveData>.Instance.crystal -= 1;
        SavableSingleton<SaveData>.Instance.pvpTicket += 3;
        WindowControl.Instance.ShowWindow(() =>
        {
            HaveCrystalUpdate();
            IkuseiUIManager.Instance.TaisenPanelView.BuyPanel.SetActive(false);
            SavableSingleton<SaveData>.Instance.Save();
        }, "购入了券。");
    }

    public void Close()
    {
        // Only the buy panel is hidden; the lobby stays open.
        IkuseiUIManager.Instance.TaisenPanelView.BuyPanel.SetActive(false);
    }

    public void Join()
    {
        // The button is disabled first so that further taps during the fade cannot spend another
        // ticket.
        IkuseiUIManager.Instance.TaisenPanelView.TaisenButton.interactable = false;

        // The chosen monster's index is stored in the save so that the battle scene can read it
        // after the scene change.
        SavableSingleton<SaveData>.Instance.pvpSelectMonsterIndex = IkuseiDataManager.Instance.SelectMonsterNo;

        // PVPチケット消費
        SavableSingleton<SaveData>.Instance.pvpTicket -= 1;
            
        //対戦中の様にする
        SavableSingleton<SaveData>.Instance.successData.IsPVP = true;
        // Ranking 0 marks the match as unfinished until the battle writes a placing; PVPEnd reads
        // this marker.
        SavableSingleton<SaveData>.Instance.successData.Ranking = 0;

        // Saving before leaving the scene keeps the in-progress state and spent ticket even if the
        // game closes during battle.
        SavableSingleton<SaveData>.Instance.Save();

        // The loading canvas is looked up before the fade so the fade callback can show it.
        LoadCanvas loadCanvas = UnityEngine.Object.FindObjectOfType<LoadCanvas>();
        // シーンを移動する前にフェードロード
        if (GameObject.Find("FadeCanvas"))
        {
            Fade fade = GameObject.Find("FadeCanvas").GetComponent<Fade>();
            // After a one-second fade the loading screen is shown, if present, and the Battle
            // scene loads; without a FadeCanvas both happen at once.
            fade.FadeIn(1f, () =>
            {
                if (loadCanvas != null)
                {
                    loadCanvas.ShowChild();
                }
                SceneManager.LoadScene("Battle");
            });
        }
        else
        {
            if (loadCanvas != null)
            {
                loadCanvas.ShowChild();
            }
            UnityEngine.SceneManagement.SceneManager.LoadScene("Battle");
        }
    }
}
