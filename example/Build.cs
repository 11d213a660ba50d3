using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Makes scene objects as a scene file would hold them: named objects, UI components, buttons wired
/// to the scripts' public handlers, serialized fields.
/// </summary>
public static class Build
{
    public static GameObject Obj(string name, GameObject parent = null, bool active = true)
    {
        GameObject go = new GameObject(name);
        if (parent != null)
        {
            go.transform.SetParent(parent.transform);
        }
        go.SetActive(active);
        return go;
    }

    public static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component
    {
        return Obj(name, parent, active).AddComponent<T>();
    }

    public static Text Text(string name, GameObject parent, string text = "")
    {
        Text t = Add<Text>(name, parent);
        t.text = text;
        return t;
    }

    public static Image Image(string name, GameObject parent, string sprite = null)
    {
        Image image = Add<Image>(name, parent);
        image.sprite = sprite == null ? null : Resources.Load<Sprite>(sprite);
        return image;
    }

    /// <summary>A button with its label, calling target.method(args) when tapped.</summary>
    public static Button Button(string name, GameObject parent, string label, Object target = null, string method = null, params object[] args)
    {
        Button button = Add<Button>(name, parent);
        if (label != null)
        {
            Text(name + "Label", button.gameObject, label);
        }
        if (method != null)
        {
            button.onClick.AddPersistentListener(target, method, args);
        }
        return button;
    }

    public static Slider Slider(string name, GameObject parent, float max)
    {
        Slider slider = Add<Slider>(name, parent);
        slider.maxValue = max;
        slider.value = max;
        return slider;
    }

    public static T Set<T>(T target, string field, object value)
    {
        Host.SetField(target, field, value);
        return target;
    }

    public static AudioClip[] Clips(string folder, int count)
    {
        AudioClip[] clips = new AudioClip[count];
        for (int i = 0; i < count; i++)
        {
            clips[i] = Resources.Load<AudioClip>(folder + "/" + i);
        }
        return clips;
    }
}
