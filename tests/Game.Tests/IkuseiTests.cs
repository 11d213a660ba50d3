using Model;
using UnityEngine;
using Xunit;

public class IkuseiTests : GameTest
{
    [Fact]
    public void TutorialLeadsAFirstPlayerThroughTraining()
    {
        MonsterData monster = Raise(1);
        Load("Ikusei");
        TapWindows();
        Assert.True(Pressable("ButtonTest"));
        Assert.False(Pressable("Rest"));

        Host.Tap("ButtonTest");
        Host.Tap("Training1");
        Assert.Contains("失败率 0%", Shown);
        Host.Tap("TrainingStart");
        Host.Tap("Window");
        Assert.Contains("小火的攻击力提升了8点。", Shown);
        Assert.Equal(55 + 8, monster.Atk);
        Assert.Equal(80, Save.successData.Stamina);
        Assert.Equal(1, Save.trainingCnt[1]);
        Assert.Equal(1, Save.successData.DayOfTheWeek);

        TapWindows();
        Assert.True(Pressable("Rest"));
        Assert.False(Pressable("ButtonTest"));
        Host.Run(0.5f);
        Assert.Contains("星期二", Shown);
        NoErrors();
    }

    [Fact]
    public void ExhaustedTrainingFailsAndLowersTheCondition()
    {
        MonsterData monster = Raise(1);
        Save.heroData.exp = 1;
        Save.successData.Stamina = 0;
        Load("Ikusei");
        TapWindows();
        Host.Tap("ButtonTest");
        Host.Tap("Training1");
        Host.Tap("TrainingStart");
        Host.Tap("Window");
        Assert.Contains("训练失败了", Shown);
        Assert.Equal(55, monster.Atk);
        Assert.Equal(Condition.状态较差, Save.successData.Condition);
        Assert.Equal(0, Save.successData.Stamina);
        Assert.Equal(0, Save.trainingCnt[1]);
    }

    [Fact]
    public void TrainingLevelRisesEveryTenTrainings()
    {
        TrainingLevelManager levels = new TrainingLevelManager();
        Save.trainingCnt[1] = 9;
        Assert.Equal(1, levels.GetTrainingLevel(1));
        Assert.Equal("#力气的等级升至2。", levels.TrainingCountUp(1));
        Assert.Equal(2, levels.GetTrainingLevel(1));
        Assert.Equal(string.Empty, levels.TrainingCountUp(1));
        Save.trainingCnt[1] = 1001;
        Assert.Equal(100, levels.GetTrainingLevel(1));
    }

    [Theory]
    [InlineData(0, 50, 80, Condition.普通)]
    [InlineData(5, 60, 100, Condition.状态较好)]
    [InlineData(17, 10, 80, Condition.状态较好)]
    public void RestRecoversStaminaUpToTheMaximum(int roll, int stamina, int after, Condition condition)
    {
        Raise(0);
        Save.heroData.exp = 1;
        Save.successData.Stamina = stamina;
        Load("Ikusei");
        TapWindows();
        Save.successData.EventCorrectionRest = 1.0f;
        Host.Tap("Rest");
        SeedFor(roll, 20);
        Host.Tap("Yes");
        Assert.Equal(after, Save.successData.Stamina);
        Assert.Equal(condition, Save.successData.Condition);
        Assert.Equal(1, Save.successData.DayOfTheWeek);
        TapWindows();
        Assert.True(Pressable("Rest"));
    }

    [Fact]
    public void ConditionStaysBetweenWorstAndBest()
    {
        Raise(0);
        Load("Ikusei");
        Save.successData.Condition = Condition.状态较差;
        ConditionManager.Instance.ConditionDown(3);
        Assert.Equal(Condition.状态极差, Save.successData.Condition);
        Save.successData.Condition = Condition.普通;
        ConditionManager.Instance.ConditionUp(3);
        Assert.Equal(Condition.状态极佳, Save.successData.Condition);
        Assert.Contains("状态极佳", Shown);
    }

    [Fact]
    public void DaysWeeksAndSeasonsRollOver()
    {
        Raise(0);
        Load("Ikusei");
        SuccessData data = Save.successData;
        data.DayOfTheWeek = 5;
        IkuseiManager.Instance.DayAdvance();
        Assert.Equal(6, data.DayOfTheWeek);
        IkuseiManager.Instance.DayAdvance();
        Assert.Equal((0, 2, Season.春), (data.DayOfTheWeek, data.Week, data.Season));
        data.Week = 4;
        IkuseiManager.Instance.WeekAdvance();
        Assert.Equal((0, 1, Season.夏), (data.DayOfTheWeek, data.Week, data.Season));
        data.Season = Season.冬;
        data.Week = 4;
        IkuseiManager.Instance.WeekAdvance();
        Assert.True((int)data.Season > 3);
    }

    [Fact]
    public void TappingTheMonsterShowsItsWishAndRaisesTrustOnceADay()
    {
        Raise(0);
        Load("Ikusei");
        TapWindows();
        Host.Tap("Monster");
        Assert.NotNull(GameObject.Find("Heart(Clone)"));
        Assert.Contains("小火好像很想进行" + Save.successData.MonsterDemand.trainingName + "训练。", Shown);
        TapWindows();
        Host.Tap("Monster");
        Assert.Equal(1, Save.successData.Trust);
        Host.Run(1.1f);
        Assert.Null(GameObject.Find("Heart(Clone)"));
    }

