using UnityEngine;

/// <summary>
/// マップを押している間、主人公が歩く
/// </summary>
public class TouchPoint : MonoBehaviour
{
    //押していて、パネルが何も開いていない時だけ歩く
    public static bool isHeroWalking
    {
        get
        {
            return Input.GetMouseButton(0) && !TamagoCanvas.isSomeThingPanelOpen;
        }
    }

    //パネルを開いたので歩くのを止める
    public void OpenSomeThingPanel()
    {
        TamagoCanvas.isSomeThingPanelOpen = true;
    }
}
