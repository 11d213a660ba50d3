using UnityEngine;

/// <summary>
/// メッセージウィンドウをシーンのCanvasに出す
/// </summary>
public class WindowControl
{
    private static WindowControl instance = new WindowControl();

    private GameObject window;

    public static WindowControl Instance
    {
        get
        {
            return instance;
        }
    }

    public void ShowWindow(TextController.EndCallback endCallback, params string[] texts)
    {
        window = Object.Instantiate(Resources.Load<GameObject>("Prefabs/Window"), GameObject.Find("Canvas").transform);
        window.GetComponent<TextController>().SetText(endCallback, texts);
    }

    public void ShowWindowAndCharacter(TextController.EndCallback endCallback, string characterName, string imagePath, params string[] texts)
    {
        ShowWindow(endCallback, texts);
        window.GetComponent<TextController>().SetCharacter(characterName, imagePath);
    }

    //最後に出したウィンドウをはい・いいえの質問にする
    public void SetButton(TextController.EndCallback yes, TextController.EndCallback no)
    {
        window.GetComponent<TextController>().SetButton(yes, no);
    }

    public GameObject GetWindow()
    {
        return window;
    }
}
