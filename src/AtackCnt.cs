using Model;
using UnityEngine;
using UnityEngine.UI;

public class AtackCnt : MonoBehaviour
{
    float SetValue;

    [SerializeField]
    private Slider slider;

    private MonsterData monsterData;

    public MonsterData MonsterData
    {
        get
        {
            return monsterData;
        }

        set
        {
            monsterData = value;
        }
    }

    public Slider Slider
    {
        get
        {
            return slider;
        }

        set
        {
            slider = value;
        }
    }

    private void Start()
    {
    }

    /// <summary>
    /// Mirrors the monster's charge into the slider each frame. Nothing is shown until MonsterData
    /// is assigned.
    /// </summary>
    private void Update()
    {
        if (monsterData != null)
        {
            slider.value = monsterData.AtackCnt;
        }
    }
}
