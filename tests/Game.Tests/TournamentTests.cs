using System;
using System.IO;
using System.Linq;
using Model;
using UnityEngine;
using Xunit;

public class TournamentTests : GameTest
{
    static void OpenTournament()
    {
        Save.heroData.exp = 1;
        Load("Ikusei");
        TapWindows();
        Host.Tap("Tournament");
    }

    [Fact]
    public void ListedRanksAndJoinFollowTheClearedRank()
    {
        Raise(0);
        OpenTournament();
        Assert.Equal(new[] { "G级别大赛" }, RowNames());
        Host.Tap("G级别大赛");
        Assert.True(Pressable("Join"));
        Assert.Contains("任何人都能参加的游戏大赛。", Shown);

        Save.successData.ClearRank = 1;
        OpenTournament();
        Assert.Equal(new[] { "E级别大赛", "F级别大赛", "G级别大赛" }, RowNames());
        Host.Tap("F级别大赛");
        Assert.False(Pressable("Join"));
        Host.Tap("E级别大赛");
        Assert.True(Pressable("Join"));

        Host.Tap("Join");
        Assert.Contains("E级别大会", Shown);
        Assert.Equal(3, Save.successData.EnamyList.Distinct().Count());
        Assert.All(Save.successData.EnamyList, n => Assert.Equal(2, CSVLoader.Instance.GetEnamyMasters().Find(e => e.MonsterNumber == n).TournamentNumber));
        Assert.Contains("参加者C", Shown);
        Assert.False(Pressable("LobbyClose"));
    }

    [Fact]
    public void TheTournamentPanelClosesAndFreesTheMenu()
    {
        Raise(0);
        OpenTournament();
        Assert.False(Pressable("Tournament"));
        Host.Tap("TournamentClose");
        Assert.Null(GameObject.Find("TournamentPanel"));
        Assert.True(Pressable("Tournament"));
        Assert.True(Pressable("ButtonTest"));
    }

    static string[] RowNames()
    {
        return GameObject.Find("TournamentContent").transform.Cast<Transform>().Where(t => t.gameObject)
            .Select(t => t.Find("ItemName").GetComponent<UnityEngine.UI.Text>().text).ToArray();
    }

    [Theory]
    [InlineData(1, 900, 500, 0, true)]
    [InlineData(3, 900, 0, -1, false)]
    public void TournamentEndRewardsOnlyAWin(int ranking, int exp, int prize, int clearRank, bool levelUp)
    {
        Raise(0);
        Save.heroData.exp = exp;
        Save.successData.IsTournament = true;
        Save.successData.SelectTournament = 0;
        Save.successData.Ranking = ranking;
        Load("Ikusei");
        Assert.Equal(prize, Save.successData.Money);
        Assert.Equal(clearRank, Save.successData.ClearRank);
        Assert.Equal(exp + (levelUp ? 101 : 0), Save.heroData.exp);
        Assert.False(Save.successData.IsTournament);
        Assert.Contains(levelUp ? "恭喜在G级别大赛中获得优胜！" : "大赛的結果是3名", Shown);
        TapWindows(2);
        Assert.Equal(levelUp, Shown.Contains("养育者等级提升了"));
    }

    [Fact]
    public void TheDayStartGoesOnAfterTheTournamentTalk()
    {
        Raise(0);
        Save.heroData.exp = 1;
        Save.successData.IsTournament = true;
        Save.successData.Ranking = 3;
        Save.successData.EventCorrectionRest = 0.5f;
        Load("Ikusei");
        Assert.Equal(new[] { "米娜: 大赛的結果是3名……", "米娜: 请不要太消沉，努力下次打得更好！", "米娜: 您好！" }, Play("Ikusei", "您好！"));
        Assert.True(Save.successData.EventCorrectionRest >= 1f);

        Save.successData.IsTournament = true;
        Save.successData.Season = (Season)4;
        Load("Ikusei");
        Assert.Equal("米娜: 辛苦您了！\n我们输了呢……", Play("Ikusei", "输了")[2]);
    }

