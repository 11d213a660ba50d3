using Model;

/// <summary>
/// バトルでの特性の処理
/// </summary>
public class MonsterSkillManager
{
    /// <summary>
    /// パッシブの特性でKindのステータスをValue倍にする（バトル開始時）
    /// </summary>
    public void PlayPassiveSkill(MonsterData monster)
    {
        foreach (SkillMaster skill in monster.PassivSkillList)
        {
            switch (skill.Kind)
            {
                case StatusKind.HP:
                    monster.Hp = (int)(monster.Hp * skill.Value);
                    break;
                case StatusKind.ATK:
                    monster.Atk = (int)(monster.Atk * skill.Value);
                    break;
                case StatusKind.DEF:
                    monster.Def = (int)(monster.Def * skill.Value);
                    break;
                case StatusKind.SPEED:
                    monster.Speed = (int)(monster.Speed * skill.Value);
                    break;
                case StatusKind.WIS:
                    monster.Wis = (int)(monster.Wis * skill.Value);
                    break;
                case StatusKind.ACC:
                    monster.Acc = (int)(monster.Acc * skill.Value);
                    break;
                case StatusKind.EVA:
                    monster.Eva = (int)(monster.Eva * skill.Value);
                    break;
            }
        }
    }
}
