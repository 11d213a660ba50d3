using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 対戦・大会のロビーのパネル
/// </summary>
public class TaisenPanelView : MonoBehaviour
{
    public Text TitleText;
    public Text PlayerStatusText;
    public GameObject TicketBG;
    public GameObject TicketImage;
    public Text HaveTicketAmount;
    public MonsterStatusSet[] MonsterStatusSets;
    public Button CloseButton;
    public Button TaisenButton;

    //券の購入
    public GameObject BuyPanel;
    public Text HaveCrystalText;
    public Button BuyButton;
}
