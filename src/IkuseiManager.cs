using Model;
using UnityEngine;
using static IkuseiUIManager;

/// <summary>
/// 育成の日と週を進め、一日の始まりの処理を行う
/// </summary>
public class IkuseiManager : MonoBehaviour
{
    private static IkuseiManager instance;

    public static IkuseiManager Instance
    {
        get
        {
            return instance;
        }
    }

    private void Awake()
    {
        instance = this;
    }

    private void Start()
    {
        //魔物ボックスは閉じた状態から始まる（静的なフラグは前の育成から残っている）
        MonsterBoxManager.end = false;
        MonsterBoxManager.isMymonsterDisp = false;
        //魔物ごとの補正は、前に育てた魔物のものを使わない
        CSVLoader.Instance.MonsterCorData = null;
        var save = SavableSingleton<SaveData>.Instance;
        //前の育成で残した課金アイテムを引き継ぐ
        save.successData.HaveItemIDList.AddRange(save.haveKakinItemList);
        save.haveKakinItemList.Clear();

        if (GameObject.Find("FadeCanvas"))
        {
            GameObject.Find("FadeCanvas").GetComponent<Fade>().FadeOut(1f);
        }
        DayStartTaiming();
    }

    /// <summary>
    /// 1日進める。日曜の次は次の週
    /// </summary>
    public void DayAdvance()
    {
        if (SavableSingleton<SaveData>.Instance.successData.DayOfTheWeek >= (int)Week.星期日)
        {
            WeekAdvance();
            return;
        }
        SavableSingleton<SaveData>.Instance.successData.DayOfTheWeek++;
    }

    /// <summary>
    /// 次の週の月曜にする。4週で次の季節、冬の次は育成終了（Seasonが3を超える）
    /// </summary>
    public void WeekAdvance()
    {
        var data = SavableSingleton<SaveData>.Instance.successData;
        data.DayOfTheWeek = 0;
        data.Week++;
        if (data.Week > 4)
        {
            data.Week = 1;
            data.Season++;
        }
    }

    /// <summary>
    /// 一日の始まり：大会・対戦の結果、週の会話、大会前の会話、育成の終わり
    /// </summary>
    public void DayStartTaiming()
    {
        var data = SavableSingleton<SaveData>.Instance.successData;
        //今日の魔物の希望と、なでなでの回数
        data.MonsterDemand = Structs.trainingStructs[Random.Range(0, Structs.trainingStructs.Length)];
        data.EmoteCnt = 0;
        IkuseiUIManager.Instance.IkuseiUiUpdate();
        SavableSingleton<SaveData>.Instance.Save();

        if (data.IsTournament)
        {
            //大会の結果の会話のあと、いつもの一日の始まりへ
            TournamentManager.Instance.TournamentEnd(DayStart);
            return;
        }
        if (data.IsPVP)
        {
            new TaisenManeger().PVPEnd();
            return;
        }
        DayStart();
    }

    /// <summary>
    /// 育成の終わり、週の会話、大会前の会話
    /// </summary>
    private void DayStart()
    {
        var data = SavableSingleton<SaveData>.Instance.successData;
        //冬が終わるか、S級大会で優勝したら育成終了
        if ((int)data.Season > (int)Season.冬 || data.ClearRank >= (int)TournamentRank.S)
        {
            IkuseiUIManager.Instance.MainButtonSetInteractable(false);
            if (data.ClearRank >= (int)TournamentRank.S)
            {
                CharaTalkManager.Instance.AssistantEndTalk(IkuseiEnd);
            }
            else
            {
                CharaTalkManager.Instance.RetireTalk(IkuseiEnd);
            }
            return;
        }

        if (data.DayOfTheWeek == (int)Week.星期日)
        {
            IkuseiUIManager.Instance.ChangeActiveMenuButtons(false);
            CharaTalkManager.Instance.TounamentBeforeTalk(() => ButtonTapManager.Instance.WindowDispEnd());
        }
        else if (data.DayOfTheWeek == 0)
        {
            IkuseiUIManager.Instance.ChangeActiveMenuButtons(false);
            CharaTalkManager.Instance.AssistantTalk(() =>
            {
                ButtonTapManager.Instance.WindowDispEnd();
                CharaTalkManager.Instance.TutorialTalk();
            });
        }
        else
        {
            CharaTalkManager.Instance.TutorialTalk();
        }
    }

    /// <summary>
    /// 育成したモンスターを魔物ボックスに入れる。満杯なら1体処分してもらう
    /// </summary>
    private void IkuseiEnd()
    {
        var save = SavableSingleton<SaveData>.Instance;
        MonsterBoxManager.end = true;
        save.myMonsterList.Add(save.successData.MonsterData);
        if (save.myMonsterList.Count > save.heroData.boxAmount)
        {
            save.successData.IsMonsterAmountOver = true;
            new MonsterBoxManager().MonsterListDisp();
            IkuseiUIManager.Instance.MonsterBoxView.MonstersPanelCloseButton.interactable = false;
            WindowControl.Instance.ShowWindowAndCharacter(null, "米娜", "Assistant/01", "魔物箱已经满了。", "请先处理掉一只魔物。");
        }
        else
        {
            new MonsterBoxManager().End();
        }
        save.Save();
    }
}
