// Stand-in for the Unity engine: only the members that the scripts and the example call. Its
// console is the screen: what a player would see or hear is written there as one line.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;

#pragma warning disable CS0660, CS0661

namespace UnityEngine
{
    public class Object
    {
        static int lastId;
        readonly int id = ++lastId;
        internal bool destroyed;
        public string name;

        public int GetInstanceID() => id;

        public static implicit operator bool(Object o) => !(o is null) && !o.destroyed;
        public static bool operator ==(Object a, Object b) => ReferenceEquals(a, b) || !a && !b;
        public static bool operator !=(Object a, Object b) => !(a == b);

        /// <summary>
        /// Destroys at once, calling OnDestroy and removing the object from the scene before
        /// returning, unlike Unity, which finishes destruction after the current Update loop.
        /// </summary>
        public static void Destroy(GameObject go)
        {
            Host.scene.Remove(go);
            foreach (var c in go.components)
            {
                Host.Call(c, "OnDestroy");
                c.destroyed = true;
            }
            go.destroyed = true;
        }

        public static void DontDestroyOnLoad(GameObject go) => go.kept = true;
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Host.scene.Add(this);
        }

        public void SetActive(bool value)
        {
            if (value != activeSelf)
                Debug.Log(name + (value ? " on" : " off"));
            activeSelf = value;
        }

        /// <summary>
        /// Calls the component's Awake at once; Start comes with the next frame.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            // Awake runs here even when the object is inactive, unlike Unity, which waits until
            // the object is activated.
            var c = new T { gameObject = this };
            components.Add(c);
            Host.Call(c, "Awake");
            return c;
        }

        public Component GetComponent(string type) => components.Find(c => c.GetType().Name == type);
        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
        public static GameObject Find(string name) => Host.scene.Find(g => g.name == name && g.activeSelf);

        public void SendMessage(string methodName, object value)
        {
            // A method that no component has is skipped silently, unlike Unity's default
            // SendMessage, which logs an error when there is no receiver.
            foreach (var c in components.ToArray())
                Host.Call(c, methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public static void print(object message) => Debug.Log(message);
        public void StartCoroutine(IEnumerator routine) => Host.Resume(this, routine);
    }

    public class Transform : Component
    {
        public Quaternion localRotation = Quaternion.Euler(0, 0, 0);
        public Vector3 eulerAngles => localRotation.eulerAngles;

        public void Rotate(Vector3 eulers) => localRotation *= Quaternion.Euler(eulers.x, eulers.y, eulers.z);
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator *(Vector3 v, float f) => new Vector3(v.x * f, v.y * f, v.z * f);
        public override string ToString() => $"({x}, {y}, {z})";
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        Quaternion(double x, double y, double z, double w)
        {
            this.x = (float)x;
            this.y = (float)y;
            this.z = (float)z;
            this.w = (float)w;
        }

        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
            a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
            a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
            a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
            a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

        /// <summary>
        /// Unity's order: z first, then x, then y.
        /// </summary>
        public static Quaternion Euler(float x, float y, float z) => Axis(0, 1, 0, y) * Axis(1, 0, 0, x) * Axis(0, 0, 1, z);

        static Quaternion Axis(int ax, int ay, int az, float degrees)
        {
            double s = Math.Sin(degrees * Math.PI / 360);
            return new Quaternion(ax * s, ay * s, az * s, Math.Cos(degrees * Math.PI / 360));
        }

        public Vector3 eulerAngles => new Vector3(
            Degrees(Math.Asin(Math.Clamp(2 * (w * x - y * z), -1, 1))),
            Degrees(Math.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y))),
            Degrees(Math.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z))));

        // Rounded to 0.001, so that float noise reads as the angle it is, in [0, 360).
        static float Degrees(double radians) => (float)((Math.Round(radians * 180 / Math.PI, 3) + 360) % 360);
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public static class Time
    {
        public static float deltaTime;
    }

    public enum KeyCode
    {
        Delete
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) => Host.keyDown == key;
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Kept in memory only, so values vanish when the process ends, unlike Unity, which saves
        /// them to disk.
        /// </summary>
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static void SetInt(string key, int value)
        {
            ints[key] = value;
            Debug.Log("PlayerPrefs " + key + " = " + value);
        }

        public static int GetInt(string key) => ints.GetValueOrDefault(key);
        public static bool HasKey(string key) => ints.ContainsKey(key);

        public static void DeleteAll()
        {
            ints.Clear();
            Debug.Log("PlayerPrefs cleared");
        }
    }

    public static class Application
    {
        /// <summary>
        /// Only writes the URL to the console, while Unity opens it.
        /// </summary>
        public static void OpenURL(string url) => Debug.Log("OpenURL " + url);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public class HideInInspector : Attribute
    {
    }

    public class AudioSource : Component
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            // Stays true until Stop, since no clip plays out here, unlike Unity, where it turns
            // false once a non-looping clip ends.
            isPlaying = true;
            Debug.Log(gameObject.name + " plays");
        }

        public void Stop()
        {
            isPlaying = false;
            Debug.Log(gameObject.name + " stops");
        }
    }

    /// <summary>
    /// Unity's player loop, which the example and the tests run a frame at a time.
    /// </summary>
    public static class Host
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        static readonly List<(MonoBehaviour owner, IEnumerator routine, double at)> routines = new List<(MonoBehaviour, IEnumerator, double)>();
        static double now;
        internal static KeyCode? keyDown;

        /// <summary>
        /// Start once on each new behaviour of an active object, then Update on them all, then
        /// the coroutines whose wait has run out.
        /// </summary>
        public static void Frame(float seconds)
        {
            Time.deltaTime = seconds;
            now += seconds;
            var behaviours = scene.Where(g => g.activeSelf).SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
            foreach (var b in behaviours.Where(b => !b.started))
            {
                b.started = true;
                Call(b, "Start");
            }
            foreach (var b in behaviours)
                Call(b, "Update");
            foreach (var r in routines.ToArray())
            {
                if (r.at > now)
                    continue;
                routines.Remove(r);
                // A waiting coroutine is dropped only when its owner is destroyed; deactivating
                // the object does not stop it, unlike Unity.
                if (r.owner)
                    Resume(r.owner, r.routine);
            }
        }

        public static void Press(KeyCode key)
        {
            keyDown = key;
            Frame(1f / 30);
            keyDown = null;
        }

        /// <summary>
        /// Destroys what DontDestroyOnLoad did not keep; everything, for a fresh start.
        /// </summary>
        public static void Unload(bool everything)
        {
            foreach (var go in scene.ToArray())
                if (everything || !go.kept)
                    Object.Destroy(go);
        }

        /// <summary>
        /// A live object by name, active or not.
        /// </summary>
        public static GameObject Named(string name) => scene.Find(g => g.name == name);

        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
                routines.Add((owner, routine, now + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
        }

        internal static void Call(Component c, string method, params object[] args)
        {
            c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(c, args);
        }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent
    {
        UnityAction calls;

        public void AddListener(UnityAction call) => calls += call;
        public void Invoke() => calls?.Invoke();
    }
}

namespace UnityEngine.UI
{
    public class Button : MonoBehaviour
    {
        public UnityEvent onClick = new UnityEvent();
    }

    public class Text : MonoBehaviour
    {
        public string text
        {
            // There is no getter and nothing is kept: the setter only writes the text to the
            // console, unlike Unity's readable text property.
            set => Debug.Log(gameObject.name + " text: " + value);
        }
    }
}

namespace UnityEngine.SceneManagement
{
}
