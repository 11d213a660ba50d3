using System.Collections.Generic;
using System.Linq;
using Model;
using UnityEngine;
using Xunit;

public class BattleTests : GameTest
{
    static MonsterData Monster(string name, int hp = 1000, int atk = 50, int def = 50, int acc = 50, int eva = 50)
    {
        return new MonsterData { MonsterName = name, Pass = "Monster/small_slime", Hp = hp, TmpHp = hp, Atk = atk, Def = def, Wis = 50, Speed = 50, Acc = acc, Eva = eva };
    }

    [Fact]
    public void TournamentBattleRunsToItsEndAndSavesTheRanking()
    {
        Save.successData.IsTournament = true;
        MonsterData mine = Monster("我的怪兽", hp: 300, def: 20);
        mine.IsMyMonster = true;
        mine.PassivSkillList.Add(CSVLoader.Instance.GetSkillMasters()[1]);
        BattleData.Instance.monsterList = new List<MonsterData> { mine, Monster("甲", hp: 200), Monster("乙", hp: 3000), Monster("丙", hp: 3000, atk: 120) };
        Load("Battle");
        Assert.Contains("DEF:24", Shown);
        Host.Run(2.1f);
        Assert.Contains("BattleStart", Shown);

        List<string> pages = Play("Battle");
        Assert.Equal("G级别的大赛开始举办了。", pages[0]);
        Assert.Equal("Ikusei", Host.ActiveScene);
        List<MonsterData> ranking = BattleData.Instance.monsterList;
        List<MonsterData> survivors = ranking.Where(m => m.TmpHp > 0).ToList();
        List<MonsterData> defeated = ranking.Where(m => m.TmpHp == 0).ToList();
        Assert.NotEmpty(defeated);
        Assert.True(survivors.Count > 1);
        Assert.Equal(survivors.Concat(defeated), ranking);
        Assert.Equal(survivors.OrderByDescending(m => m.TmpHp * 100 / m.Hp), survivors);
        Assert.Equal(defeated.OrderByDescending(m => m.DeathCnt), defeated);
        int rank = ranking.IndexOf(mine) + 1;
        Assert.Equal(rank, Save.successData.Ranking);
        Assert.Equal(rank == 1 ? "在战斗中获胜了。" : "在战斗中败北了。\n排名是" + rank + "名。", pages.Last());
        Assert.Equal(20, pages.Count(p => p.Contains("使用了") || p == "怪兽恢复了理智。"));
        NoErrors();
    }

    [Fact]
    public void FaintedMonsterSkipsItsNextTurnAndEventBattleGoesBackToEvent()
    {
        Save.successData.IsEventBattle = true;
        MonsterData attacker = Monster("甲", acc: 1000);
        WazaData waza = new WazaData(CSVLoader.Instance.GetWazaMasters()[2]) { FaintRate = 1f };
        attacker.WazaList.Add(waza);
        BattleData.Instance.monsterList = new List<MonsterData> { attacker, Monster("乙") };
        Load("Battle");

        List<string> pages = Play("Battle", "乙晕厥了。");
        Assert.Contains("FaintMark", Shown);
        pages = Play("Battle", "怪兽恢复了理智。");
        Assert.DoesNotContain(pages, p => p.StartsWith("乙使用了"));
        Assert.DoesNotContain("FaintMark", Shown);

        pages = Play("Battle");
        Assert.Equal("Event", Host.ActiveScene);
        Assert.DoesNotContain("排名", pages.Last());
        NoErrors();
    }

    [Fact]
    public void DamageIsPowSquaredOverPowPlusDefTimesPointThreeAndAtLeastOne()
    {
        Load("Title");
        AtackManager atack = new AtackManager();
        MonsterData target = Monster("乙", def: 50);
        string[] pages = atack.Atack(Monster("甲", atk: 100, acc: 1000), target, null);
        Assert.Equal("甲使用了通常攻击。\n乙受到了222点伤害。", pages[0]);
        Assert.Equal(1000 - 222, target.TmpHp);

        atack.Atack(Monster("甲", atk: 0, acc: 1000), target, null);
        Assert.Equal(1, atack.Damage);

        target.Attribution = MonsterAttribution.炎;
        atack.Atack(new MonsterData { Atk = 100, Acc = 1000, Attribution = MonsterAttribution.水 }, target, null);
        Assert.Equal(266, atack.Damage);
    }

    [Fact]
    public void EvasionOverAccuracyLowersTheHitRateButNeverUnderATenth()
    {
        Load("Title");
        AtackManager atack = new AtackManager();
        int Hits(int acc, int eva)
        {
            int hits = 0;
            for (int i = 0; i < 400; i++)
            {
                atack.Atack(Monster("甲", acc: acc), Monster("乙", eva: eva), null);
                hits += atack.Succes ? 1 : 0;
            }
            return hits;
        }
        Assert.InRange(Hits(100, 500), 170, 230);
        Assert.InRange(Hits(0, 5000), 20, 60);
        Assert.EndsWith("乙回避了攻击。", atack.Atack(Monster("甲", acc: 0), Monster("乙", eva: 5000), null)[0]);
    }

    [Fact]
    public void AttributesStrengthenAndWeakenDamage()
    {
        CompatibilityCheck comp = new CompatibilityCheck();
        Assert.Equal(12, comp.AtackCorrection(MonsterAttribution.水, MonsterAttribution.炎, 10));
        Assert.Equal(8, comp.AtackCorrection(MonsterAttribution.炎, MonsterAttribution.水, 10));
        Assert.Equal(10, comp.AtackCorrection(MonsterAttribution.无, MonsterAttribution.水, 10));
        Assert.Equal(1, comp.AtackCorrection(MonsterAttribution.炎, MonsterAttribution.水, 1));
    }
}
