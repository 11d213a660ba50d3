using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 育成済みモンスターの一覧と状態のパネル
/// </summary>
public class MonsterBoxView : MonoBehaviour
{
    //一覧
    public GameObject MonstersPanelBG;
    public Button[] MonsterButtons;
    public Button MonstersPanelCloseButton;
    public Text AddMonsterBoxButtonText;
    public GameObject DebugButton;

    //1体の状態
    public GameObject MonsterPanelBG;
    public Text MonsterStatusText;

    //処分・箱の拡張
    public GameObject DeletePanel;
    public GameObject BuyBoxPanel;
    public Text HaveCrystal;
    public Button ExtentionButton;
}
