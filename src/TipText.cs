using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// ダメージの数字。少し表示したら消える
/// </summary>
public class TipText : MonoBehaviour
{
    [SerializeField]
    private Text text;

    public void SetText(string t)
    {
        text.text = t;
        Destroy(gameObject, 1.0f);
    }
}
