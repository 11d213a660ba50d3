using UnityEngine;
using UnityEngine.UI;

public class DamagePer : MonoBehaviour
{
    public bool isDamaged;          //ダメージを受けたとき

    float timeCnt;

    [SerializeField]
    private Slider slider;          //体力バー

    /// <summary>
    /// Blinks the sprite for 0.5 s after a hit. The bar is hidden only once the blink ends and HP
    /// has reached 0.
    /// </summary>
    private void Update()
    {

        //ダメージを受けた時は描写をちかちかさせる
        if (isDamaged)
        {
            // abs(sin(t*10)) makes alpha swing between 0 and 1 about three times a second.
            float alpha = Mathf.Abs(Mathf.Sin(Time.time * 10));
            this.gameObject.GetComponent<BattleMonster>().sp.color = new Color(1, 1, 1, alpha);
            timeCnt += Time.deltaTime;

            if (timeCnt > 0.5f)
            {
                timeCnt = 0;
                isDamaged = false;
                this.gameObject.GetComponent<BattleMonster>().sp.color = new Color(1, 1, 1, 255);

                if (slider.value <= 0)
                {
                    slider.gameObject.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// スライダーのMax値をセットする
    /// </summary>
    public void SetMaxValue(int value)
    {
        slider.maxValue = value;
        slider.value = value;
    }

    /// <summary>
    /// ダメージ計算
    /// </summary>
    public void Damage(int damage)
    {
        isDamaged = true;
        slider.value -= damage;

        if (slider.value < 0)
        {
            slider.value = 0;
        }
    }
}
