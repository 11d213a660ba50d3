using UnityEngine;

/// <summary>
/// 散歩する主人公
/// </summary>
public class Hero : MonoBehaviour
{
    public static Hero s_hero;
    public TouchPoint touchPoint;
    //1秒に歩く距離
    public float speed;

    void Awake()
    {
        s_hero = this;
    }

    //押している間、押している場所へ向かって歩く
    void Update()
    {
        if (TouchPoint.isHeroWalking)
        {
            transform.position = Vector3.MoveTowards(transform.position, Camera.main.ScreenToWorldPoint(Input.mousePosition), speed * Time.deltaTime);
        }
    }
}
