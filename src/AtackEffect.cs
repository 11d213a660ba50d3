using UnityEngine;

/// <summary>
/// 攻撃のエフェクト。名前のアニメーションを再生したら消える
/// </summary>
public class AtackEffect : MonoBehaviour
{
    public void SetAnim(string animName)
    {
        GetComponent<Animator>().Play(animName);
        Destroy(gameObject, 0.5f);
    }
}
