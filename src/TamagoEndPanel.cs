/*
 * Runs the hatching sequence at the end of an egg walk. Init shows the obtained egg and hides the
 * monster, name field and close button; the hatch button starts an animation, and after 1.2
 * seconds Fuka1 reveals the monster with its table name as an editable default. Closing stores the
 * chosen name, adds the gold earned, saves, and loads the Ikusei scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class TamagoEndPanel : MonoBehaviour
{

    [SerializeField] Text tamagoNameText;
    [SerializeField] Text gotGoldText;
    [SerializeField] Image tamagoImage;
    [SerializeField] Image monsterImage;
    [SerializeField] GameObject fukaAnimObject;
    [SerializeField] GameObject fukaAfterObject;
    [SerializeField] GameObject fukaButton;
    [SerializeField] InputField nameInputField;
    [SerializeField] Button closeButton;

    /// <summary>
    /// Polled every frame so the close button stays disabled while the name field is empty, which
    /// keeps an empty name from being stored.
    /// </summary>
    void Update()
    {
        if (nameInputField.text == string.Empty)
        {
            closeButton.interactable = false;
        }
        else
        {
            closeButton.interactable = true;
        }
    }
    public void Init()
    {
        SoundManager.Instance.PlaySystemSE((int)SE.Awake);
       tamagoImage.sprite = Resources.Load<Sprite>("TamagoImage/" + SavableSingleton<SaveData>.Instance.tamagoData.nowGotTamago);
        tamagoNameText.text = TamagoCanvas.s_TamagoCanvas.tamagoStatusPanel.tamagoNameList[SavableSingleton<SaveData>.Instance.tamagoData.nowGotTamago];
        gotGoldText.text = "获得金币 + " + SavableSingleton<SaveData>.Instance.tamagoData.gotGold + " G";
        fukaAnimObject.SetActive(false);
        fukaAfterObject.SetActive(false);
        monsterImage.sprite = Resources.Load<Sprite>(TamagoCanvas.s_TamagoCanvas.monsterTable.All[SavableSingleton<SaveData>.Instance.tamagoData.nowGotMonster].Pass);
        monsterImage.gameObject.SetActive(false);
        closeButton.gameObject.SetActive(false);
        nameInputField.gameObject.SetActive(false);
        // Called before the panel is shown; CloseEndPanel later resets
        // TamagoCanvas.isSomeThingPanelOpen.
        Hero.s_hero.touchPoint.OpenSomeThingPanel();
        gameObject.SetActive(true);
    }

    public void PressFukaButton()
    {
        SoundManager.Instance.PlayLongSE((int)SE.Action_Dig);
        fukaAnimObject.SetActive(true);
        fukaButton.SetActive(false);
        // Invoke calls the method by its name string, so renaming Fuka1 stops the reveal without a
        // compile error.
        Invoke("Fuka1", 1.2f);
    }

    void Fuka1()
    {
        SoundManager.Instance.PlayLongSE((int)SE.Open);
        tamagoImage.gameObject.SetActive(false);
        monsterImage.gameObject.SetActive(true);
        fukaAfterObject.SetActive(true);
        fukaAnimObject.SetActive(false);
        nameInputField.text = TamagoCanvas.s_TamagoCanvas.monsterTable.All[SavableSingleton<SaveData>.Instance.tamagoData.nowGotMonster].MonsterName;
        nameInputField.gameObject.SetActive(true);
        closeButton.gameObject.SetActive(true);
    }



    public void CloseEndPanel()
    {
		SoundManager.Instance.PlaySystemSE((int)SE.Awake);
        SavableSingleton<SaveData>.Instance.successData.MonsterData.Name = nameInputField.text;
        SavableSingleton<SaveData>.Instance.successData.Money += SavableSingleton<SaveData>.Instance.tamagoData.gotGold;
        // Saving comes before the persistent objects are destroyed and the next scene is
        // requested, so the name and gold are kept.
        SavableSingleton<SaveData>.Instance.Save();
        TamagoCanvas.isSomeThingPanelOpen = false;
        gameObject.SetActive(false);
        TamagoCanvas.s_TamagoCanvas.DestroyOfDontDestroyObjects();
        LoadCanvas loadCanvas = FindObjectOfType<LoadCanvas>();
        loadCanvas.SceneLoad(Constant.SceneName.Ikusei.ToString());

    }
}
