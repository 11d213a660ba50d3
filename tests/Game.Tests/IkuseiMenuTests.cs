using System.Linq;
using Model;
using UnityEngine;
using Xunit;

public class IkuseiMenuTests : GameTest
{
    /// <summary>Opens a menu as a returning player (no tutorial restricting the buttons).</summary>
    static void Open(string menu)
    {
        Save.heroData.exp = 1;
        Load("Ikusei");
        TapWindows();
        Host.Tap(menu);
    }

    [Fact]
    public void ShopBuysWithMoneyOrCrystalsAndRefusesWhenShort()
    {
        Raise(0);
        Save.successData.Money = 700;
        Save.crystal = 4;
        Open("Shop");
        Host.Tap("ShopItem0");
        Host.Tap("CountUp");
        Assert.Contains("x2  合计600", Shown);
        Host.Tap("Buy");
        Assert.Equal(100, Save.successData.Money);
        Assert.Equal(new[] { "蛋白粉", "蛋白粉" }, Save.successData.HaveItemIDList.Select(i => i.ItemName));
        TapWindows();
        Host.Tap("ShopItem0");
        Host.Tap("Buy");
        Assert.Contains("钱不够。", Shown);
        Assert.Equal(100, Save.successData.Money);
        TapWindows();

        Host.Tap("ShopSwitch");
        Host.Tap("天使之羽 5魔光石");
        Host.Tap("Buy");
        Assert.Contains("魔光石不够。", Shown);
        TapWindows();
        Host.Tap("CrystalShop");
        Host.Tap("Buy");
        Assert.Equal(4, Save.crystal);
        Assert.Equal("付费", Save.successData.HaveItemIDList.Last().Shop);
        TapWindows();
        Host.Tap("ShopClose");
        Assert.True(Pressable("Shop"));
        NoErrors();
    }

    [Fact]
    public void UsingAnItemAppliesItsEffectAndUsesItUp()
    {
        MonsterData monster = Raise(0);
        Save.successData.HaveItemIDList.Add(CSVLoader.Instance.GetItemMaster()[1]);
        Open("Item");
        Host.Tap("HaveItem0");
        Host.Tap("ItemUse");
        Assert.Equal(40 + 10, monster.Def);
        Assert.Empty(Save.successData.HaveItemIDList);
        Host.Tap("Window");
        Assert.Contains("小火的防御力提升了10点。", Shown);
        Assert.False(GameObject.Find("HaveItem0"));
    }

    [Fact]
    public void DeletingABoxMonsterKeepsThePvpIndexOnTheSameMonster()
    {
        Raise(0);
        foreach (string name in new[] { "甲", "乙", "丙" })
        {
            Save.myMonsterList.Add(new MonsterData(3) { Name = name });
        }
        Save.pvpSelectMonsterIndex = 2;
        Open("MonsterBox");
        Host.Tap("BoxMonster0");
        Host.Tap("Delete");
        Host.Tap("DeleteCancel");
        Assert.Equal(3, Save.myMonsterList.Count);
        Host.Tap("Delete");
        Host.Tap("DeleteConfirm");
        Assert.Contains("甲被处理掉了。", Shown);
        Assert.Equal(new[] { "乙", "丙" }, Save.myMonsterList.Select(m => m.Name));
        Assert.Equal(1, Save.pvpSelectMonsterIndex);
        Assert.Contains("2/5", Shown);
        TapWindows();

        Host.Tap("BoxMonster1");
        Host.Tap("Delete");
        Host.Tap("DeleteConfirm");
        Assert.Equal(-1, Save.pvpSelectMonsterIndex);
    }

    [Fact]
    public void BoxRoomCostsTenCrystals()
    {
        Raise(0);
        Save.crystal = 9;
        Open("MonsterBox");
        Host.Tap("AddMonsterBox");
        Assert.False(Pressable("Extend"));
        Host.Tap("BuyBoxClose");
        Save.crystal = 12;
        Host.Tap("AddMonsterBox");
        Host.Tap("Extend");
        Assert.Equal(2, Save.crystal);
        Assert.Equal(10, Save.heroData.boxAmount);
        Assert.Contains("0/10", Shown);
    }

    [Fact]
    public void GivingUpTheRaisedMonsterStartsANewRunAndKeepsPaidItems()
    {
        Raise(0);
        Save.successData.HaveItemIDList.AddRange(CSVLoader.Instance.GetItemMaster().Where(i => i.ItemID == 0 || i.ItemID == 4));
        Open("MyMonster");
        Host.Tap("Delete");
        Assert.Contains("这孩子不行吗", Shown);
        Host.Tap("Yes");
        Assert.Null(Save.successData.MonsterData.Name);
        Assert.False(Save.isTraining);
        Host.Run(1.1f);
        Assert.Equal("Tamago", Host.ActiveScene);

        Raise(1);
        Save.myMonsterList.Add(new MonsterData(3) { Name = "狼" });
        Load("Ikusei");
        Assert.Equal(new[] { "金苹果" }, Save.successData.HaveItemIDList.Select(i => i.ItemName));
        Host.Tap("MonsterBox");
        Host.Tap("BoxMonster0");
        Host.Tap("Delete");
        Assert.NotNull(GameObject.Find("DeletePanel"));
    }

    [Fact]
    public void ForgettingAMoveAndListingSkills()
    {
        MonsterData monster = Raise(0);
        monster.WazaList.Add(new WazaData(CSVLoader.Instance.GetWazaMasters()[1]));
        monster.WazaList.Add(new WazaData(CSVLoader.Instance.GetWazaMasters()[2]));
        monster.PassivSkillList.Add(CSVLoader.Instance.GetSkillMasters()[1]);
        Open("Waza");
        Host.Tap("WazaRow0");
        Assert.Contains("火球 魔法", Shown);
        Host.Tap("Forget");
        Assert.Equal(new[] { "重击" }, monster.WazaList.Select(w => w.WazaName));
        Assert.Contains("小火忘记了火球。", Shown);
        TapWindows();
        Host.Tap("WazaClose");

        Host.Tap("Skill");
        Host.Tap("铁壁");
        Assert.Contains("战斗开始时防御力提升两成。", Shown);
        Host.Tap("SkillClose");
        Host.Tap("PlayerStatus");
        Assert.Contains("魔物箱 0/5", Shown);
        Host.Tap("PlayerStatusClose");
        Assert.False(GameObject.Find("PlayerStatusPanel"));
    }
}
