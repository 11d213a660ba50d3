/*
 * Builds the tournament selection list and runs a tournament from entry to result, using the save
 * data as the state shared between calls. A lazily created singleton fills a scroll content with
 * one button per unlocked entry of a static table. Selecting a button highlights it and enables
 * joining only for the next uncleared rank. SankaTap records the choice and draws opponents into
 * both the battle data and the save. Join then switches to the Battle scene and saves, and
 * TournamentEnd grants rewards for first place before handing control to a talk sequence.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Model;
using System;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

public class TournamentManager
{
    /// <summary>
    /// Created on the first read of Instance, and the constructor immediately runs Init, so the UI
    /// manager and save data must already be available at that point.
    /// </summary>
    private static TournamentManager instance;
    private TournamentManager() { Init(); }
    public static TournamentManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new TournamentManager();
            }
            return instance;
        }
    }
    /// <summary>
    /// Kept in ascending tournament order so that a tournament number can be used directly as an
    /// index into this list.
    /// </summary>
    List<GameObject> buttonList = new List<GameObject>();
    /// <summary>
    /// The currently highlighted tournament; it is reset to 0 on every rebuild, and SankaTap later
    /// copies it into the save data.
    /// </summary>
    int tournamentNo;
    //大会ごとのデータ
    public static TournamentStruct[] tournamentDatas =
    {
        new TournamentStruct(0, "G级别大赛", 0, 500, "G级别大赛。\n任何人都能参加的游戏大赛。",
        TournamentRank.G,string.Empty,
        101 ,0),
        new TournamentStruct(1, "F级别大赛", 0, 1000,"F级别大赛。\n新手养育者参加的入门大赛。",
        TournamentRank.F,string.Empty,
        300 ,0),
        new TournamentStruct(2, "E级别大赛", 0, 1500,"E级别大赛。\n中级养育者参加的大赛。",
        TournamentRank.E,string.Empty,
        600 ,1),
        new TournamentStruct(3, "D级别大赛", 0, 2000,"D级别大赛。\n熟练养育者参加的高等级大赛。",
         TournamentRank.D, string.Empty,
         900, 1),
        new TournamentStruct(4, "C级别大赛", 0, 2500,"C级别大赛。\n只有被选中的养育者才能参加的特別大赛。",
        TournamentRank.C,string.Empty,
        1500 ,2),
         new TournamentStruct(5, "B级别大赛", 0, 3000,"B级别大赛。\n国内知名养育者聚集的大赛。",
         TournamentRank.B,string.Empty,
        2000 ,3),
         new TournamentStruct(6, "A级别大赛", 0, 3000,"A级别大赛。\n全魔界精英汇聚一堂的传统大赛。",
         TournamentRank.A,string.Empty,
        2500 ,4),
        new TournamentStruct(7, "S级别大赛", 0, 3000,"S级别大赛。\n决定下任魔王宝座的究极大赛。",
         TournamentRank.S,string.Empty,
        5000 ,5)
    };

    void Init()
    {
        // Joining stays disabled until TournamentSelect enables it for an eligible entry.
        IkuseiUIManager.Instance.JoinButton.interactable = false;
        IkuseiUIManager.Instance.MoneyText.text = SavableSingleton<SaveData>.Instance.successData.Money.ToString() + "G";
        tournamentNo = 0;
        //存在しているボタンコンテンツを削除
        foreach (Transform childTransform in IkuseiUIManager.Instance.TournamentContent.transform)
        {
            UnityEngine.GameObject.Destroy(childTransform.gameObject);
        }
        // Emptied together with the UI children so that old buttons are never indexed after a
        // rebuild.
        buttonList.Clear();
        //インスタンス化
        for (int i = tournamentDatas.Length - 1; i >= 0; i--)
        {
            TournamentStruct data = tournamentDatas[i];
            // Shows every tournament up to one past the cleared rank. For example, with ClearRank
            // 2 the tournaments 0 to 3 are shown and 4 to 7 are skipped.
            if (data.tournamentNumber > SavableSingleton<SaveData>.Instance.successData.ClearRank + 1)
            {
                continue;
            }
            var obj = UnityEngine.Object.Instantiate(IkuseiUIManager.Instance.TournamentPrefab);
            // The loop runs from the highest number down, so inserting at the front leaves the
            // list ascending. In the ClearRank 2 example, buttonList[3] ends up as tournament 3.
            buttonList.Insert(0, obj);
            // data is declared inside the loop, so each listener captures its own entry rather
            // than the last one.
            obj.GetComponent<Button>().onClick.AddListener(() =>
            {
                TournamentSelect(data.tournamentNumber);
            });
            //必要情報を取得、組み込み
            obj.transform.Find("ImageBG/Image").GetComponent<Image>().sprite = IkuseiUIManager.Instance.RankImage[data.rankImage];
            obj.transform.Find("ItemName").GetComponent<Text>().text = data.tournamentName;
            obj.transform.Find("ItemMoney").GetComponent<Text>().text = string.Empty;
            // Children are appended in loop order, so the visible list runs from the highest
            // unlocked rank down to rank G.
            obj.transform.SetParent(IkuseiUIManager.Instance.TournamentContent.transform, false);
        }
    }
    public void TournamentUiUpdate()
    {
        Init();
        IkuseiUIManager.Instance.TournamentMoneyText.text = SavableSingleton<SaveData>.Instance.successData.Money.ToString() + "G";
    }
    public void TournamentSelect(int tournamentNo)
    {
        // Clears the highlight of the previous selection before moving it; this relies on the list
        // index matching the tournament number.
        buttonList[this.tournamentNo].GetComponent<Image>().color = IkuseiUIManager.Instance.NormalColor;
        this.tournamentNo = tournamentNo;
        buttonList[tournamentNo].GetComponent<Image>().color = IkuseiUIManager.Instance.SelectColor;
        TournamentStruct data = tournamentDatas[tournamentNo];
        //大会参加ボタンを制御
        bool buttonActive = false;
        // Only the next uncleared rank can be entered. With ClearRank 2, only tournament 3 enables
        // the join button, while 0 to 2 can still be viewed.
        if (data.tournamentNumber == SavableSingleton<SaveData>.Instance.successData.ClearRank + 1)
        {
            buttonActive = true;
        }
        else
        {
            buttonActive = false;
        }

        IkuseiUIManager.Instance.JoinButton.interactable = buttonActive;
        IkuseiUIManager.Instance.TournamentDescriptionText.text = data.description;
    }
    public void Join()
    {
        // Must run after SankaTap, because it uses the SelectTournament value that SankaTap
        // stores.
        IkuseiUIManager.Instance.TaisenPanelView.TaisenButton.interactable = false;
        SavableSingleton<SaveData>.Instance.successData.IsTournament = true;
        IkuseiManager.Instance.WeekAdvance();
        LoadCanvas loadCanvas = GameObject.FindObjectOfType<LoadCanvas>();

        // When a fade canvas exists, the scene load is deferred until the one-second fade
        // finishes. Without one, it loads right away.
        if (GameObject.Find("FadeCanvas"))
        {
            Fade fade = GameObject.Find("FadeCanvas").GetComponent<Fade>();

            fade.FadeIn(1.0f, () =>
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
            SceneManager.LoadScene("Battle");
        }

        // Unity performs LoadScene on a later frame, so this reset and the saves below still run
        // before the Battle scene starts.
        SavableSingleton<SaveData>.Instance.successData.Ranking = 0;
        SavableSingleton<SaveData>.Instance.successData.IsTournament = true;
        SavableSingleton<SaveData>.Instance.Save();
        // Loads the event for the tournament stored by SankaTap, then saves again so that any
        // changes made by the event are persisted.
        EventLoader.Instance.EventLoad(SavableSingleton<SaveData>.Instance.successData.SelectTournament);
        SavableSingleton<SaveData>.Instance.Save();


    }
    public void SankaTap()
    {     
        SavableSingleton<SaveData>.Instance.successData.SelectTournament = tournamentNo;
        SelectEnamy();
        new TaisenManeger().TournamentDispInit();
    }
    public void SelectEnamy()
    {
        // Slot 0 holds a clone of the player's monster, and the three drawn opponents follow it.
        Model.BattleData.Instance.monsterList = new List<MonsterData>();
        List<EnamyMaster> enamyMasters = CSVLoader.Instance.GetEnamyMasters();
        Model.BattleData.Instance.monsterList.Add(SavableSingleton<SaveData>.Instance.successData.MonsterData.Clone());
        List<MonsterData> Mlist = new List<MonsterData>();
        SavableSingleton<SaveData>.Instance.successData.EnamyList.Clear();

        foreach (EnamyMaster enamyMaster in enamyMasters)
        {
            if (enamyMaster.TournamentNumber == SavableSingleton<SaveData>.Instance.successData.SelectTournament)
            {
                Mlist.Add(new MonsterData(enamyMaster));
            }
        }
        // Each draw removes the chosen entry, so the three opponents are distinct. This needs at
        // least three enemy masters for the selected tournament.
        for (int i = 0; i < 3; i++)
        {
            // The integer overload of Random.Range excludes its maximum, so index is always a
            // valid position in Mlist.
            int index = UnityEngine.Random.Range(0, Mlist.Count);

            //保存用にもう一つ保管
            SavableSingleton<SaveData>.Instance.successData.EnamyList.Add(Mlist[index].MonsterNumber);
            //バトルデータにもう一つ与える
            BattleData.Instance.monsterList.Add(Mlist[index]);
            Sprite sprite = Resources.Load<Sprite>(Mlist[index].Pass);
            
            Mlist.RemoveAt(index);
        }
        // Marks only the first entry, the player's clone, as the player's own monster.
        Model.BattleData.Instance.monsterList[0].IsMyMonster = true;
        SavableSingleton<SaveData>.Instance.Save();
        Mlist.Clear();
    }
    public void TournamentEnd(TextController.EndCallback endMethod)
    {
        SavableSingleton<SaveData>.Instance.successData.IsTournament = false;
        SavableSingleton<SaveData>.Instance.successData.IsEventBattle = false;
        IkuseiUIManager.Instance.MonsterTapF = false;
        // 敵リストをクリア
        SavableSingleton<SaveData>.Instance.successData.EnamyList.Clear();
        //プレイヤーレベル取得
        int beforelevel = SavableSingleton<SaveData>.Instance.heroData.CalcHeroLevel();
        // Experience, rank progress and prize money are granted only for first place. Any other
        // ranking only clears the flags.
        if (SavableSingleton<SaveData>.Instance.successData.Ranking == 1)
        {
            SavableSingleton<SaveData>.Instance.successData.Exp += tournamentDatas[SavableSingleton<SaveData>.Instance.successData.SelectTournament].exp;
            SavableSingleton<SaveData>.Instance.heroData.exp += tournamentDatas[SavableSingleton<SaveData>.Instance.successData.SelectTournament].exp;
            // ClearRank only ever rises, so winning a lower tournament again never locks higher
            // ones.
            if (SavableSingleton<SaveData>.Instance.successData.ClearRank < SavableSingleton<SaveData>.Instance.successData.SelectTournament)
            {
                SavableSingleton<SaveData>.Instance.successData.ClearRank = SavableSingleton<SaveData>.Instance.successData.SelectTournament;
            }
            SavableSingleton<SaveData>.Instance.successData.Money += tournamentDatas[SavableSingleton<SaveData>.Instance.successData.SelectTournament].prize;
            IkuseiUIManager.Instance.IkuseiUiUpdate();

            //プレイヤーがレベルアップしたか
            if (SavableSingleton<SaveData>.Instance.heroData.CalcHeroLevel() > beforelevel)
            {
                IkuseiDataManager.Instance.IsPlayerLvUP = true;
            }
        }

        // Monster taps stay disabled until the talk's callback re-enables them and then calls
        // endMethod.
        CharaTalkManager.Instance.TounamentTalk(()=> { IkuseiUIManager.Instance.MonsterTapF = true; endMethod(); });
        SavableSingleton<SaveData>.Instance.Save();
    }
}
