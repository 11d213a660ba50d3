using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 画面のフェード。FadeInで黒くなり、FadeOutで黒から戻る。終わったらコールバックを呼ぶ
/// </summary>
public class Fade : MonoBehaviour
{
    [SerializeField]
    private Image image;

    private float time;
    private float fadeTime;
    private bool isFading;
    private bool toBlack;
    private Action callback;

    public void FadeIn(float fadeTime, Action callback = null)
    {
        StartFade(fadeTime, true, callback);
    }

    public void FadeOut(float fadeTime, Action callback = null)
    {
        StartFade(fadeTime, false, callback);
    }

    private void StartFade(float fadeTime, bool toBlack, Action callback)
    {
        this.fadeTime = fadeTime;
        this.toBlack = toBlack;
        this.callback = callback;
        time = 0;
        isFading = true;
        SetAlpha(0);
    }

    private void Update()
    {
        if (!isFading)
        {
            return;
        }
        time += Time.deltaTime;
        SetAlpha(Mathf.Min(time / fadeTime, 1f));
        if (time >= fadeTime)
        {
            isFading = false;
            callback?.Invoke();
        }
    }

    private void SetAlpha(float rate)
    {
        image.color = new Color(0, 0, 0, toBlack ? rate : 1 - rate);
    }
}
