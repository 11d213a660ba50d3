using Model;

/// <summary>
/// Loads MonsterCorMaster rows from the resource path below.
/// </summary>
public class MonsterCorTable : MasterTableBase<MonsterCorMaster>
{
    private static readonly string FilePath = "Table/Success - monster_cor_table";

    public void Load()
    {
        Load(FilePath);
    }
}
