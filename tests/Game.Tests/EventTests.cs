using System.Collections.Generic;
using Model;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EventTests : GameTest
{
    [Fact]
    public void TouchingAnAreaNamesItAndNextLoadsTheOutingEvent()
    {
        Load("NewAreaSelect");
        Host.Hold(0.5f);
        Assert.Contains("AreaName: \"请选择外出的地点\"", Shown);
        Assert.Equal("'Next' can't be pressed now", Host.Tap("Next"));

        Host.Touch("港町");
        Assert.Contains("AreaName: \"港町\"", Shown);
        Host.Tap("Next");
        Assert.Equal("Event", Host.ActiveScene);
        Assert.Equal(1, Save.successData.EventID);
        NoErrors();
    }

    [Fact]
    public void OutingPlaysItsRowsFightsAndKeepsTheWinRowsGrants()
    {
        MonsterData mine = Raise(0, "小白");
        mine.Hp = 5000;
        mine.Atk = 900;
        mine.Speed = 500;
        Save.userName = "阿明";
        Save.successData.EventID = 1;
        Save.successData.Stamina = 50;
        Load("Event");

        List<string> pages = Play("Event");
        Assert.Equal(new[] { "外出途中，遇到了一位老人。", "老人: 年轻的阿明啊，\n让我看看你的魔物的实力吧！" }, pages);
        Assert.Equal("Battle", Host.ActiveScene);
        Assert.True(Save.successData.IsEventBattle);
        List<MonsterData> fighters = BattleData.Instance.monsterList;
        Assert.NotSame(mine, fighters[0]);
        Assert.True(fighters[0].IsMyMonster);
        Assert.Equal(5000, fighters[0].Hp);
        Assert.Equal(CSVLoader.Instance.GetEnamyMasters()[25].MonsterName, fighters[1].Name);
        Assert.Equal(2, fighters.Count);

        Play("Battle");
        Assert.Equal(1, Save.successData.Ranking);
        Host.Run(1.8f);
        Assert.Contains("image Character/oldman", Shown);
        pages = Play("Event");
        Assert.Equal(new[] { "老人: 了不起！这是给你的奖励。\n速度提升了11点。", "学会了新的技和特性！\n体力回复了20点。", "老人: 下次再来找我吧。\n速度的养育等级提升了。" }, pages);
        Assert.Equal("Ikusei", Host.ActiveScene);

        SaveData saved = Newtonsoft.Json.JsonConvert.DeserializeObject<SaveData>(PlayerPrefs.GetString("SaveData"));
        MonsterData kept = saved.successData.MonsterData;
        Assert.Equal(511, kept.Speed);
        Assert.Contains(kept.WazaList, w => w.WazaNo == 1);
        SkillMaster skill = CSVLoader.Instance.GetSkillMasters()[1];
        Assert.Contains(skill.IsActive ? kept.ActiveSkillList : kept.PassivSkillList, s => s.SkillID == 1);
        Assert.Equal(70, saved.successData.Stamina);
        Assert.Equal(10, saved.trainingCnt[3]);
        Assert.Equal(new List<int> { 1 }, saved.successData.EventFlugList);
        Assert.False(saved.successData.IsEvent);
        Assert.False(saved.successData.IsEventBattle);
        NoErrors();
    }

    [Fact]
    public void ALostBattlePlaysTheLoseRowsWithTheGrantScaledByTheHeroLevel()
    {
        MonsterData mine = Raise(0, "小白");
        Save.heroData.exp = 2000;
        Save.successData.EventID = 1;
        Save.successData.IsEventBattle = true;
        Save.successData.Ranking = 2;
        Save.successData.WinEventStartIndex = 2;
        Save.successData.WinEventEndIndex = 4;
        Save.successData.LoseEventStartIndex = 5;
        Save.successData.LoseEventEndIndex = 6;
        int def = mine.Def;
        Load("Event");

        List<string> pages = Play("Event");
        Assert.Equal(new[] { "老人: 还差得远呢。", "虽然输了，\n但防御力提升了6点。" }, pages);
        // StatusManager adds its own hero-level bonus (level 3 / 2) on top of the scaled 5 × 1.3.
        Assert.Equal(def + 6 + 1, Save.successData.MonsterData.Def);
        Assert.Equal("Ikusei", Host.ActiveScene);
        Assert.False(Save.successData.IsEventBattle);
        Assert.Empty(Save.successData.EventFlugList);
        NoErrors();
    }
}
