using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class TamagoTests : GameTest
{
    /// <summary>Walks the last step, waits for the assistant and opens the buy-steps panel.</summary>
    static void WalkOut()
    {
        Save.tamagoData.walkLimit = 1;
        Load("Tamago");
        Host.Hold(1);
        Host.Run(1.1f);
        TapWindows();
    }

    [Fact]
    public void StepsDrainOnlyWhileWalkingAndRunOutOnce()
    {
        Load("Tamago");
        Assert.Contains("剩余歩数100", Shown);
        Host.Run(2);
        Host.Tap("TamagoBook");
        Host.Hold(2);
        Assert.Equal(100f, Save.tamagoData.walkLimit);

        Host.Tap("StatusClose");
        Host.Hold(4);
        Assert.InRange(Save.tamagoData.walkLimit, 59.9f, 60.1f);

        Host.Hold(7);
        Assert.Contains("结束！", Shown);
        Host.Run(3);
        Host.Hold(1);
        Assert.Single(Regex.Matches(Shown, "散步步数没有了"));
        TapWindows();
        Assert.Contains("CrystalAmount: \"x 0\"", Shown);
        NoErrors();
    }

    [Fact]
    public void BuyingStepsNeedsCrystalsAndTheVideoGivesFive()
    {
        WalkOut();
        Host.Tap("AddLimit0");
        Assert.Contains("魔光石不够", Shown);
        Assert.True(Save.tamagoData.walkLimit <= 0);
        TapWindows();

        Host.Tap("KakinShop");
        Assert.Equal(5, Save.crystal);
        Assert.Contains("x 5", Shown);
        Host.Tap("AddLimit0");
        Assert.Equal(0, Save.crystal);
        float steps = Save.tamagoData.walkLimit;
        Assert.InRange(steps, 49f, 50f);
        TapWindows();
        Host.Hold(1);
        Assert.InRange(steps - Save.tamagoData.walkLimit, 9.9f, 10.1f);
        Assert.DoesNotContain("LimitSelectPanel", Shown);
        NoErrors();
    }

    [Fact]
    public void DecliningHatchesTheConsolationEggAndItsNameIsSaved()
    {
        WalkOut();
        Host.Tap("Decline");
        int monster = Save.tamagoData.nowGotMonster;
        MonsterMaster row = CSVLoader.Instance.GetMonstereData()[monster];
        Assert.Equal(0, Save.tamagoData.nowGotTamago);
        Assert.Equal(0, row.Rarity);
        Assert.Equal(1, Save.tamagoData.tamagoGotList[0]);
        Assert.Equal(1, Save.tamagoData.monsterGotList[monster]);
        Assert.Equal(1, Save.tamagoData.totalGotTamagoCount);
        Assert.True(Save.isTraining);
        Assert.Equal(row.MonsterName, Save.successData.MonsterData.Name);
        Assert.Contains("\"totalGotTamagoCount\":1", PlayerPrefs.GetString("SaveData"));

        TapWindows();
        Assert.Contains("普通的蛋", Shown);
        Host.Tap("Fuka");
        Host.Run(1.1f);
        Assert.DoesNotContain("NameInputField", Shown);
        Host.Run(0.1f);
        Assert.Contains("image " + row.Pass, Shown);
        Assert.Contains("[input \"" + row.MonsterName + "\"]", Shown);

        Host.TypeInto("NameInputField", string.Empty);
        Assert.Equal("'EndClose' can't be pressed now", Host.Tap("EndClose"));
        Host.TypeInto("NameInputField", "笨蛋小白痴");
        Assert.Contains("[input \"**小**\"]", Shown);

        Host.Tap("EndClose");
        Assert.Equal("Ikusei", Host.ActiveScene);
        Assert.Equal("**小**", Save.successData.MonsterData.Name);
        Assert.Contains("\"Name\":\"**小**\"", PlayerPrefs.GetString("SaveData"));
        Assert.Single(Object.FindObjectsOfType<SoundManager>());
        Host.Frame();
        Assert.Contains("MonsterName: \"**小**\"", Shown);
        NoErrors();
    }

    [Fact]
    public void WalkingToAnEggGetsItAndItsGoldOnce()
    {
        Load("Tamago");
        Host.Touch("Egg1");
        Host.Hold(5);
        int monster = Save.tamagoData.nowGotMonster;
        Assert.Equal(1, CSVLoader.Instance.GetMonstereData()[monster].Rarity);
        Assert.Equal(1, Save.tamagoData.tamagoGotList[1]);
        Assert.Equal(1, Save.tamagoData.monsterGotList[monster]);
        Assert.Contains("\"gotGold\":100", PlayerPrefs.GetString("SaveData"));
        Assert.InRange(Save.tamagoData.walkLimit, 74f, 76f);
        Assert.DoesNotContain("Egg1", Shown);
        Assert.Contains("稀有的蛋", Shown);
        Assert.Contains("获得金币 + 100 G", Shown);
        Host.Tap("Fuka");
        Host.Run(1.2f);
        Host.Tap("EndClose");
        Assert.Equal(100, Save.successData.Money);

        WalkOut();
        Host.Tap("Decline");
        TapWindows();
        Assert.Contains("获得金币 + 0 G", Shown);
        NoErrors();
    }

    [Fact]
    public void EggBookShowsNeverGotEggsAndMonstersBlack()
    {
        Save.tamagoData.tamagoGotList[1] = 2;
        Save.tamagoData.monsterGotList[4] = 1;
        Load("Tamago");
        Host.Tap("TamagoBook");
        Assert.Contains("image TamagoImage/0 (black)", Shown);
        Assert.Equal("'Tamago0' can't be pressed now", Host.Tap("Tamago0"));

        Host.Tap("Tamago1");
        string[] book = Shown.Split('\n');
        Assert.Contains(book, l => l.Trim() == "TamagoName: \"稀有的蛋\"");
        Assert.Contains(book, l => l.Trim() == "GotAmount: \"x 2\"");
        Assert.Equal(new[] { "medium_wolf (black)", "medium_fairy", "medium_golem (black)" },
            book.Where(l => l.Contains("Monster: image")).Select(l => l.Split("Monster/")[1]));

        Host.Tap("DescriptionClose");
        Assert.DoesNotContain("DescriptionClose", Shown);
        Host.Tap("Shop");
        Assert.Equal(5, Save.crystal);
        Host.Tap("StatusClose");
        Assert.False(TamagoCanvas.isSomeThingPanelOpen);
        NoErrors();
    }

    [Fact]
    public void DebugOpensTheMapAndResetsTheSave()
    {
        Save.crystal = 9;
        Load("Tamago");
        Assert.Contains("开启地图 现在1", Shown);
        Host.Tap("OpenMap");
        Assert.Contains("开启地图 现在2", Shown);
        Host.Tap("DataReset");
        Assert.Equal(0, Save.crystal);
        Assert.Equal(0, Save.heroData.exp);
        NoErrors();
    }
}
