using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 育成中の魔物の技の一覧。選んだ技を忘れさせる
/// </summary>
public class WazaListManager : MonoBehaviour
{
    private static WazaListManager instance;

    public static WazaListManager Instance
    {
        get
        {
            return instance;
        }
    }

    [SerializeField]
    private GameObject panel;
    [SerializeField]
    private Button[] wazaButtons;
    [SerializeField]
    private GameObject detail;
    [SerializeField]
    private Text descriptionText;

    private int selectNo;

    private List<WazaData> WazaList
    {
        get
        {
            return SavableSingleton<SaveData>.Instance.successData.MonsterData.WazaList;
        }
    }

    private void Awake()
    {
        instance = this;
    }

    public void WazaListDisp()
    {
        IkuseiUIManager.ShowRows(wazaButtons, WazaList.Select(waza => waza.WazaName));
        detail.SetActive(false);
        panel.SetActive(true);
    }

    public void WazaSelect(int no)
    {
        selectNo = no;
        WazaData waza = WazaList[no];
        descriptionText.text = waza.WazaName + (waza.MagicFlug ? " 魔法" : " 物理") + "\n威力" + waza.Power + " 命中率" + waza.Acc;
        detail.SetActive(true);
    }

    public void WazaDestroy()
    {
        WazaData waza = WazaList[selectNo];
        WazaList.RemoveAt(selectNo);
        SavableSingleton<SaveData>.Instance.Save();
        WazaListDisp();
        WindowControl.Instance.ShowWindow(null, SavableSingleton<SaveData>.Instance.successData.MonsterData.Name + "忘记了" + waza.WazaName + "。");
    }

    public void WazaListClose()
    {
        panel.SetActive(false);
    }
}
