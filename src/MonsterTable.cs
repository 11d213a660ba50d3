/*
 * Loads monster rows from one fixed resource path via inherited Load.
 */
using Model;

public class MonsterTable : MasterTableBase<MonsterMaster>
{
    private static readonly string FilePath = "Table/Success - monster_table";

    public void Load()
    {
        Load(FilePath);
    }
}
