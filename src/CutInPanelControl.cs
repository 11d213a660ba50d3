using UnityEngine;
using TMPro;

/// <summary>
/// Plays a one-shot cut-in, runs the callback once the animation event fires, then destroys itself.
/// </summary>
public class CutInPanelControl : MonoBehaviour
{
    /// <summary>終了時のコールバック</summary>
    public delegate void EndCallback();

    private Animator animator;                              // Animatorコンポーネント

    [SerializeField]
    private TextMeshProUGUI text;

    private EndCallback endCallback;                        // 演出終了時に呼ぶコールバック

    private void Start()
    {
    }

    /// <summary>
    /// カットインの演出を再生
    /// </summary>
    public void CutInStart()
    {
        // カットインの演出を再生
        this.GetComponent<Animator>().SetTrigger("CutIN");
    }

    /// <summary>
    /// テキストの設定
    /// </summary>
    public void SetText(string t)
    {
        this.text.text = t;
    }

    /// <summary>
    /// 終了時のコールバック設定
    /// </summary>
    /// <param name="endCallback"></param>
    public void SetCallBack(EndCallback endCallback)
    {
        this.endCallback = endCallback;
    }

    /// <summary>
    /// AnimationEvent終了時に呼ばれる関数
    /// </summary>
    public void AnimationEnd()
    {
        if (this.endCallback != null)
        {
            this.endCallback();
        }

        Destroy(this.gameObject);
    }
}
