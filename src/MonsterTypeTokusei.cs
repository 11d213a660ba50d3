using Model;

/// <summary>
/// モンスターのタイプによる技の威力の補正
/// </summary>
public class MonsterTypeTokusei
{
    static readonly float CORRECTION = 1.2f;

    /// <summary>
    /// 物理タイプは物理技、魔法タイプは魔法技の威力が上がる（それ以外は1.0）
    /// </summary>
    public float GetCorrection(MonsterData attacker, WazaData waza)
    {
        if ((attacker.Type == MonsterType.物理 && !waza.MagicFlug) || (attacker.Type == MonsterType.魔法 && waza.MagicFlug))
        {
            return CORRECTION;
        }
        return 1.0f;
    }
}
