using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using static Build;

public static partial class Scenes
{
    /// <summary>
    /// The raising scene: the day's texts and stamina bar, the menu (tagged menuButton, the names
    /// that the tutorial restricts), the training, shop, item, tournament, lobby, monster box, move,
    /// skill and player status panels, each wired to ButtonTapManager's handlers.
    /// </summary>
    static void Ikusei()
    {
        GameObject canvas = Common();
        GameObject managers = Obj("IkuseiManager");
        managers.AddComponent<IkuseiManager>();
        ButtonTapManager tap = managers.AddComponent<ButtonTapManager>();
        IkuseiUIManager ui = managers.AddComponent<IkuseiUIManager>();

        ui.MoneyText = Text("Money", canvas);
        ui.DateText = Text("Date", canvas);
        Text day = Text("DayOfTheWeek", canvas);
        day.gameObject.AddComponent<Animator>().SetClip("DayOfTheWeek@Change", 0.5f, "ChangeText");
        ui.DayOfTheWeek = day.gameObject.AddComponent<DayOfTheWeek>();
        ui.ConditionText = Text("Condition", canvas);
        ui.MonsterNameText = Text("MonsterName", canvas);
        ui.HpVer = Slider("Stamina", canvas, 100);
        ui.MonsterImage = Button("Monster", canvas, null, tap, "MonsterTap").gameObject.AddComponent<Image>();

        string[] menu = { "ButtonTest", "Shop", "Item", "Tournament", "Rest", "GoOut" };
        string[] menuLabels = { "训练", "商店", "道具", "大会", "休息", "外出" };
        ui.MenuButtons = menu.Select((name, i) => Button(name, canvas, menuLabels[i], tap, "MenuButton", i)).ToArray();
        foreach (Button button in ui.MenuButtons)
        {
            button.gameObject.tag = "menuButton";
        }
        Button("MonsterBox", canvas, "魔物箱", tap, "IkuseizumiListTap");
        Button("MyMonster", canvas, "养育中的魔物", tap, "MyMonsterStatus");
        Button("Waza", canvas, "技", tap, "WazaButtonTap");
        Button("Skill", canvas, "特性", tap, "SkillButtonTap");
        Button("PlayerStatus", canvas, "养育者", tap, "PlayerStatusButton");
        Button("TitleBack", canvas, "返回标题", tap, "TitleBackButton");
        Button("IkuseiEnd", canvas, "结束养育", tap, "IkuseiEndClick");
        Button("DebugMode", canvas, "调试模式", tap, "DebugModeTap");

        ui.TrainingSubPanal = Obj("TrainingList", canvas, false);
        for (int i = 0; i < IkuseiUIManager.Structs.trainingStructs.Length; i++)
        {
            Button("Training" + i, ui.TrainingSubPanal, IkuseiUIManager.Structs.trainingStructs[i].trainingName, tap, "TrainingSelect", i);
        }
        ui.StatusPanal = Obj("StatusPanel", canvas, false);
        ui.StatusText = Text("MonsterStatus", ui.StatusPanal);
        ui.TrainingPanelView = Add<TrainingPanelView>("TrainingPanel", canvas, false);
        ui.TrainingPanelView.TrainingNameText = Text("TrainingName", ui.TrainingPanelView.gameObject);
        ui.TrainingPanelView.DescriptionText = Text("TrainingDescription", ui.TrainingPanelView.gameObject);
        ui.TrainingPanelView.InfoText = Text("TrainingInfo", ui.TrainingPanelView.gameObject);
        Button("TrainingStart", ui.TrainingPanelView.gameObject, "开始训练", tap, "TrainingStart");
        Button("TrainingClose", ui.TrainingPanelView.gameObject, "关闭", tap, "TrainingClose");

        ui.ShopPanal = Obj("ShopPanel", canvas, false);
        ShopManager shop = managers.AddComponent<ShopManager>();
        Set(shop, "moneyText", Text("ShopMoney", ui.ShopPanal));
        Set(shop, "shopNameText", Text("ShopName", ui.ShopPanal));
        Set(shop, "itemButtons", Rows("ShopItem", ui.ShopPanal, 6, tap, "ItemSelect"));
        GameObject shopDetail = Obj("ShopDetail", ui.ShopPanal, false);
        Set(shop, "detail", shopDetail);
        Set(shop, "descriptionText", Text("ShopDescription", shopDetail));
        Set(shop, "countText", Text("ShopCount", shopDetail));
        Button("CountUp", shopDetail, "+1", tap, "ItemCountUP", 1);
        Button("CountDown", shopDetail, "-1", tap, "ItemCountUP", -1);
        Button("Buy", shopDetail, "购买", tap, "BuyClick");
        Button("ShopSwitch", ui.ShopPanal, "切换商店", tap, "ForcusSwitching");
        Button("CrystalShop", ui.ShopPanal, "看广告得魔光石", tap, "CrystalShopOpen");
        Button("ShopClose", ui.ShopPanal, "关闭", tap, "ShopClose");

        ui.ItemPanal = Obj("ItemPanel", canvas, false);
        ItemManager item = managers.AddComponent<ItemManager>();
        Set(item, "itemButtons", Rows("HaveItem", ui.ItemPanal, 8, tap, "ItemUseSelect"));
        GameObject itemDetail = Obj("ItemDetail", ui.ItemPanal, false);
        Set(item, "detail", itemDetail);
        Set(item, "descriptionText", Text("ItemDescription", itemDetail));
        Button("ItemUse", itemDetail, "使用", tap, "ItemUse");
        Button("ItemClose", ui.ItemPanal, "关闭", tap, "ItemClose");

        ui.TournamentPanal = Obj("TournamentPanel", canvas, false);
        ui.TournamentContent = Obj("TournamentContent", ui.TournamentPanal);
        ui.TournamentPrefab = Resources.Load<GameObject>("Prefabs/TournamentButton");
        ui.RankImage = Enumerable.Range(0, 6).Select(i => Resources.Load<Sprite>("Rank/" + i)).ToArray();
        ui.TournamentDescriptionText = Text("TournamentDescription", ui.TournamentPanal);
        ui.TournamentMoneyText = Text("TournamentMoney", ui.TournamentPanal);
        ui.JoinButton = Button("Join", ui.TournamentPanal, "报名", tap, "SankaTap");
        Button("TournamentClose", ui.TournamentPanal, "关闭", ui.TournamentPanal, "SetActive", false)
            .onClick.AddPersistentListener(ui, "MainButtonSetInteractable", true);

        TaisenPanelView lobby = Add<TaisenPanelView>("Lobby", canvas, false);
        lobby.TitleText = Text("LobbyTitle", lobby.gameObject);
        lobby.PlayerStatusText = Text("LobbyPlayer", lobby.gameObject);
        lobby.TicketBG = Obj("TicketBG", lobby.gameObject);
        lobby.HaveTicketAmount = Text("TicketAmount", lobby.TicketBG);
        lobby.TicketImage = Image("TicketImage", lobby.gameObject, "UI/ticket").gameObject;
        lobby.MonsterStatusSets = Enumerable.Range(0, 4).Select(i =>
        {
            MonsterStatusSet entrant = Add<MonsterStatusSet>("Entrant" + i, lobby.gameObject);
            Set(entrant, "nameText", Text("EntrantName" + i, entrant.gameObject));
            Set(entrant, "monsterText", Text("EntrantMonster" + i, entrant.gameObject));
            return Set(entrant, "monsterImage", Image("EntrantImage" + i, entrant.gameObject));
        }).ToArray();
        lobby.CloseButton = Button("LobbyClose", lobby.gameObject, "关闭", tap, "TaisenCloseTap");
        lobby.TaisenButton = Button("LobbyStart", lobby.gameObject, "开始");
        lobby.BuyPanel = Obj("TicketBuyPanel", lobby.gameObject, false);
        lobby.HaveCrystalText = Text("TicketCrystal", lobby.BuyPanel);
        lobby.BuyButton = Button("BuyTicket", lobby.BuyPanel, "用1颗魔光石买3张券", tap, "BuyTicket");
        Button("TicketClose", lobby.BuyPanel, "关闭", tap, "TicketPanelClose");
        ui.TaisenPanelView = lobby;

        MonsterBoxView box = Add<MonsterBoxView>("MonsterBoxPanel", canvas, false);
        box.MonstersPanelBG = Obj("BoxList", box.gameObject);
        box.MonsterButtons = Rows("BoxMonster", box.MonstersPanelBG, 20, tap, "IkuseizumiMonsterClick");
        box.AddMonsterBoxButtonText = Button("AddMonsterBox", box.MonstersPanelBG, "", tap, "MonsterBoxExtensionButton").GetComponentInChildren<Text>();
        box.MonstersPanelCloseButton = Button("BoxClose", box.MonstersPanelBG, "关闭", tap, "IkuseizumiListClose");
        box.DebugButton = Button("DebugAddMonster", box.MonstersPanelBG, "调试：加入魔物", tap, "DebugButton").gameObject;
        box.MonsterPanelBG = Obj("BoxMonsterPanel", box.gameObject, false);
        box.MonsterStatusText = Text("BoxMonsterStatus", box.MonsterPanelBG);
        Button("Delete", box.MonsterPanelBG, "处理", tap, "MonsterDeleteButton");
        Button("Taisen", box.MonsterPanelBG, "对战", tap, "TaisenTap");
        Button("BoxMonsterClose", box.MonsterPanelBG, "关闭", tap, "MonsterStatusClose");
        box.DeletePanel = Obj("DeletePanel", box.gameObject, false);
        Text("DeleteQuestion", box.DeletePanel, "要处理掉这只魔物吗？");
        Button("DeleteConfirm", box.DeletePanel, "处理", tap, "MonsterDeleteConfirm");
        Button("DeleteCancel", box.DeletePanel, "取消", tap, "MonsterDeleteCancel");
        box.BuyBoxPanel = Obj("BuyBoxPanel", box.gameObject, false);
        Text("BoxPrice", box.BuyBoxPanel, "用" + MonsterBoxExtention.Cost + "颗魔光石扩充" + MonsterBoxExtention.AddAmount + "格");
        box.HaveCrystal = Text("BoxCrystal", box.BuyBoxPanel);
        box.ExtentionButton = Button("Extend", box.BuyBoxPanel, "扩充", tap, "MonsterBoxExtensionConfirm");
        Button("BuyBoxClose", box.BuyBoxPanel, "关闭", tap, "MonsterBoxExtensionCloseButton");
        ui.MonsterBoxView = box;

        WazaListManager waza = managers.AddComponent<WazaListManager>();
        GameObject wazaPanel = Obj("WazaPanel", canvas, false);
        Set(waza, "panel", wazaPanel);
        Set(waza, "wazaButtons", Rows("WazaRow", wazaPanel, 6, tap, "WazaSelect"));
        GameObject wazaDetail = Obj("WazaDetail", wazaPanel, false);
        Set(waza, "detail", wazaDetail);
        Set(waza, "descriptionText", Text("WazaDescription", wazaDetail));
        Button("Forget", wazaDetail, "忘记", tap, "WazaDestroy");
        Button("WazaClose", wazaPanel, "关闭", tap, "WazaListClose");

        SkillListManager skill = managers.AddComponent<SkillListManager>();
        GameObject skillPanel = Obj("SkillPanel", canvas, false);
        Set(skill, "panel", skillPanel);
        Set(skill, "skillButtons", Rows("SkillRow", skillPanel, 6, tap, "SkillSelect"));
        Set(skill, "descriptionText", Text("SkillDescription", skillPanel));
        Button("SkillClose", skillPanel, "关闭", tap, "SkillListClose");

        ui.PlayerStatusPanel = Obj("PlayerStatusPanel", canvas, false);
        ui.PlayerStatusText = Text("PlayerStatusText", ui.PlayerStatusPanel);
        Button("PlayerStatusClose", ui.PlayerStatusPanel, "关闭", tap, "PlayerStatusClose");
    }

    /// <summary>A list's rows: buttons named prefix0, prefix1, … passing their index.</summary>
    static Button[] Rows(string prefix, GameObject parent, int count, Object target, string method)
    {
        return Enumerable.Range(0, count).Select(i => Button(prefix + i, parent, string.Empty, target, method, i)).ToArray();
    }

    /// <summary>A row of the tournament list; TournamentManager fills it.</summary>
    static GameObject TournamentButton()
    {
        Button row = Add<Button>("TournamentButton");
        row.gameObject.AddComponent<Image>();
        Image("Image", Obj("ImageBG", row.gameObject));
        Text("ItemName", row.gameObject);
        Text("ItemMoney", row.gameObject);
        return row.gameObject;
    }
}
