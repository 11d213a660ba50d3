using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// ロード画面（シーンをまたいで残る）。次のシーンが始まったら隠れる
/// </summary>
public class LoadCanvas : MonoBehaviour
{
    [SerializeField]
    private GameObject loadingPanel;

    private string shownScene;

    public void SceneLoad(string sceneName)
    {
        ShowChild();
        SceneManager.LoadScene(sceneName);
    }

    public void ShowChild()
    {
        shownScene = SceneManager.GetActiveScene().name;
        loadingPanel.SetActive(true);
    }

    private void Update()
    {
        if (loadingPanel.activeSelf && SceneManager.GetActiveScene().name != shownScene)
        {
            loadingPanel.SetActive(false);
        }
    }
}
