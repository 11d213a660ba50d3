namespace Model
{
    /// <summary>
    /// マスターテーブルの1行の基底クラス
    /// </summary>
    public class MasterBase
    {
    }
}
