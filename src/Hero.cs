using UnityEngine;

/// <summary>
/// 散歩する主人公
/// </summary>
public class Hero : MonoBehaviour
{
    public static Hero s_hero;
    public TouchPoint touchPoint;

    void Awake()
    {
        s_hero = this;
    }
}
