using Model;

/// <summary>
/// Loads SkillMaster rows from the resource path below.
/// </summary>
public class SkillTable : MasterTableBase<SkillMaster>
{
    private static readonly string FilePath = "Table/Success - skill_table";

    public void Load()
    {
        Load(FilePath);
    }
}
