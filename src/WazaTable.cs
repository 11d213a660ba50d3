using Model;

/// <summary>
/// Loads WazaMaster rows from the resource path below.
/// </summary>
public class WazaTable : MasterTableBase<WazaMaster>
{
    private static readonly string FilePath = "Table/Success - waza_table";

    public void Load()
    {
        Load(FilePath);
    }
}
