// Stand-in for the Unity engine (UnityEngine, UnityEngine.SceneManagement), which can't be had here.
// Only the members that src/, GameMgr and the example call, plus Engine: the frame loop that Unity runs
// itself. No parenting: an object's local position is its position.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static void Destroy(Object obj)
        {
            if (obj is Component c)
            {
                c.gameObject.components.Remove(c);
                Engine.Remove(c as MonoBehaviour);
            }
        }
    }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<RectTransform>();
        }

        public Transform transform { get; }
        public GameObject gameObject => this;
        public bool activeSelf => active;
        public void SetActive(bool value) => active = value;

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            c.name = name;
            components.Add(c);
            if (c is MonoBehaviour b) Engine.Add(b);
            return c;
        }

        public T GetComponent<T>() => GetComponents<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        // Calls the named method, private ones too, on each behaviour of this object.
        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            bool received = false;
            foreach (var b in GetComponents<MonoBehaviour>())
                received |= Engine.Call(b, methodName, value);
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.Log("SendMessage " + methodName + " has no receiver!");
        }

        public void SendMessage(string methodName, SendMessageOptions options) => SendMessage(methodName, null, options);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T[] GetComponents<T>() => gameObject.GetComponents<T>();
    }

    public class MonoBehaviour : Component
    {
        // Calls the named method, private too, once that much engine time has passed.
        public void Invoke(string methodName, float time) => Engine.Schedule(this, methodName, time);
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Vector3 localEulerAngles;
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition
        {
            get => new Vector2(localPosition.x, localPosition.y);
            set => localPosition = new Vector3(value.x, value.y, localPosition.z);
        }
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    public class Sprite : Object { }

    public class AudioClip : Object { }

    // Plays nothing: prints what it would play or stop.
    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            Console.WriteLine("sound: " + clip?.name);
        }

        public void Stop()
        {
            isPlaying = false;
            Console.WriteLine("sound stopped: " + clip?.name);
        }

        public void PlayOneShot(AudioClip oneShot) => Console.WriteLine("sound: " + oneShot?.name);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        public static void OpenURL(string url) => Console.WriteLine("open " + url);
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> values = new Dictionary<string, int>();
        static string path;

        // Stand-in only: keeps the values in a KEY=VALUE text file, as a phone keeps them across
        // restarts; with no file, in memory. Reads what the file already holds.
        public static void Open(string file)
        {
            path = file;
            values.Clear();
            if (file == null || !File.Exists(file)) return;
            foreach (var line in File.ReadAllLines(file))
            {
                var pair = line.Split('=');
                if (pair.Length == 2 && int.TryParse(pair[1], out int value)) values[pair[0].Trim()] = value;
            }
        }

        public static int GetInt(string key) => values.TryGetValue(key, out int value) ? value : 0;

        public static void SetInt(string key, int value)
        {
            values[key] = value;
            if (path != null) File.WriteAllLines(path, values.Select(pair => pair.Key + "=" + pair.Value));
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
    }

    // Stand-in only: the engine's frame loop, which Unity has no public call for. Each frame calls
    // Start once on each active behaviour before its first Update, then Update, then the Invokes that
    // have fallen due, in time order.
    public static class Engine
    {
        public const float frame = 1f / 30f;
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
        static readonly List<(double at, MonoBehaviour target, string method)> invokes = new List<(double, MonoBehaviour, string)>();
        static double now;

        internal static void Add(MonoBehaviour b) => behaviours.Add(b);
        internal static void Remove(MonoBehaviour b) => behaviours.Remove(b);
        internal static void Schedule(MonoBehaviour b, string method, float seconds) => invokes.Add((now + seconds, b, method));

        // Lets engine time pass, a frame at a time.
        public static void Advance(float seconds)
        {
            int frames = Math.Max(1, (int)Math.Ceiling(seconds / frame - 0.001));
            for (int i = 0; i < frames; i++) Step();
        }

        public static void Step()
        {
            now += frame;
            Time.time = (float)now;
            Time.deltaTime = frame;
            var active = behaviours.Where(b => b.gameObject.activeSelf).ToArray();
            foreach (var b in active)
                if (started.Add(b)) Call(b, "Start", null);
            foreach (var b in active)
                if (behaviours.Contains(b)) Call(b, "Update", null);
            while (true)
            {
                var due = invokes.Where(i => i.at <= now + 0.0001).OrderBy(i => i.at).FirstOrDefault();
                if (due.target == null) break;
                invokes.Remove(due);
                Call(due.target, due.method, null);
            }
        }

        // Drops every object, as loading another scene does.
        public static void Clear()
        {
            behaviours.Clear();
            started.Clear();
            invokes.Clear();
        }

        internal static bool Call(MonoBehaviour b, string method, object value)
        {
            for (var type = b.GetType(); type != null; type = type.BaseType)
            {
                var found = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(m => m.Name == method && m.GetParameters().Length <= 1)
                    .OrderBy(m => m.GetParameters().Length == (value == null ? 0 : 1) ? 0 : 1).FirstOrDefault();
                if (found == null) continue;
                var args = found.GetParameters().Length == 1 ? new[] { value } : null;
                found.Invoke(b, BindingFlags.DoNotWrapExceptions, null, args, null);
                return true;
            }
            return false;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // Stand-in only: the scene asked for, which the example builds in place of the current one.
        public static string requested;

        public static void LoadScene(string sceneName) => requested = sceneName;
    }
}