    [Fact]
    public void SundayTalkAndTheEndOfTheRaising()
    {
        Raise(0);
        Save.heroData.exp = 1;
        Save.successData.DayOfTheWeek = 6;
        Load("Ikusei");
        Host.Tap("Window");
        Assert.Contains("今天是每周一度的魔物大赛日！", Shown);
        TapWindows();

        Save.successData.Season = (Season)4;
        IkuseiManager.Instance.DayStartTaiming();
        Assert.Contains("我们输了呢", Shown);
        TapWindows(4);
        Assert.Contains("小火进入了魔物箱。", Shown);
        Assert.Equal("小火", Save.myMonsterList[0].Name);
        Assert.Equal(Season.春, Save.successData.Season);
        TapWindows();
        Host.Run(1.1f);
        Assert.Equal("Tamago", Host.ActiveScene);

        // The next monster's weekly line names that monster.
        Raise(0, "小水");
        Load("Ikusei");
        TapWindows();
        SeedFor(1, 5);
        CharaTalkManager.Instance.AssistantTalk(null);
        Host.Tap("Window");
        Assert.Contains("本周小水的情况也很好。", Shown);
    }

    [Fact]
    public void AFullBoxAsksToDeleteOneAfterTheSClassWin()
    {
        Raise(0);
        Save.heroData.boxAmount = 1;
        Save.myMonsterList.Add(new MonsterData(2) { Name = "老芽" });
        Save.successData.ClearRank = 7;
        Load("Ikusei");
        Assert.Contains("辛苦了！", Shown);
        TapWindows(3);
        Assert.True(Save.successData.IsMonsterAmountOver);
        Assert.False(Pressable("BoxClose"));
        TapWindows();
        Host.Tap("BoxMonster0");
        Host.Tap("Delete");
        Host.Tap("DeleteConfirm");
        Host.Tap("Window");
        Assert.Contains("小火进入了魔物箱。", Shown);
        Assert.Equal(new[] { "小火" }, Save.myMonsterList.ConvertAll(m => m.Name));
    }

    [Fact]
    public void TitleEndAndDebugButtons()
    {
        Raise(0);
        Load("Ikusei");
        TapWindows();
        Host.Tap("DebugMode");
        Host.Tap("MonsterBox");
        Host.Tap("DebugAddMonster");
        Assert.Equal(9999, Save.myMonsterList[0].Hp);
        Host.Tap("BoxClose");
        Host.Tap("IkuseiEnd");
        Host.Run(1.1f);
        Assert.Equal("Tamago", Host.ActiveScene);
        Load("Ikusei");
        Host.Tap("TitleBack");
        Assert.Equal("Title", Host.ActiveScene);
    }

    [Fact]
    public void AMonsterHatchedAfterTheEndGainsByItsOwnRow()
    {
        Raise(0);
        Save.heroData.exp = 1;
        Load("Ikusei");
        TapWindows();
        Host.Tap("ButtonTest");
        Host.Tap("Training0");
        Host.Tap("TrainingStart");
        TapWindows();
        Host.Tap("IkuseiEnd");
        Host.Run(1.1f);

        Host.Touch("Egg1");
        Host.Hold(5);
        Host.Tap("Fuka");
        Host.Run(1.2f);
        Host.Tap("EndClose");
        Host.Frame();
        MonsterData monster = Save.successData.MonsterData;
        int hp = monster.Hp;
        TapWindows();
        Save.successData.EventCorrection = 1f;
        Host.Tap("ButtonTest");
        Host.Tap("Training0");
        Host.Tap("TrainingStart");
        MonsterCorTable rows = new MonsterCorTable();
        rows.Load();
        Assert.Equal((int)(30 * rows.All[monster.MonsterNumber].Hp) + 5, monster.Hp - hp);
    }

    [Fact]
    public void DecliningKeepsTheDayAndGoingOutLoadsTheAreaSelect()
    {
        Raise(0);
        Save.heroData.exp = 1;
        Load("Ikusei");
        TapWindows();
        Host.Tap("Rest");
        Host.Tap("No");
        Host.Tap("GoOut");
        Host.Tap("No");
        Assert.Equal(0, Save.successData.DayOfTheWeek);
        Assert.True(Pressable("GoOut"));
        Host.Tap("GoOut");
        Host.Tap("Yes");
        Assert.Equal("NewAreaSelect", Host.ActiveScene);
        Assert.Contains("\"DayOfTheWeek\":1", PlayerPrefs.GetString("SaveData"));
    }

    [Fact]
    public void StatusGainsNameTheirStatAndStopAtTheCap()
    {
        MonsterData monster = Raise(0);
        Save.heroData.exp = 2000;
        Assert.Equal("小火的命中率提升了6点。", StatusManager.Instance.StatusUp(5, StatusKind.ACC));
        Assert.Equal("小火的回避率提升了6点。", StatusManager.Instance.StatusUp(5, StatusKind.EVA));
        Assert.Equal((56, 56), (monster.Acc, monster.Eva));
        Assert.Equal("小火的HP提升了20点。", StatusManager.Instance.StatusUp(5, StatusKind.HP));
        monster.Atk = 1995;
        Assert.Equal("小火的攻击力提升了4点。", StatusManager.Instance.StatusUp(10, StatusKind.ATK));
        Assert.Equal(1999, monster.Atk);
    }
}
