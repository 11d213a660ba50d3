using UnityEngine;

/// <summary>
/// フェードしてからシーンを読み込む
/// </summary>
public class SceneLoder
{
    private static SceneLoder instance = new SceneLoder();

    public static SceneLoder Instance
    {
        get
        {
            return instance;
        }
    }

    public void FadeLoad(string sceneName)
    {
        LoadCanvas loadCanvas = Object.FindObjectOfType<LoadCanvas>();
        GameObject fadeCanvas = GameObject.Find("FadeCanvas");
        if (fadeCanvas)
        {
            fadeCanvas.GetComponent<Fade>().FadeIn(1f, () => loadCanvas.SceneLoad(sceneName));
        }
        else
        {
            loadCanvas.SceneLoad(sceneName);
        }
    }
}
