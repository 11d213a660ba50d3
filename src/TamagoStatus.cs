/*
 * One egg button in the status list: shows the egg image and owned count, blacks out and disables
 * eggs not yet obtained, and opens the description panel for its egg number.
 */
using UnityEngine;
using UnityEngine.UI;

public class TamagoStatus : MonoBehaviour
{

    [SerializeField]
    Image tamagoImage;
    [SerializeField]
    Text gotAmountText;
    [SerializeField]
    Button myButton;

    int tamagoNumber;
    bool isGotTamagoImage;

    public void StatusInit(int num)
    {
        tamagoNumber = num;
        // The sprite is loaded on the first call only; later calls keep it even when given another
        // number.
        if (!isGotTamagoImage)
        {
            isGotTamagoImage = true;
            tamagoImage.sprite = Resources.Load<Sprite>("TamagoImage/" + num);
        }
        gotAmountText.text = "x " + SavableSingleton<SaveData>.Instance.tamagoData.tamagoGotList[num];

        if (SavableSingleton<SaveData>.Instance.tamagoData.tamagoGotList[num] == 0)
        {
            tamagoImage.color = Color.black;
            myButton.interactable = false;
        }
        else
        {
            tamagoImage.color = Color.white;
            myButton.interactable = true;
        }
    }

    public void PressButton()
    {
        TamagoCanvas.s_TamagoCanvas.tamagoStatusPanel.tamagoDescriptionPanel.Init(tamagoNumber);
    }
}
