// Stand-in for the Unity engine's UI, events and TextMesh Pro (not the real packages): the
// components keep the values the game sets, and the host reads them to print the screen.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public delegate void UnityAction<T0>(T0 arg0);

    /// <summary>
    /// Persistent calls are what a scene file wires (a target script, a method, its argument); a
    /// copy made by Instantiate points them at the copied scripts. RemoveAllListeners leaves them.
    /// </summary>
    public abstract class UnityEventBase
    {
        private List<(Object target, string method, object[] args)> persistent = new List<(Object, string, object[])>();

        public void AddPersistentListener(Object target, string method, params object[] args)
        {
            persistent.Add((target, method, args));
        }

        protected void InvokePersistent()
        {
            foreach ((Object target, string method, object[] args) in persistent.ToList())
            {
                Host.Call(target, method, args);
            }
        }

        internal UnityEventBase Copy(IDictionary<Object, Object> map)
        {
            UnityEventBase copy = (UnityEventBase)MemberwiseClone();
            copy.persistent = persistent.Select(p => (map.TryGetValue(p.target, out Object t) ? t : p.target, p.method, p.args)).ToList();
            copy.CopyListeners();
            return copy;
        }

        protected abstract void CopyListeners();
    }

    public class UnityEvent : UnityEventBase
    {
        private List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            listeners.Add(call);
        }

        public void RemoveAllListeners()
        {
            listeners.Clear();
        }

        public void Invoke()
        {
            InvokePersistent();
            foreach (UnityAction call in listeners.ToList())
            {
                call();
            }
        }

        protected override void CopyListeners()
        {
            listeners = listeners.ToList();
        }
    }

    public class UnityEvent<T0> : UnityEventBase
    {
        private List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call)
        {
            listeners.Add(call);
        }

        public void Invoke(T0 arg0)
        {
            foreach (UnityAction<T0> call in listeners.ToList())
            {
                call(arg0);
            }
        }

        protected override void CopyListeners()
        {
            listeners = listeners.ToList();
        }
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        public string text = string.Empty;
    }

    public class Image : Graphic
    {
        public Sprite sprite;
    }

    public class Selectable : MonoBehaviour
    {
        public bool interactable = true;
    }

    public class Button : Selectable
    {
        public UnityEvent onClick = new UnityEvent();
    }

    public class Slider : Selectable
    {
        private float current;
        private float max = 1f;

        /// <summary>Kept between 0 and maxValue, as the engine's slider does.</summary>
        public float value
        {
            get { return current; }
            set { current = System.Math.Clamp(value, 0f, max); }
        }

        public float maxValue
        {
            get { return max; }
            set
            {
                max = value;
                this.value = current;
            }
        }
    }

    /// <summary>Setting text raises onValueChanged when it changes, as the engine's field does.</summary>
    public class InputField : Selectable
    {
        public class OnChangeEvent : UnityEvent<string>
        {
        }

        private string current = string.Empty;

        public OnChangeEvent onValueChanged = new OnChangeEvent();

        public string text
        {
            get { return current; }
            set
            {
                string next = value ?? string.Empty;
                if (next != current)
                {
                    current = next;
                    onValueChanged.Invoke(current);
                }
            }
        }
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.UI.Graphic
    {
        public string text = string.Empty;
    }
}
