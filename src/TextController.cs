using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// メッセージウィンドウ。タップで次のページ、最後のページの後にコールバックを呼んで閉じる
/// </summary>
public class TextController : MonoBehaviour
{
    /// <summary>終了時のコールバック</summary>
    public delegate void EndCallback();

    [SerializeField]
    private Text messageText;
    [SerializeField]
    private Text nameText;
    [SerializeField]
    private Image characterImage;
    [SerializeField]
    private GameObject yesButton;
    [SerializeField]
    private GameObject noButton;

    private string[] pages;
    private int pageIndex;
    private EndCallback endCallback;
    private EndCallback yesCallback;
    private EndCallback noCallback;
    private bool isQuestion;

    public void SetText(EndCallback endCallback, string[] pages)
    {
        this.endCallback = endCallback;
        this.pages = pages;
        pageIndex = 0;
        ShowPage();
    }

    public void SetCharacter(string characterName, string imagePath)
    {
        nameText.text = characterName;
        characterImage.sprite = Resources.Load<Sprite>(imagePath);
        characterImage.gameObject.SetActive(true);
    }

    /// <summary>
    /// はい・いいえの質問にする（ボタンは最後のページで出る）
    /// </summary>
    public void SetButton(EndCallback yes, EndCallback no)
    {
        yesCallback = yes;
        noCallback = no;
        isQuestion = true;
        ShowPage();
    }

    //ウィンドウをタップした時
    public void NextPage()
    {
        if (pageIndex < pages.Length - 1)
        {
            pageIndex++;
            ShowPage();
        }
        else if (!isQuestion)
        {
            Close(endCallback);
        }
    }

    public void YesTap()
    {
        Close(yesCallback);
    }

    public void NoTap()
    {
        Close(noCallback);
    }

    private void ShowPage()
    {
        messageText.text = pages[pageIndex];
        bool last = pageIndex == pages.Length - 1;
        yesButton.SetActive(isQuestion && last);
        noButton.SetActive(isQuestion && last);
    }

    private void Close(EndCallback callback)
    {
        Destroy(gameObject);
        if (callback != null)
        {
            callback();
        }
    }
}
