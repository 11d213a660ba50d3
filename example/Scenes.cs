using UnityEngine;
using UnityEngine.UI;
using static Build;

/// <summary>
/// What the engine's scene and prefab files would hold: each scene builder makes the objects that
/// the scripts use or look up, wired as the scene file wires them.
/// </summary>
public static partial class Scenes
{
    public static void Register()
    {
        Host.RegisterPrefab("Prefabs/Window", Window);
        Host.RegisterPrefab("Prefabs/TournamentButton", TournamentButton);
        Host.RegisterPrefab("Prefabs/Heart", () => Image("Heart", null, "Emotion/heart").gameObject);
        Host.RegisterScene("Title", Title);
        Host.RegisterScene("Ikusei", Ikusei);
        Host.RegisterPrefab("Prefabs/Monster", Monster);
        Host.RegisterPrefab("Prefabs/Effects/AtackEffect", AtackEffect);
        Host.RegisterPrefab("Prefabs/DamageText", DamageText);
        Host.RegisterPrefab("Prefabs/CutInPanel", CutInPanel);
        Host.RegisterScene("Battle", Battle);
        Host.RegisterScene("Tamago", Tamago);
        Host.RegisterScene("NewAreaSelect", NewAreaSelect);
        Host.RegisterScene("Event", Event);
    }

    /// <summary>
    /// The objects every scene has: the kept loading canvas and sound manager (a copy that comes
    /// with a later scene destroys itself), the scene's Canvas and its FadeCanvas.
    /// </summary>
    public static GameObject Common()
    {
        LoadCanvas loadCanvas = Add<LoadCanvas>("LoadCanvas");
        loadCanvas.gameObject.AddComponent<DontDestroy>();
        GameObject loading = Text("Loading", loadCanvas.gameObject, "加载中……").gameObject;
        loading.SetActive(false);
        Set(loadCanvas, "loadingPanel", loading);

        SoundManager sound = Add<SoundManager>("SoundManager");
        sound.gameObject.tag = "SoundManager";
        sound.BGM = Clips("Sound/BGM", 6);
        sound.SystemSE = Clips("Sound/SystemSE", 12);
        sound.BattleSE = Clips("Sound/BattleSE", 15);
        sound.LongSE = Clips("Sound/LongSE", 5);

        Fade fade = Add<Fade>("FadeCanvas");
        Image fadePanel = Add<Image>("FadePanel", fade.gameObject);
        fadePanel.color = new Color(0, 0, 0, 0);
        Set(fade, "image", fadePanel);
        return Obj("Canvas");
    }

    /// <summary>The message window: tap it for the next page; Yes and No show for a question.</summary>
    static GameObject Window()
    {
        Button window = Add<Button>("Window");
        TextController controller = window.gameObject.AddComponent<TextController>();
        window.onClick.AddPersistentListener(controller, "NextPage");
        Set(controller, "nameText", Text("Name", window.gameObject));
        Image character = Image("Character", window.gameObject);
        character.gameObject.SetActive(false);
        Set(controller, "characterImage", character);
        Set(controller, "messageText", Text("Message", window.gameObject));
        Set(controller, "yesButton", Button("Yes", window.gameObject, "是", controller, "YesTap").gameObject);
        Set(controller, "noButton", Button("No", window.gameObject, "否", controller, "NoTap").gameObject);
        return window.gameObject;
    }

    static void Title()
    {
        GameObject canvas = Common();
        TestManager test = Add<TestManager>("TestManager", canvas);
        Button("NewData", canvas, "新建对战数据", test, "PressNewButton");
        Button("PushData", canvas, "上传对战数据", test, "PressPushButton");
    }
}
