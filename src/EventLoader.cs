using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// 連続で違うシーンに飛ぶ際のデータを保持する
/// </summary>
public class EventLoader : MonoBehaviour
{
    private static EventLoader instance = new EventLoader();

    public EventLoader()
    {
    }

    public static EventLoader Instance
    {
        get
        {
            return instance;
        }
    }

    /// <summary>
    /// The ID must be saved before the Event scene loads, because that scene reads it from the save
    /// data.
    /// </summary>
    public void EventLoad(int EventID)
    {
        SavableSingleton<SaveData>.Instance.successData.EventID = EventID;
        var lc = FindObjectOfType<LoadCanvas>();
        lc.SceneLoad("Event");
    }
}
