using Model;

/// <summary>
/// Loads EventMaster rows from the resource path below.
/// </summary>
public class EventTable : MasterTableBase<EventMaster>
{
    private static readonly string FilePath = "Table/Success - event_table";

    public void Load()
    {
        Load(FilePath);
    }
}
