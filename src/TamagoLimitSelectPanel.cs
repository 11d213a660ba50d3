/*
 * Offers extra walk steps for crystals when steps run out. Buttons pass an index into two parallel
 * arrays, the crystal cost and the steps added; a rewarded video can add 5 crystals, and closing
 * without buying hands over to the limit panel's end sequence.
 */
using UnityEngine;
using UnityEngine.UI;
public class TamagoLimitSelectPanel : MonoBehaviour
{
    [SerializeField]
    Text crystalAmountText;
    [SerializeField]
    int[] addAmountList;
    [SerializeField]
    int[] needCrystalList;

    public void PanelInit()
    {
        SoundManager.Instance.PlaySystemSE((int)SE.Awake);
        crystalAmountText.text = "x " + SavableSingleton<SaveData>.Instance.crystal;
        gameObject.SetActive(true);
    }

    public void AddLimit(int num)
    {
        // Example: if the cost at this index is 3 and 5 crystals are held, crystals drop to 2 and
        // the step limit grows by the matching entry of addAmountList.
        if (SavableSingleton<SaveData>.Instance.crystal < needCrystalList[num])
        {
            WindowControl.Instance.ShowWindowAndCharacter(null, "米娜", "Assistant/01", new string[] { "唔……您的魔光石不够呢……" });
        }
        else
        {
            SoundManager.Instance.PlaySystemSE((int)SE.Reward);
            SavableSingleton<SaveData>.Instance.crystal -= needCrystalList[num];
            SavableSingleton<SaveData>.Instance.tamagoData.walkLimit += addAmountList[num];
            SavableSingleton<SaveData>.Instance.Save();
            gameObject.SetActive(false);
            // Clears the limit panel's end latch so running out again restarts the sequence.
            TamagoCanvas.s_TamagoCanvas.tamagoLimitPanel.LimitReset();
            WindowControl.Instance.ShowWindowAndCharacter(CallBack, "米娜", "Assistant/01", new string[] { "好厉害！请继续散步，找到更厉害的蛋！" });
        }
    }

    void CallBack()
    {
        // Clearing the flag waits until the confirmation dialog calls back.
        TamagoCanvas.isSomeThingPanelOpen = false;
    }

    public void OpenKakinShop()
    {
        GameAdManager.Instance.ShowVideo(() =>
         {
             GWCoreUtils.ShowAlertDialog("提示", "获得了5颗魔光石");
             SavableSingleton<SaveData>.Instance.crystal += 5;
             SavableSingleton<SaveData>.Instance.Save();
             KakinShopCallBack();

         }, () =>
         {
             GWCoreUtils.ShowAlertDialog("提示", "暂无广告内容");
         });
    }

    void KakinShopCallBack()
    {
        crystalAmountText.text = "x " + SavableSingleton<SaveData>.Instance.crystal;
    }

    public void SelfClose()
    {
		SoundManager.Instance.PlaySystemSE((int)SE.Cancel);
        TamagoCanvas.s_TamagoCanvas.tamagoLimitPanel.LimitEnd();
        gameObject.SetActive(false);
    }
}
