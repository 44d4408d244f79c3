// Stand-in for the Unity engine: objects, components and the player loop that steps frames.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// Only a null reference is false here; Unity also treats a destroyed object as false.
        /// </summary>
        public static implicit operator bool(Object o) => (object)o != null;
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal bool active = true;
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Player.objects.Add(this);
        }

        public Animation animation => GetComponent<Animation>();

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            (component as MonoBehaviour)?.Call("Awake");
            return component;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        /// <summary>
        /// Only the flag changes here: children stay active and no OnEnable or OnDisable is sent.
        /// In Unity, deactivating a parent deactivates its whole hierarchy.
        /// </summary>
        public void SetActive(bool value) => active = value;

        /// <summary>
        /// A method name that no script has is silently ignored here, whereas Unity's SendMessage
        /// logs an error by default when nothing receives it.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (var behaviour in components.OfType<MonoBehaviour>().ToList())
                behaviour.Call(methodName, value);
        }

        public static GameObject Find(string name) => Player.activeObjects.FirstOrDefault(o => o.name == name);

        public static GameObject[] FindGameObjectsWithTag(string tag) => Player.activeObjects.Where(o => o.tag == tag).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public Renderer renderer => GetComponent<Renderer>();
        public Rigidbody2D rigidbody2D => GetComponent<Rigidbody2D>();
        public Animation animation => GetComponent<Animation>();

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public void Invoke(string methodName, float time) => Player.invokes.Add((this, methodName, Time.time + time));

        internal void Call(string methodName, object value = null)
        {
            var method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
        }
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        Transform parentTransform;
        readonly List<Transform> children = new List<Transform>();

        public Vector3 position
        {
            // Parent scale and rotation are ignored here: the world position is the parent's
            // position plus localPosition, while Unity scales and rotates the local offset by the
            // parent.
            get => parentTransform ? parentTransform.position + localPosition : localPosition;
            set => localPosition = parentTransform ? value - parentTransform.position : value;
        }

        public Transform parent
        {
            get => parentTransform;
            set
            {
                var world = position;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = world;
            }
        }

        public int childCount => children.Count;

        public Transform FindChild(string name) => children.FirstOrDefault(c => c.gameObject.name == name);

        public void Translate(float x, float y, float z) => localPosition += new Vector3(x, y, z);
    }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; }

        public static void LoadLevel(string name) => Player.pendingLevel = name;
    }

    /// <summary>
    /// Unity's part of a running game: the loaded scene's objects, the builders of each scene by name,
    /// and the frame loop.
    /// </summary>
    public static class Player
    {
        public const float frameTime = 0.02f;
        public static readonly Dictionary<string, Action> levels = new Dictionary<string, Action>();
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(MonoBehaviour behaviour, string method, float time)> invokes = new List<(MonoBehaviour, string, float)>();
        internal static string pendingLevel;

        public static List<GameObject> activeObjects => objects.Where(o => o.active).ToList();

        internal static List<T> Components<T>() where T : Component =>
            activeObjects.SelectMany(o => o.components.OfType<T>()).ToList();

        public static void Load(string name)
        {
            if (!levels.TryGetValue(name, out var build))
            {
                Console.Error.WriteLine($"Level '{name}' couldn't be loaded: no builder is registered under that name.");
                return;
            }
            objects.Clear();
            invokes.Clear();
            Physics2D.touching.Clear();
            Application.loadedLevelName = name;
            build();
        }

        /// <summary>One frame of frameTime seconds with these keys held.</summary>
        public static void Frame(params KeyCode[] held)
        {
            Input.Hold(held);
            foreach (var behaviour in Components<MonoBehaviour>().Where(b => !b.started))
            {
                behaviour.started = true;
                behaviour.Call("Start");
            }
            Time.deltaTime = frameTime * Time.timeScale;
            Time.time += Time.deltaTime;
            // Update, animations and Invoke calls all stop here while timeScale is 0, whereas
            // Unity still calls Update every frame at timeScale 0.
            if (Time.timeScale > 0)
            {
                Send("FixedUpdate");
                Physics2D.Step();
                Send("Update");
                foreach (var animation in Components<Animation>())
                    animation.Advance();
                foreach (var due in invokes.Where(i => i.time <= Time.time).ToList())
                {
                    invokes.Remove(due);
                    due.behaviour.Call(due.method);
                }
            }
            Send("OnGUI");
            if (pendingLevel != null)
            {
                var level = pendingLevel;
                pendingLevel = null;
                Load(level);
            }
        }

        static void Send(string methodName)
        {
            foreach (var behaviour in Components<MonoBehaviour>().Where(b => b.started))
                behaviour.Call(methodName);
        }
    }

    public static class Time
    {
        public static float time;
        public static float deltaTime;
        public static float timeScale = 1f;
    }

    public enum KeyCode { None, Space, UpArrow, DownArrow, RightArrow, LeftArrow }

    public static class Input
    {
        static HashSet<KeyCode> held = new HashSet<KeyCode>();
        static HashSet<KeyCode> heldBefore = new HashSet<KeyCode>();

        internal static void Hold(IEnumerable<KeyCode> keys)
        {
            heldBefore = held;
            held = new HashSet<KeyCode>(keys);
        }

        public static bool GetKey(KeyCode key) => held.Contains(key);

        public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !heldBefore.Contains(key);

        /// <summary>
        /// Axis values here jump straight to -1, 0 or 1, and any name but Horizontal reads the
        /// vertical arrows. Unity smooths GetAxis over time and fails on axis names that are not
        /// set up.
        /// </summary>
        public static float GetAxis(string axisName) => axisName == "Horizontal"
            ? Axis(KeyCode.RightArrow, KeyCode.LeftArrow)
            : Axis(KeyCode.UpArrow, KeyCode.DownArrow);

        static float Axis(KeyCode positive, KeyCode negative) => (GetKey(positive) ? 1 : 0) - (GetKey(negative) ? 1 : 0);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
    }
}
