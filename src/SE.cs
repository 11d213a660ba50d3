/// <summary>
/// たまごシーンの効果音の番号（SystemSEとLongSEの両方で使う）
/// </summary>
public enum SE
{
    Awake,
    Cancel,
    Reward,
    Action_Dig,
    Open
}

public static class Constant
{
    public enum SceneName
    {
        Ikusei
    }
}
