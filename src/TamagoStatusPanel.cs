/*
 * Opens the egg collection panel with the remaining walk steps and refreshes each egg button; its
 * shop button plays a rewarded video that grants 5 crystals and saves.
 */
using UnityEngine;
using UnityEngine.UI;

public class TamagoStatusPanel : MonoBehaviour
{

    [SerializeField]
    Text limitText;
    [SerializeField]
    Transform tamagoParent;
    public TamagoDescriptionPanel tamagoDescriptionPanel;

    public string[] tamagoNameList;

    public void Init()
    {
        SoundManager.Instance.PlaySystemSE((int)SE.Awake);
        Hero.s_hero.touchPoint.OpenSomeThingPanel();
        limitText.text = "可散步的歩数 " + (int)SavableSingleton<SaveData>.Instance.tamagoData.walkLimit + "歩";
        SavableSingleton<SaveData>.Instance.heroData.CalcHeroLevel();
        int tamagoNumber = 0;
        // Egg numbers follow child order under tamagoParent, so the children must be arranged to
        // match tamagoNameList and the TamagoImage sprites.
        foreach (Transform tamagoButton in tamagoParent)
        {
            tamagoButton.GetComponent<TamagoStatus>().StatusInit(tamagoNumber);
            tamagoNumber++;
        }
        gameObject.SetActive(true);
    }

    public void PressShopButton()
    {
        GameAdManager.Instance.ShowVideo(() =>
        {
            GWCoreUtils.ShowAlertDialog("提示", "获得了5颗魔光石");
            SavableSingleton<SaveData>.Instance.crystal += 5;
            SavableSingleton<SaveData>.Instance.Save();
        }, () =>
        {
            GWCoreUtils.ShowAlertDialog("提示", "暂无广告内容");
        });
    }
    public void CloseTamagoStatusPanel()
    {
		SoundManager.Instance.PlaySystemSE((int)SE.Cancel);
        gameObject.SetActive(false);
        // Clears the shared panel-open flag once this panel is hidden.
        TamagoCanvas.isSomeThingPanelOpen = false;
    }
}
