using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 持っているアイテムの一覧と使用
/// </summary>
public class ItemManager : MonoBehaviour
{
    private static ItemManager instance;

    public static ItemManager Instance
    {
        get
        {
            return instance;
        }
    }

    [SerializeField]
    private Button[] itemButtons;
    [SerializeField]
    private GameObject detail;
    [SerializeField]
    private Text descriptionText;

    //持っているアイテムの種類（同じアイテムはまとめて個数を出す）
    private List<ItemMaster> kinds = new List<ItemMaster>();
    private int selectNo;

    private void Awake()
    {
        instance = this;
    }

    public void DispUpdate()
    {
        List<ItemMaster> have = SavableSingleton<SaveData>.Instance.successData.HaveItemIDList;
        kinds = have.GroupBy(item => item.ItemID).Select(group => group.First()).ToList();
        IkuseiUIManager.ShowRows(itemButtons, kinds.Select(kind => kind.ItemName + " x" + have.Count(item => item.ItemID == kind.ItemID)));
        detail.SetActive(false);
    }

    public void ItemSelect(int no)
    {
        selectNo = no;
        descriptionText.text = kinds[no].Description;
        detail.SetActive(true);
    }

    //選んだアイテムを育成中の魔物に使う
    public void ItemUse()
    {
        ItemMaster item = kinds[selectNo];
        var data = SavableSingleton<SaveData>.Instance.successData;
        data.HaveItemIDList.Remove(data.HaveItemIDList.Find(have => have.ItemID == item.ItemID));
        string text = StatusManager.Instance.StatusUp(item.Value, item.Kind);
        SavableSingleton<SaveData>.Instance.Save();
        IkuseiUIManager.Instance.IkuseiUiUpdate();
        DispUpdate();
        WindowControl.Instance.ShowWindow(null, "使用了" + item.ItemName + "。", text);
    }
}
