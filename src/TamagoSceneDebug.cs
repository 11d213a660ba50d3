/*
 * Debug controls for the egg scene: one button resets saved data, another adds 1000 hero
 * experience and shows the recalculated level on its label.
 */
using UnityEngine;
using UnityEngine.UI;

public class TamagoSceneDebug : MonoBehaviour
{

    [SerializeField]
    Text openMapButtonText;
    void Start()
    {
        openMapButtonText.text = "开启地图 现在" + SavableSingleton<SaveData>.Instance.heroData.CalcHeroLevel();
    }

    void Update()
    {

    }

    public void PressDataReset()
    {
        SavableSingleton<SaveData>.Instance.Reset();
    }

    public void PressOpenMap()
    {
        SavableSingleton<SaveData>.Instance.heroData.exp += 1000;
        openMapButtonText.text = "开启地图 现在" + SavableSingleton<SaveData>.Instance.heroData.CalcHeroLevel();

    }
}