    [Theory]
    [InlineData(1, 1, 0, 4)]
    [InlineData(2, 0, 1, 3)]
    [InlineData(3, 0, 1, 1)]
    [InlineData(4, 0, 1, 1)]
    [InlineData(0, 0, 1, 1)]
    public void PvpEndScoresThePlacing(int ranking, int win, int lose, int points)
    {
        Raise(0);
        Save.myMonsterList.Add(new MonsterData(3) { Name = "狼" });
        Save.userRankPoint = 2;
        Save.successData.IsPVP = true;
        Save.successData.Ranking = ranking;
        Load("Ikusei");
        Assert.Equal((win, lose, points), (Save.win, Save.lose, Save.userRankPoint));
        Assert.False(Save.successData.IsPVP);
        Host.Frame();
        Assert.Contains("\"userRankPoint\":\"" + points + "\"", File.ReadAllText(Path.Combine(Environment.GetEnvironmentVariable("GAME_SERVER_DIR"), "players.json")));
    }

    /// <summary>Another player posts a box monster through the Title scene's button, from a data folder of its own.</summary>
    static void PostOtherPlayer(string name, int rankPoint)
    {
        string mine = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
        Environment.SetEnvironmentVariable("GAME_DATA_DIR", mine + "-" + name);
        Save.Reset();
        Save.userName = name;
        Save.userRankPoint = rankPoint;
        Save.myMonsterList.Add(new MonsterData(6) { Name = name + "的龙" });
        Load("Title");
        Host.Tap("NewData");
        Environment.SetEnvironmentVariable("GAME_DATA_DIR", mine);
        Save.Reset();
    }

    [Fact]
    public void PvpLobbyTicketsAndBattle()
    {
        PostOtherPlayer("阿甲", 3);
        PostOtherPlayer("阿乙", 50);
        Raise(0);
        Save.heroData.exp = 1;
        Save.myMonsterList.Add(new MonsterData(3) { Name = "狼" });
        Save.crystal = 1;
        Load("Ikusei");
        TapWindows();
        Host.Tap("MonsterBox");
        Host.Tap("BoxMonster0");
        Host.Tap("Taisen");
        Host.Frame();
        Assert.Contains("养育者  级别1", GameObject.Find("EntrantName0").GetComponent<UnityEngine.UI.Text>().text);
        Assert.Contains(new[] { "阿甲", "阿乙" }, n => Shown.Contains(n + "  级别1"));
        Assert.Equal(3, BattleData.Instance.monsterList.Count);
        Assert.True(BattleData.Instance.monsterList[0].IsMyMonster);

        Host.Tap("LobbyStart");
        Host.Tap("BuyTicket");
        Assert.Equal((0, 3), (Save.crystal, Save.pvpTicket));
        TapWindows();
        Host.Tap("LobbyStart");
        Assert.Equal(2, Save.pvpTicket);
        Assert.True(Save.successData.IsPVP);
        Assert.Equal(0, Save.pvpSelectMonsterIndex);
        Host.Run(1.1f);
        Assert.Equal("Battle", Host.ActiveScene);
        NoErrors();
    }

    [Fact]
    public void AGClassTournamentIsFoughtThroughItsEventAndRewarded()
    {
        MonsterData monster = Raise(0);
        monster.Hp = 5000;
        monster.Atk = 900;
        monster.Speed = 500;
        OpenTournament();
        Host.Tap("G级别大赛");
        Host.Tap("Join");
        Host.Tap("LobbyStart");
        Assert.Equal((0, 2), (Save.successData.DayOfTheWeek, Save.successData.Week));
        Assert.Equal("Event", Host.ActiveScene);
        Assert.Equal(new[] { "G级别大赛的会场到了。", "米娜: 对手很强，加油吧！" }, Play("Event"));
        Assert.Equal(4, BattleData.Instance.monsterList.Count);
        Assert.Contains("G级别的大赛开始举办了。", Play("Battle"));
        Assert.Equal(1, Save.successData.Ranking);
        Assert.Equal("米娜: 太好了！赢了！\n养育者，干得漂亮！", Play("Event")[0]);
        Host.Frame();
        Assert.Equal("Ikusei", Host.ActiveScene);
        Assert.Equal((500, 0, 101), (Save.successData.Money, Save.successData.ClearRank, Save.heroData.exp - 1));
        Assert.Contains("恭喜在G级别大赛中获得优胜！", Shown);
        NoErrors();
    }
}
