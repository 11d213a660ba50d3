using Model;

/// <summary>
/// アイテムのマスター。Shopが"付费"のものは魔光石で買い、育成をやり直しても残る
/// </summary>
public class ItemMaster : MasterBase
{
    public int ItemID { get; set; }

    public string ItemName { get; set; }

    public int Price { get; set; }

    public string Shop { get; set; }

    //使った時に上がるステータスとその値
    public StatusKind Kind { get; set; }

    public int Value { get; set; }

    public string Description { get; set; }
}
