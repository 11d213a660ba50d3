// Stand-in for the Unity engine (not the real engine): the host's part. What the engine's player
// and the scene files would do is done here for the example and the tests: scenes and prefabs are
// registered as builders, serialized fields are set by name, frames run at 30 a second, and the
// pointer, the buttons and the input fields are used by name. Screen() prints what is shown.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Host
    {
        private sealed class Timer
        {
            internal double time;
            internal Object owner;
            internal Action action;
        }

        private static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        private static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
        private static readonly List<GameObject> objects = new List<GameObject>();
        private static readonly List<Coroutine> coroutines = new List<Coroutine>();
        private static readonly List<Timer> timers = new List<Timer>();
        private static readonly List<Object> destroyQueue = new List<Object>();
        private static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        private static Dictionary<Component, string> shownTexts = new Dictionary<Component, string>();
        private static string pendingScene;
        private static bool building;
        private static bool assetMode;

        /// <summary>Exceptions that scripts threw; like the engine, the host logs them and goes on.</summary>
        public static readonly List<Exception> Errors = new List<Exception>();

        public static string ActiveScene { get; private set; } = string.Empty;

        public static int FrameCount { get; private set; }

        public static void RegisterScene(string name, Action build)
        {
            scenes[name] = build;
        }

        /// <summary>
        /// Builds a prefab outside every scene: its scripts do not wake until it is instantiated.
        /// </summary>
        public static void RegisterPrefab(string path, Func<GameObject> build)
        {
            assetMode = true;
            try
            {
                prefabs[path] = build();
            }
            finally
            {
                assetMode = false;
            }
        }

        internal static GameObject Prefab(string path)
        {
            return prefabs.TryGetValue(path, out GameObject prefab) ? prefab : null;
        }

        /// <summary>Sets a field, private ones too, as the engine's serializer does from a scene file.</summary>
        public static void SetField(object target, string field, object value)
        {
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
                if (f != null)
                {
                    f.SetValue(target, value);
                    return;
                }
            }
            throw new MissingFieldException(target.GetType().Name, field);
        }

        /// <summary>Destroys every object, kept ones too, and starts the clock anew.</summary>
        public static void Reset()
        {
            foreach (GameObject go in objects.Where(g => g.transform.parent is null).ToList())
            {
                DestroyNow(go);
            }
            coroutines.Clear();
            timers.Clear();
            destroyQueue.Clear();
            shownTexts.Clear();
            Errors.Clear();
            pendingScene = null;
            Time.now = 0;
            Input.Release();
            Input.mousePosition = new Vector3();
            PlayerPrefs.Reload();
        }

        /// <summary>Loads a scene at once: every object not kept is destroyed, then its builder runs.</summary>
        public static void Load(string name)
        {
            if (!scenes.TryGetValue(name, out Action build))
            {
                Report(new ArgumentException("Scene '" + name + "' is not registered."));
                return;
            }
            foreach (GameObject go in objects.Where(g => g.transform.parent is null && !g.kept).ToList())
            {
                DestroyNow(go);
            }
            ActiveScene = name;
            building = true;
            try
            {
                build();
            }
            catch (Exception e)
            {
                Report(e);
            }
            finally
            {
                building = false;
            }
            foreach (GameObject go in objects.Where(g => g.transform.parent is null).ToList())
            {
                AwakeTree(go);
            }
            FlushDestroyed();
        }

        internal static void RequestLoad(string name)
        {
            pendingScene = name;
        }

        /// <summary>One frame: Start, Update, coroutines, timers, the end of the frame, a pending load.</summary>
        public static void Frame()
        {
            FrameCount++;
            Time.now += Time.deltaTime;
            List<MonoBehaviour> behaviours = objects.Where(g => g.activeInHierarchy)
                .SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(b => b.awoken && b.enabled).ToList();
            foreach (MonoBehaviour b in behaviours.Where(b => !b.started))
            {
                if (Alive(b))
                {
                    b.started = true;
                    if (Call(b, "Start") is IEnumerator routine)
                    {
                        StartCoroutine(b, routine);
                    }
                }
            }
            foreach (MonoBehaviour b in behaviours)
            {
                if (b.started && b.enabled && Alive(b))
                {
                    Call(b, "Update");
                }
            }
            foreach (Coroutine c in coroutines.ToList())
            {
                if (!c.done && !c.endOfFrame && c.lastStep != FrameCount && c.resumeAt <= Time.now + 1e-6)
                {
                    Step(c);
                }
            }
            foreach (Timer t in timers.Where(t => t.time <= Time.now + 1e-6).OrderBy(t => t.time).ToList())
            {
                timers.Remove(t);
                if (t.owner is null || t.owner)
                {
                    Run(t.action);
                }
            }
            foreach (Coroutine c in coroutines.Where(c => c.endOfFrame).ToList())
            {
                c.endOfFrame = false;
                Step(c);
            }
            FlushDestroyed();
            coroutines.RemoveAll(c => c.done || !OwnerAlive(c.owner));
            if (pendingScene != null)
            {
                string name = pendingScene;
                pendingScene = null;
                Load(name);
            }
        }

        /// <summary>Runs frames for that many seconds of game time, at least one.</summary>
        public static void Run(float seconds)
        {
            int frames = Math.Max(1, (int)Math.Ceiling(seconds / Time.deltaTime - 1e-3));
            for (int i = 0; i < frames; i++)
            {
                Frame();
            }
        }

        /// <summary>
        /// Taps the button of the shown object of that name, or else the shown button whose label
        /// reads so; the newest one, if it can be pressed.
        /// </summary>
        public static string Tap(string name)
        {
            Button button = FindObjects(name).Select(g => g.GetComponent<Button>()).LastOrDefault(b => b != null)
                ?? FindComponents(typeof(Button)).Cast<Button>().LastOrDefault(b => b.GetComponentInChildren<Text>()?.text == name);
            if (button == null)
            {
                return "no button '" + name + "' is shown";
            }
            if (!button.interactable)
            {
                return "'" + name + "' can't be pressed now";
            }
            Run(button.onClick.Invoke);
            Frame();
            return null;
        }

        /// <summary>Types into the shown input field of that name.</summary>
        public static string TypeInto(string name, string text)
        {
            InputField field = FindObjects(name).Select(g => g.GetComponent<InputField>()).LastOrDefault(f => f != null);
            if (field == null || !field.interactable)
            {
                return "no input field '" + name + "' is shown";
            }
            Run(() => field.text = text);
            Frame();
            return null;
        }

        /// <summary>Touches a world object (one with a collider) for one frame.</summary>
        public static string Touch(string name)
        {
            GameObject target = FindObjects(name).LastOrDefault(g => g.GetComponent<Collider2D>() != null);
            if (target == null)
            {
                return "no object '" + name + "' to touch";
            }
            Input.Press(target.transform.position);
            Frame();
            Input.Release();
            return null;
        }

        /// <summary>Holds the pointer down where it is for that many seconds.</summary>
        public static void Hold(float seconds)
        {
            Input.Press(Input.mousePosition);
            Run(seconds);
            Input.Release();
            Frame();
        }

        /// <summary>Everything shown: texts, buttons and their state, images, sliders, input fields.</summary>
        public static string Screen()
        {
            StringBuilder sb = new StringBuilder("== " + ActiveScene + " ==\n");
            foreach (GameObject go in objects.Where(g => g.transform.parent is null).ToList())
            {
                Print(go, 0, sb);
            }
            return sb.ToString();
        }

        /// <summary>The texts that appeared or changed since the last call, one a line.</summary>
        public static string Changes()
        {
            Dictionary<Component, string> now = new Dictionary<Component, string>();
            StringBuilder sb = new StringBuilder();
            foreach (GameObject go in objects.Where(g => g.activeInHierarchy).ToList())
            {
                foreach (Component c in go.components)
                {
                    string text = (c as Text)?.text ?? (c as TMPro.TextMeshProUGUI)?.text;
                    if (!string.IsNullOrEmpty(text))
                    {
                        now[c] = text;
                        if (!shownTexts.TryGetValue(c, out string before) || before != text)
                        {
                            string name = IsLabel(go) ? "[" + go.transform.parent.gameObject.name + "]" : go.name;
                            sb.Append(name).Append(": ").Append(text.Replace("\n", "\n    ")).Append('\n');
                        }
                    }
                }
            }
            shownTexts = now;
            return sb.ToString();
        }

        /// <summary>A button's label: the button's only child, holding a text alone.</summary>
        private static bool IsLabel(GameObject go)
        {
            return go.components.Count == 2 && go.transform.childCount == 0 && go.GetComponent<Text>() != null
                && go.transform.parent?.childCount == 1 && go.transform.parent.gameObject.GetComponent<Button>() != null;
        }

        private static void Print(GameObject go, int depth, StringBuilder sb)
        {
            if (!go.activeInHierarchy || IsLabel(go))
            {
                return;
            }
            List<string> parts = new List<string>();
            foreach (Component c in go.components)
            {
                switch (c)
                {
                    case Text t when !string.IsNullOrEmpty(t.text):
                        parts.Add("\"" + t.text.Replace("\n", "\\n") + "\"");
                        break;
                    case TMPro.TextMeshProUGUI t when !string.IsNullOrEmpty(t.text):
                        parts.Add("\"" + t.text.Replace("\n", "\\n") + "\"");
                        break;
                    case Button b:
                        string label = go.transform.children.Select(t => t.gameObject).Where(IsLabel).Select(g => " \"" + g.GetComponent<Text>().text + "\"").FirstOrDefault();
                        parts.Add((b.interactable ? "[button" : "[button, off") + label + "]");
                        break;
                    case InputField f:
                        parts.Add("[input \"" + f.text + "\"]");
                        break;
                    case Slider s:
                        parts.Add(s.value + "/" + s.maxValue);
                        break;
                    case Image i when i.sprite != null:
                        parts.Add("image " + i.sprite.name + (i.color == Color.black ? " (black)" : string.Empty));
                        break;
                    case SpriteRenderer r when r.sprite != null:
                        parts.Add("sprite " + r.sprite.name);
                        break;
                }
            }
            if (parts.Count > 0)
            {
                sb.Append(new string(' ', depth * 2)).Append(go.name).Append(": ").Append(string.Join(", ", parts)).Append('\n');
            }
            foreach (Transform child in go.transform.children.ToList())
            {
                Print(child.gameObject, depth + 1, sb);
            }
        }

        // ---- the engine's internals ----

        internal static IEnumerable<GameObject> Live()
        {
            return objects.ToList();
        }

        internal static IEnumerable<GameObject> FindObjects(string name)
        {
            return objects.Where(g => g.activeInHierarchy && (g.name == name || g.name == name + "(Clone)")).ToList();
        }

        internal static IEnumerable<Component> FindComponents(Type type)
        {
            return objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).Where(type.IsInstanceOfType).ToList();
        }

        internal static void Register(GameObject go)
        {
            if (assetMode)
            {
                go.isAsset = true;
            }
            else
            {
                objects.Add(go);
            }
        }

        internal static void Added(Component c)
        {
            if (c is MonoBehaviour && !building && !c.gameObject.isAsset && c.gameObject.activeInHierarchy)
            {
                AwakeTree(c.gameObject);
            }
        }

        internal static void AwakeTree(GameObject go)
        {
            if (building || go.isAsset || !go.activeInHierarchy)
            {
                return;
            }
            foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().Where(m => !m.awoken).ToList())
            {
                mb.awoken = true;
                Call(mb, "Awake");
            }
            foreach (Transform child in go.transform.children.ToList())
            {
                AwakeTree(child.gameObject);
            }
        }

        internal static GameObject Clone(GameObject source, Transform parent)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            bool wasBuilding = building;
            building = true;
            GameObject copy = CopyTree(source, parent, map);
            building = wasBuilding;
            foreach (Component c in map.Values.OfType<Component>().Where(c => !(c is Transform)))
            {
                Remap(c, map);
            }
            copy.name = source.name + "(Clone)";
            AwakeTree(copy);
            return copy;
        }

        private static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject go = new GameObject(source.name) { tag = source.tag, active = source.active };
            map[source] = go;
            map[source.transform] = go.transform;
            go.transform.position = source.transform.position;
            go.transform.localScale = source.transform.localScale;
            go.transform.SetParent(parent);
            foreach (Component original in source.components.Where(c => !(c is Transform)))
            {
                Component c = original.Copy();
                c.Attach(go);
                if (c is MonoBehaviour mb)
                {
                    mb.awoken = false;
                    mb.started = false;
                }
                go.components.Add(c);
                map[original] = c;
            }
            foreach (Transform child in source.transform.children)
            {
                CopyTree(child.gameObject, go.transform, map);
            }
            return go;
        }

        private static void Remap(Component c, Dictionary<Object, Object> map)
        {
            for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object v = f.GetValue(c);
                    if (v is Object o && map.TryGetValue(o, out Object mapped))
                    {
                        f.SetValue(c, mapped);
                    }
                    else if (v is Events.UnityEventBase e)
                    {
                        f.SetValue(c, e.Copy(map));
                    }
                    else if (v is Array a && typeof(Object).IsAssignableFrom(a.GetType().GetElementType()))
                    {
                        Array n = (Array)a.Clone();
                        for (int i = 0; i < n.Length; i++)
                        {
                            if (n.GetValue(i) is Object item && map.TryGetValue(item, out Object m))
                            {
                                n.SetValue(m, i);
                            }
                        }
                        f.SetValue(c, n);
                    }
                    else if (v is IList list && v.GetType().IsGenericType && typeof(Object).IsAssignableFrom(v.GetType().GetGenericArguments()[0]))
                    {
                        IList n = (IList)Activator.CreateInstance(v.GetType());
                        foreach (object item in list)
                        {
                            n.Add(item is Object io && map.TryGetValue(io, out Object m) ? m : item);
                        }
                        f.SetValue(c, n);
                    }
                }
            }
        }

        internal static void Keep(Object target)
        {
            Transform t = (target as GameObject ?? (target as Component)?.gameObject)?.transform;
            while (t?.parent is not null)
            {
                t = t.parent;
            }
            if (t is not null)
            {
                t.gameObject.kept = true;
            }
        }

        internal static void Destroy(Object obj, float seconds)
        {
            if (obj is null)
            {
                return;
            }
            if (seconds > 0)
            {
                After(seconds, null, () => Destroy(obj, 0f));
            }
            else if (!destroyQueue.Contains(obj))
            {
                destroyQueue.Add(obj);
            }
        }

        private static void FlushDestroyed()
        {
            while (destroyQueue.Count > 0)
            {
                Object obj = destroyQueue[0];
                destroyQueue.RemoveAt(0);
                if (obj is GameObject go)
                {
                    DestroyNow(go);
                }
                else if (obj is Component c && c.gameObject is not null)
                {
                    c.gameObject.components.Remove(c);
                    c.destroyed = true;
                }
            }
        }

        private static void DestroyNow(GameObject go)
        {
            go.transform.SetParent(null);
            MarkDestroyed(go);
        }

        private static void MarkDestroyed(GameObject go)
        {
            go.destroyed = true;
            objects.Remove(go);
            foreach (Component c in go.components)
            {
                c.destroyed = true;
            }
            foreach (Transform child in go.transform.children)
            {
                MarkDestroyed(child.gameObject);
            }
        }

        private static bool Alive(MonoBehaviour b)
        {
            return !b.destroyed && b.gameObject.activeInHierarchy;
        }

        private static bool OwnerAlive(MonoBehaviour owner)
        {
            return owner.gameObject is null || (!owner.destroyed && owner.gameObject.activeInHierarchy);
        }

        internal static void After(float seconds, Object owner, Action action)
        {
            timers.Add(new Timer { time = Time.now + seconds, owner = owner, action = action });
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine c = new Coroutine { owner = owner };
            c.stack.Push(routine);
            coroutines.Add(c);
            Step(c);
            return c;
        }

        private static void Step(Coroutine c)
        {
            c.lastStep = FrameCount;
            while (!c.done)
            {
                IEnumerator top = c.stack.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (Exception e)
                {
                    Report(e);
                    c.done = true;
                    return;
                }
                if (!more)
                {
                    c.stack.Pop();
                    c.done = c.stack.Count == 0;
                    continue;
                }
                switch (top.Current)
                {
                    case IEnumerator nested:
                        c.stack.Push(nested);
                        continue;
                    case WaitForSeconds w:
                        c.resumeAt = Time.now + w.seconds;
                        return;
                    case WaitForEndOfFrame _:
                        c.endOfFrame = true;
                        return;
                    default:
                        return;
                }
            }
        }

        /// <summary>Calls a method of a script by name, as the engine calls Awake, Start and Update.</summary>
        internal static object Call(object target, string method, params object[] args)
        {
            Type type = target.GetType();
            if (!methods.TryGetValue((type, method + "/" + args.Length), out MethodInfo info))
            {
                for (Type t = type; t != null && info == null; t = t.BaseType)
                {
                    info = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == method && m.GetParameters().Length == args.Length);
                }
                methods[(type, method + "/" + args.Length)] = info;
            }
            if (info == null)
            {
                return null;
            }
            try
            {
                return info.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Report(e.InnerException);
                return null;
            }
        }

        private static void Run(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                Report(e);
            }
        }

        private static void Report(Exception e)
        {
            Errors.Add(e);
            Console.WriteLine("Exception: " + e);
        }
    }
}
