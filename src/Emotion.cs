using UnityEngine;

/// <summary>
/// 魔物の上に出る気持ちの表示
/// </summary>
public class Emotion
{
    //魔物の上にハートを1秒出す
    public void heart()
    {
        GameObject heart = Object.Instantiate(Resources.Load<GameObject>("Prefabs/Heart"), IkuseiUIManager.Instance.MonsterImage.transform);
        Object.Destroy(heart, 1f);
    }
}
