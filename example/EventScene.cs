using UnityEngine;
using UnityEngine.UI;
using static Build;

public static partial class Scenes
{
    /// <summary>
    /// The area select: the six areas as world objects to touch (the camera that TapChecker looks
    /// through), the touched area's name, the Next button and the tournament panel.
    /// </summary>
    static void NewAreaSelect()
    {
        GameObject canvas = Common();
        Add<Camera>("Main Camera");
        AreaSlectManager manager = Add<AreaSlectManager>("AreaSlectManager");
        string[] areas = { "斗技场", "城邑", "港町", "池", "山", "森" };
        for (int i = 0; i < areas.Length; i++)
        {
            GameObject area = Obj(areas[i]);
            area.transform.position = new Vector3(i * 2 - 5, 2, 0);
            area.AddComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Area/" + areas[i]);
            area.AddComponent<BoxCollider2D>();
            manager.area.Add(area);
        }
        Set(manager, "text", Text("AreaName", canvas, "请选择外出的地点"));
        Button next = Button("Next", canvas, "出发", manager, "NextTap");
        next.interactable = false;
        Set(manager, "nextButton", next);
        Set(manager, "tournamentPanel", Obj("TournamentPanel", canvas, false));
    }

    /// <summary>The event scene: its manager plays the saved event's rows in the common windows.</summary>
    static void Event()
    {
        Common();
        Add<EventManager>("EventManager");
    }
}
