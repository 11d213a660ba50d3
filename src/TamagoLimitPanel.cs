/*
 * Shows and spends the remaining walk steps each frame while the hero walks; at zero it offers
 * more steps through a dialog and the select panel, or, if declined, ends with an egg and the end
 * panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class TamagoLimitPanel : MonoBehaviour
{

    public Text limitText;
    bool isEnd;
    void Update()
    {
        CalkLimit();
    }

    public void Init()
    {
        limitText.text = "剩余歩数" + (int)SavableSingleton<SaveData>.Instance.tamagoData.walkLimit;
        gameObject.SetActive(true);
    }

    public void CalkLimit()
    {
        // isEnd latches so the end sequence starts once; LimitReset clears it after steps are
        // bought.
        if (SavableSingleton<SaveData>.Instance.tamagoData.walkLimit <= 0 && !isEnd)
        {
            isEnd = true;
            limitText.text = "结束！";
            Hero.s_hero.touchPoint.OpenSomeThingPanel();
            Invoke("LimitSelect", 1);
        }
        else if (TouchPoint.isHeroWalking)
        {
            // Steps fall by 10 per second of walking, so the default 100 lasts about 10 seconds;
            // the int cast truncates, so 0.6 already shows as 0 before the end triggers.
            SavableSingleton<SaveData>.Instance.tamagoData.walkLimit -= Time.deltaTime * 10;
            limitText.text = "剩余歩数" + (int)SavableSingleton<SaveData>.Instance.tamagoData.walkLimit;
        }
    }

    public void LimitReset()
    {
        isEnd = false;
        limitText.text = "剩余歩数" + (int)SavableSingleton<SaveData>.Instance.tamagoData.walkLimit;
    }

    void LimitSelect()
    {
        WindowControl.Instance.ShowWindowAndCharacter(OpenAddLimitPanel, "米娜", "Assistant/01", new string[] { "哎呀，您的散步步数没有了！\n和蛋协会交涉，\n就可以继续散步了哦？" });
    }

    void OpenAddLimitPanel()
    {
        TamagoCanvas.s_TamagoCanvas.tamagoLimitSelectPanel.PanelInit();
    }

    public void LimitEnd()
    {
        TamagoObject.GetTamago(0);
        WindowControl.Instance.ShowWindowAndCharacter(OpenEndPanel, "助手", "Assistant/01", new string[] { "哎呀呀，真拿您没办法。这次是例外，给您我捡到的蛋吧。这次您将它孵出来养大吧！" });
    }

    void OpenEndPanel()
    {
        TamagoCanvas.s_TamagoCanvas.tamagoEndPanel.Init();
        CloseLimitPanel();
    }

    void CloseLimitPanel()
    {
        gameObject.SetActive(false);
    }
}
