using Model;

/// <summary>
/// Loads ItemMaster rows from the resource path below.
/// </summary>
public class ItemDataTable : MasterTableBase<ItemMaster>
{
    private static readonly string FilePath = "Table/Success - item_table";

    public void Load()
    {
        Load(FilePath);
    }
}
