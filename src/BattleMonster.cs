using UnityEngine;

/// <summary>
/// バトルに出ているモンスターの画像
/// </summary>
public class BattleMonster : MonoBehaviour
{
    public SpriteRenderer sp;
}
