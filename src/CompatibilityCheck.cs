using Model;

/// <summary>
/// モンスターの持っている属性の相性をチェックするクラス
/// </summary>
public class CompatibilityCheck
{
    /// <summary>
    /// Water beats fire, fire beats grass and grass beats water; dark and light are each strong
    /// against the other and have no weak side. Any pair not listed stays 普通.
    /// </summary>
    public Compatibility Check(MonsterAttribution attackerAttribution,MonsterAttribution targetAttribution)
    {
        Compatibility result = Compatibility.普通;
        
        switch (attackerAttribution)
        {
            case MonsterAttribution.水:
                switch (targetAttribution)
                {
                    case MonsterAttribution.炎:
                        result = Compatibility.得意;
                        break;
                    case MonsterAttribution.草:
                        result = Compatibility.不得意;
                        break;
                }
                break;
            case MonsterAttribution.炎:
                switch (targetAttribution)
                {
                    case MonsterAttribution.草:
                        result = Compatibility.得意;
                        break;
                    case MonsterAttribution.水:
                        result = Compatibility.不得意;
                        break;
                }
                break;
            case MonsterAttribution.草:
                switch (targetAttribution)
                {
                    case MonsterAttribution.水:
                        result = Compatibility.得意;
                        break;
                    case MonsterAttribution.炎:
                        result = Compatibility.不得意;
                        break;
                }
                break;
            case MonsterAttribution.闇:
                switch (targetAttribution)
                {
                    case MonsterAttribution.光:
                        result = Compatibility.得意;
                        break;
                }
                break;
            case MonsterAttribution.光:
                switch (targetAttribution)
                {
                    case MonsterAttribution.闇:
                        result = Compatibility.得意;
                        break;
                }
                break;
        }

        return result;
    }
    /// <summary>
    /// Strong matchups scale damage by 1.2 and weak ones by 0.8, with the result truncated. For
    /// example, 10 becomes 12 or 8.
    /// </summary>
    public int AtackCorrection(MonsterAttribution attackerAttribution, MonsterAttribution targetAttribution,int damage)
    {
        //属性の相性のチェック
        switch (Check(attackerAttribution, targetAttribution))
        {
            case Compatibility.得意:
                damage = (int)(damage * 1.2f);
                break;
            case Compatibility.不得意:
                damage = (int)(damage * 0.8f);
                break;
        }

        //最小ダメージ補正
        damage = damage <= 0 ? 1 : damage;

        // Truncation can take small values to zero (1 * 0.8 = 0), so damage is always at least 1.
        return damage;
    }
}
