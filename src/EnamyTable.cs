using Model;

/// <summary>
/// Loads EnamyMaster rows from the resource path below.
/// </summary>
public class EnamyTable : MasterTableBase<EnamyMaster>
{
    private static readonly string FilePath = "Table/Success - enamy_table";

    public void Load()
    {
        Load(FilePath);
    }
}
