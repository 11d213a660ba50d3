using UnityEngine;

/// <summary>
/// オブジェクトを揺らす
/// </summary>
public class ShakeObj : MonoBehaviour
{
    Vector3 basePosition;
    float shakeTime;
    float strength;

    public void Shake(float time, float strength)
    {
        if (shakeTime <= 0)
        {
            basePosition = transform.position;
        }
        shakeTime = time;
        this.strength = strength;
    }

    private void Update()
    {
        if (shakeTime <= 0)
        {
            return;
        }
        shakeTime -= Time.deltaTime;
        //時間が過ぎたら元の位置に戻す
        transform.position = shakeTime > 0 ? basePosition + new Vector3(Random.Range(-strength, strength), Random.Range(-strength, strength), 0) : basePosition;
    }
}
