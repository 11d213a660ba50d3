using UnityEngine;
using UnityEngine.UI;
using static Build;

public static partial class Scenes
{
    /// <summary>
    /// The egg scene: the walk's step count, the buy-steps panel, the egg book with its description,
    /// the hatching panel, the hero with its touch point at the middle of the map, the eggs lying on
    /// the map (the camera that the hero walks through), and the debug buttons.
    /// </summary>
    static void Tamago()
    {
        GameObject canvasObj = Common();
        TamagoCanvas canvas = canvasObj.AddComponent<TamagoCanvas>();

        TamagoLimitPanel limit = Add<TamagoLimitPanel>("LimitPanel", canvasObj, false);
        limit.limitText = Text("LimitText", limit.gameObject);
        canvas.tamagoLimitPanel = limit;

        TamagoStatusPanel status = Add<TamagoStatusPanel>("StatusPanel", canvasObj, false);
        Button("TamagoBook", canvasObj, "蛋图鉴", status, "Init");
        Set(status, "limitText", Text("LimitText", status.gameObject));
        status.tamagoNameList = new[] { "普通的蛋", "稀有的蛋", "传说的蛋" };
        GameObject eggs = Obj("Tamagos", status.gameObject);
        Set(status, "tamagoParent", eggs.transform);
        for (int i = 0; i < status.tamagoNameList.Length; i++)
        {
            Button egg = Button("Tamago" + i, eggs, status.tamagoNameList[i]);
            TamagoStatus eggStatus = egg.gameObject.AddComponent<TamagoStatus>();
            egg.onClick.AddPersistentListener(eggStatus, "PressButton");
            Set(eggStatus, "tamagoImage", Image("Image", egg.gameObject));
            Set(eggStatus, "gotAmountText", Text("GotAmount", egg.gameObject));
            Set(eggStatus, "myButton", egg);
        }
        Button("Shop", status.gameObject, "看广告得魔光石", status, "PressShopButton");
        Button("StatusClose", status.gameObject, "关闭", status, "CloseTamagoStatusPanel");
        canvas.tamagoStatusPanel = status;

        TamagoDescriptionPanel description = Add<TamagoDescriptionPanel>("DescriptionPanel", status.gameObject, false);
        Set(description, "tamagoNameText", Text("TamagoName", description.gameObject));
        Set(description, "gotAmountText", Text("GotAmount", description.gameObject));
        Set(description, "tamagoImage", Image("TamagoImage", description.gameObject));
        Image[] monsters = new Image[3];
        for (int i = 0; i < monsters.Length; i++)
        {
            monsters[i] = Image("Monster", Obj("MonsterSlot" + i, description.gameObject));
        }
        Set(description, "monsterImageList", monsters);
        Button("DescriptionClose", description.gameObject, "关闭", description, "SelfClose");
        status.tamagoDescriptionPanel = description;

        TamagoLimitSelectPanel select = Add<TamagoLimitSelectPanel>("LimitSelectPanel", canvasObj, false);
        Set(select, "crystalAmountText", Text("CrystalAmount", select.gameObject));
        Set(select, "addAmountList", new[] { 50, 100 });
        Set(select, "needCrystalList", new[] { 5, 10 });
        Button("AddLimit0", select.gameObject, "+50歩 (魔光石x5)", select, "AddLimit", 0);
        Button("AddLimit1", select.gameObject, "+100歩 (魔光石x10)", select, "AddLimit", 1);
        Button("KakinShop", select.gameObject, "看广告得魔光石", select, "OpenKakinShop");
        Button("Decline", select.gameObject, "不用了", select, "SelfClose");
        canvas.tamagoLimitSelectPanel = select;

        TamagoEndPanel end = Add<TamagoEndPanel>("EndPanel", canvasObj, false);
        Set(end, "tamagoNameText", Text("TamagoName", end.gameObject));
        Set(end, "gotGoldText", Text("GotGold", end.gameObject));
        Set(end, "tamagoImage", Image("TamagoImage", end.gameObject));
        Set(end, "monsterImage", Image("MonsterImage", end.gameObject));
        Set(end, "fukaAnimObject", Image("FukaAnim", end.gameObject, "Effect/fuka").gameObject);
        Set(end, "fukaAfterObject", Image("FukaAfter", end.gameObject, "Effect/fuka_after").gameObject);
        Set(end, "fukaButton", Button("Fuka", end.gameObject, "孵化", end, "PressFukaButton").gameObject);
        InputField name = Add<InputField>("NameInputField", end.gameObject);
        // On an object shown from the start, so the word list is loaded before the name field opens.
        canvasObj.AddComponent<SensitiveWords>().InputField = name;
        Set(end, "nameInputField", name);
        Set(end, "closeButton", Button("EndClose", end.gameObject, "决定", end, "CloseEndPanel"));
        canvas.tamagoEndPanel = end;

        TamagoSceneDebug debug = Add<TamagoSceneDebug>("Debug", canvasObj);
        Button("DataReset", debug.gameObject, "重置数据", debug, "PressDataReset");
        Set(debug, "openMapButtonText", Button("OpenMap", debug.gameObject, "开启地图", debug, "PressOpenMap").GetComponentInChildren<Text>());

        Add<Camera>("Main Camera");
        Hero hero = Add<Hero>("Hero");
        hero.touchPoint = Add<TouchPoint>("TouchPoint", hero.gameObject);
        hero.speed = 1;
        // Egg1 is 25 steps' walk away (10 steps a second), Egg2 115.
        Egg("Egg1", 1, 100, new Vector3(3, 0, 0));
        Egg("Egg2", 2, 300, new Vector3(-12, 0, 0));
    }

    static void Egg(string name, int number, int gold, Vector3 position)
    {
        TamagoObject egg = Add<TamagoObject>(name);
        egg.tamagoNumber = number;
        egg.gold = gold;
        egg.transform.position = position;
        egg.gameObject.AddComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("TamagoImage/" + number);
        egg.gameObject.AddComponent<BoxCollider2D>();
    }
}
