using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// ショップ。普通の店はお金、付费の店は魔光石で買う
/// </summary>
public class ShopManager : MonoBehaviour
{
    private static ShopManager instance;

    public static ShopManager Instance
    {
        get
        {
            return instance;
        }
    }

    private const string KakinShop = "付费";

    [SerializeField]
    private Text moneyText;
    [SerializeField]
    private Text shopNameText;
    [SerializeField]
    private Button[] itemButtons;
    [SerializeField]
    private GameObject detail;
    [SerializeField]
    private Text descriptionText;
    [SerializeField]
    private Text countText;

    private bool isKakinShop;
    private List<ItemMaster> items = new List<ItemMaster>();
    private int selectNo = -1;
    private int count = 1;

    private void Awake()
    {
        instance = this;
    }

    //所持金、商品、選んだ商品の表示を更新する
    public void ShopDispResset()
    {
        var save = SavableSingleton<SaveData>.Instance;
        moneyText.text = "持有 " + save.successData.Money + "G  魔光石 x" + save.crystal;
        shopNameText.text = isKakinShop ? "付费商店" : "普通商店";
        items = CSVLoader.Instance.GetItemMaster().FindAll(item => (item.Shop == KakinShop) == isKakinShop);
        IkuseiUIManager.ShowRows(itemButtons, items.Select(item => item.ItemName + " " + item.Price + (isKakinShop ? "魔光石" : "G")));
        detail.SetActive(selectNo >= 0);
        if (selectNo >= 0)
        {
            descriptionText.text = items[selectNo].Description;
            countText.text = "x" + count + "  合计" + items[selectNo].Price * count;
        }
    }

    //閉じた時に最初の状態に戻す
    public void ShopInit()
    {
        isKakinShop = false;
        selectNo = -1;
        count = 1;
    }

    public void ItemSelect(int no)
    {
        selectNo = no;
        count = 1;
        ShopDispResset();
    }

    public void ItemCountUP(int i)
    {
        count = Mathf.Max(1, count + i);
        ShopDispResset();
    }

    public void Buy()
    {
        var save = SavableSingleton<SaveData>.Instance;
        ItemMaster item = items[selectNo];
        int price = item.Price * count;
        if (isKakinShop ? save.crystal < price : save.successData.Money < price)
        {
            WindowControl.Instance.ShowWindow(null, isKakinShop ? "魔光石不够。" : "钱不够。");
            return;
        }
        if (isKakinShop)
        {
            save.crystal -= price;
        }
        else
        {
            save.successData.Money -= price;
        }
        for (int i = 0; i < count; i++)
        {
            save.successData.HaveItemIDList.Add(item);
        }
        save.Save();
        IkuseiUIManager.Instance.MoneyText.text = save.successData.Money + "G";
        WindowControl.Instance.ShowWindow(null, "购买了" + count + "个" + item.ItemName + "。");
        ShopDispResset();
    }

    //普通の店と付费の店を切り替える
    public void ForcusSwitchng()
    {
        isKakinShop = !isKakinShop;
        selectNo = -1;
        count = 1;
        ShopDispResset();
    }
}
