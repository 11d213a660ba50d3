using System.Reflection;
using Model;
using UnityEngine;
using Xunit;

public class BaseTests : GameTest
{
    [Fact]
    public void EnemyRowAndMonsterRowBecomeMonsterData()
    {
        MonsterData fromEnemy = new MonsterData(new EnamyMaster { MonsterName = "野猪A", Hp = 240, WazaList = "0+1" });
        Assert.Equal(new[] { "撞击", "火球" }, fromEnemy.WazaList.ConvertAll(w => w.WazaName));
        Assert.Equal("野猪A", fromEnemy.Name);
        Assert.Equal(240, fromEnemy.Hp);

        MonsterData fromRow = new MonsterData(3);
        Assert.Equal("暗影狼", fromRow.MonsterName);
        Assert.Equal(MonsterAttribution.闇, fromRow.Attribution);
        Assert.Equal(350, fromRow.Hp);
    }

    [Fact]
    public void SavedDataLoadsBackAndResetStartsAnew()
    {
        Save.crystal = 7;
        Save.successData.MonsterData = new MonsterData(1) { Name = "小火", Image = new GameObject("Image") };
        Save.successData.MonsterData.WazaList.Add(new WazaData(CSVLoader.Instance.GetWazaMasters()[2]));
        Save.successData.Condition = Condition.状态极佳;
        Save.myMonsterList.Add(new MonsterData(0));
        Save.trainingCnt[3] = 12;
        Save.Save();
        typeof(SavableSingleton<SaveData>).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);

        Assert.Equal(7, Save.crystal);
        Assert.Equal("小火", Save.successData.MonsterData.Name);
        Assert.Null(Save.successData.MonsterData.Image);
        Assert.Equal(0.3f, Save.successData.MonsterData.WazaList[0].FaintRate);
        Assert.Equal(Condition.状态极佳, Save.successData.Condition);
        Assert.Single(Save.myMonsterList);
        Assert.Equal(12, Save.trainingCnt[3]);

        Save.Reset();
        Assert.Equal(0, Save.crystal);
        Assert.Equal(-1, Save.successData.ClearRank);
        Assert.Empty(Save.myMonsterList);
    }

    [Fact]
    public void WindowPagesAndQuestion()
    {
        Load("Title");
        int ended = 0;
        WindowControl.Instance.ShowWindow(() => ended++, "第一页", "第二页");
        Host.Tap("Window");
        Assert.Equal(0, ended);
        Assert.Contains("第二页", Shown);
        Host.Tap("Window");
        Assert.Equal(1, ended);
        Assert.DoesNotContain("第二页", Shown);

        string answer = null;
        WindowControl.Instance.ShowWindowAndCharacter(null, "米娜", "Assistant/01", "要休息吗？");
        WindowControl.Instance.SetButton(() => answer = "yes", () => answer = "no");
        Host.Tap("Window");
        Assert.Null(answer);
        Assert.Contains("米娜", Shown);
        Host.Tap("No");
        Assert.Equal("no", answer);
        Assert.Null(GameObject.Find("Window(Clone)"));
        NoErrors();
    }
}
