// Stand-in for the Unity engine (not the real engine): the value types, time, random numbers,
// resources, saved preferences, sound, animation, input and 2D physics that the game calls. Art and
// sound are blank placeholders; nothing is drawn or played.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static implicit operator Vector2(Vector3 v)
        {
            return new Vector2(v.x, v.y);
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 one => new Vector3(1, 1, 1);

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            Vector3 d = new Vector3(target.x - current.x, target.y - current.y, target.z - current.z);
            float distance = (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
            if (distance <= maxDistanceDelta)
            {
                return target;
            }
            float f = maxDistanceDelta / distance;
            return new Vector3(current.x + d.x * f, current.y + d.y * f, current.z + d.z * f);
        }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }
    }

    public struct Quaternion
    {
        public static Quaternion identity => new Quaternion();
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a = 1f)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color black => new Color(0, 0, 0, 1);

        public static Color white => new Color(1, 1, 1, 1);

        public static bool operator ==(Color x, Color y)
        {
            return x.r == y.r && x.g == y.g && x.b == y.b && x.a == y.a;
        }

        public static bool operator !=(Color x, Color y)
        {
            return !(x == y);
        }

        public override bool Equals(object other)
        {
            return other is Color c && this == c;
        }

        public override int GetHashCode()
        {
            return (r, g, b, a).GetHashCode();
        }
    }

    public static class Mathf
    {
        public static float Abs(float f)
        {
            return Math.Abs(f);
        }

        public static float Sin(float f)
        {
            return (float)Math.Sin(f);
        }

        public static int Min(int a, int b)
        {
            return Math.Min(a, b);
        }

        public static float Min(float a, float b)
        {
            return Math.Min(a, b);
        }

        public static int Max(int a, int b)
        {
            return Math.Max(a, b);
        }
    }

    /// <summary>A frame is 1/30 s of game time.</summary>
    public static class Time
    {
        internal static double now;

        public static float deltaTime => 1f / 30f;

        public static float time => (float)now;
    }

    /// <summary>System.Random, seedable with InitState.</summary>
    public static class Random
    {
        private static System.Random random = new System.Random();

        public static void InitState(int seed)
        {
            random = new System.Random(seed);
        }

        /// <summary>The upper bound is left out, as in the engine; an empty range gives min.</summary>
        public static int Range(int min, int max)
        {
            return max <= min ? min : random.Next(min, max);
        }

        public static float Range(float min, float max)
        {
            return min + (float)random.NextDouble() * (max - min);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.WriteLine("Error: " + message);
        }
    }

    public class TextAsset : Object
    {
        public TextAsset(string text)
        {
            this.text = text;
        }

        public string text { get; }
    }

    /// <summary>A blank placeholder: there is no art here, only the path it was loaded by.</summary>
    public class Sprite : Object
    {
    }

    /// <summary>A blank placeholder: there is no sound here.</summary>
    public class AudioClip : Object
    {
    }

    /// <summary>
    /// Text assets are .csv files under the output's Resources folder, game objects are the prefabs
    /// the host registers, sprites and clips are blank placeholders named by their path.
    /// </summary>
    public static class Resources
    {
        public static Object Load(string path)
        {
            return Load<Object>(path);
        }

        public static T Load<T>(string path) where T : Object
        {
            if (path == null)
            {
                return null;
            }
            Type type = typeof(T);
            GameObject prefab = Host.Prefab(path);
            if (prefab != null && type.IsAssignableFrom(typeof(GameObject)))
            {
                return (T)(Object)prefab;
            }
            if (type.IsAssignableFrom(typeof(TextAsset)))
            {
                string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".csv");
                if (File.Exists(file))
                {
                    return (T)(Object)new TextAsset(File.ReadAllText(file)) { name = Path.GetFileName(path) };
                }
            }
            if (type == typeof(Sprite) || type == typeof(AudioClip))
            {
                T blank = (T)Activator.CreateInstance(type);
                blank.name = path;
                return blank;
            }
            return null;
        }
    }

    public enum RuntimePlatform
    {
        LinuxPlayer,
        Android
    }

    public enum NetworkReachability
    {
        NotReachable,
        ReachableViaCarrierDataNetwork,
        ReachableViaLocalAreaNetwork
    }

    public static class Application
    {
        /// <summary>The folder named by GAME_DATA_DIR, else savedata/ under the working folder.</summary>
        public static string persistentDataPath
        {
            get
            {
                string dir = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
                dir = string.IsNullOrEmpty(dir) ? Path.Combine(Directory.GetCurrentDirectory(), "savedata") : dir;
                Directory.CreateDirectory(dir);
                return dir;
            }
        }

        public static string streamingAssetsPath => Path.Combine(AppContext.BaseDirectory, "StreamingAssets");

        public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;

        /// <summary>These machines have no network.</summary>
        public static NetworkReachability internetReachability => NetworkReachability.NotReachable;
    }

    /// <summary>Saved preferences, in PlayerPrefs.json under the persistent data path.</summary>
    public static class PlayerPrefs
    {
        private static Dictionary<string, string> values;
        private static string file;

        private static Dictionary<string, string> Values
        {
            get
            {
                string path = Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");
                if (values == null || file != path)
                {
                    file = path;
                    values = File.Exists(path) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path)) : new Dictionary<string, string>();
                }
                return values;
            }
        }

        internal static void Reload()
        {
            values = null;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return Values.TryGetValue(key, out string value) ? value : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            Values[key] = value;
            Save();
        }

        public static void DeleteKey(string key)
        {
            Values.Remove(key);
            Save();
        }

        public static void Save()
        {
            File.WriteAllText(Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"), JsonSerializer.Serialize(Values));
        }
    }

    /// <summary>
    /// Reads a file:// address (or a plain path) at once; yielding it resumes the next frame. A
    /// missing file leaves the text empty and sets error; nothing is held, so Dispose has nothing to free.
    /// </summary>
    public class WWW : IDisposable
    {
        public WWW(string url)
        {
            string path = url.StartsWith("file://") ? url.Substring("file://".Length) : url;
            bool found = File.Exists(path);
            text = found ? File.ReadAllText(path) : string.Empty;
            error = found ? null : "file not found: " + path;
        }

        public string text { get; }

        public string error { get; }

        public void Dispose()
        {
        }
    }

    /// <summary>Plays nothing: a blank clip ends at once, a looping one stays playing until stopped.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public bool mute;
        public float volume = 1f;

        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = loop && clip != null;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    public class SpriteRenderer : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    /// <summary>
    /// No animation is drawn. A clip that the host registers under a trigger or state name calls
    /// its event method by SendMessage once its length has passed, as an animation event does.
    /// </summary>
    public class Animator : Behaviour
    {
        private readonly Dictionary<string, (float length, string method)> clips = new Dictionary<string, (float, string)>();

        public void SetClip(string triggerOrState, float length, string eventMethod)
        {
            clips[triggerOrState] = (length, eventMethod);
        }

        public void SetTrigger(string name)
        {
            Play(name, 0, 0);
        }

        public void Play(string stateName, int layer = -1, float normalizedTime = 0f)
        {
            if (clips.TryGetValue(stateName, out (float length, string method) clip) && clip.method != null)
            {
                Host.After(clip.length, this, () => SendMessage(clip.method));
            }
        }
    }

    /// <summary>The pointer, as the host presses and releases it; positions are world positions.</summary>
    public static class Input
    {
        private static bool held;
        private static int downFrame = -1;

        public static Vector3 mousePosition { get; internal set; }

        internal static void Press(Vector3 position)
        {
            mousePosition = position;
            held = true;
            downFrame = Host.FrameCount + 1;
        }

        internal static void Release()
        {
            held = false;
        }

        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && held && downFrame == Host.FrameCount;
        }

        public static bool GetMouseButton(int button)
        {
            return button == 0 && held;
        }
    }

    public class Camera : Behaviour
    {
        public static Camera main => Object.FindObjectOfType<Camera>();

        /// <summary>The screen and the world share their coordinates here.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return position;
        }
    }

    public abstract class Collider2D : Behaviour
    {
        public abstract bool OverlapPoint(Vector2 point);
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);

        public override bool OverlapPoint(Vector2 point)
        {
            return Math.Abs(point.x - transform.position.x) <= size.x / 2 && Math.Abs(point.y - transform.position.y) <= size.y / 2;
        }
    }

    public static class Physics2D
    {
        /// <summary>The collider of an active object whose box holds the point, the newest first.</summary>
        public static Collider2D OverlapPoint(Vector2 point)
        {
            return Object.FindObjectsOfType<Collider2D>().LastOrDefault(c => c.enabled && c.OverlapPoint(point));
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        /// <summary>Takes effect at the end of the frame, through the host's registered builder.</summary>
        public static void LoadScene(string sceneName)
        {
            Host.RequestLoad(sceneName);
        }

        public static Scene GetActiveScene()
        {
            return new Scene { name = Host.ActiveScene };
        }
    }
}
