using Model;

/// <summary>
/// 特性のマスター。パッシブはバトル開始時にKindのステータスをValue倍にする
/// </summary>
public class SkillMaster : MasterBase
{
    public int SkillID { get; set; }

    public string SkillName { get; set; }

    public bool IsActive { get; set; }

    public StatusKind Kind { get; set; }

    public float Value { get; set; }

    public string Description { get; set; }
}
