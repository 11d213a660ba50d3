using UnityEngine;

/// <summary>
/// ワールド上のオブジェクトのタップを調べる
/// </summary>
public class TapChecker
{
    //このフレームでタップされたオブジェクトの名前（なければ空文字）
    public string TapCheck()
    {
        if (Input.GetMouseButtonDown(0))
        {
            Collider2D collider = Physics2D.OverlapPoint(Camera.main.ScreenToWorldPoint(Input.mousePosition));
            if (collider)
            {
                return collider.gameObject.name;
            }
        }
        return string.Empty;
    }
}
