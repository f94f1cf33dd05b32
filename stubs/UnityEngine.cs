// Stand-in for the Unity engine (UnityEngine): only the members the game's scripts call, plus what
// Engine.cs, the engine's part, needs to run them. Children follow their parent's position, not its
// rotation.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// Clones the object with its children and components, under parent.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation, Transform parent)
        {
            // Components are copied field by field, so references to the original's parts still
            // point at the original and lists are shared. Unity remaps such references to the
            // clone and copies serialized lists.
            GameObject copy = original.Copy(original.name + "(Clone)", parent);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }
    }

    public class GameObject : Object
    {
        /// <summary>
        /// Any string can be set as a tag here; Unity throws when the tag is not defined in the
        /// project.
        /// </summary>
        public string tag = "Untagged";
        bool active = true;
        readonly List<Component> components = new List<Component>();

        public GameObject()
        {
            name = "New Game Object";
            Attach(new Transform());
            Engine.objects.Add(this);
        }

        public Transform transform => (Transform)components[0];
        public bool activeSelf => active;
        internal bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            // Only the flag changes, and likewise for Behaviour.enabled: no OnEnable or OnDisable
            // is sent, as Unity would send.
            active = value;
        }

        /// <summary>
        /// A Transform, such as RectTransform, takes the place of the one the object has: add it
        /// before the object gets a parent or children.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            Attach(component);
            return component;
        }

        void Attach(Component component)
        {
            component.gameObject = this;
            if (component is Transform && components.Count > 0)
            {
                components[0] = component;
            }
            else
            {
                components.Add(component);
            }
            if (component is MonoBehaviour behaviour)
            {
                Engine.Added(behaviour);
            }
        }

        internal GameObject Copy(string copyName, Transform parent)
        {
            GameObject copy = new GameObject { name = copyName, tag = tag, active = active };
            foreach (Component component in components)
            {
                // Each copied behaviour wakes as it is attached, before the copy has its parent or
                // children; Unity wakes the clone after the whole hierarchy exists.
                copy.Attach(component.Copy());
            }
            copy.transform.SetParent(parent);
            copy.transform.localPosition = transform.localPosition;
            foreach (Transform child in transform.children)
            {
                child.gameObject.Copy(child.gameObject.name, copy.transform);
            }
            return copy;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();
        public T GetComponentInChildren<T>() => GetComponentsInChildren<T>().FirstOrDefault();

        public T[] GetComponentsInChildren<T>()
        {
            // Includes components on inactive children, which Unity's overload without
            // includeInactive leaves out.
            return components.OfType<T>().Concat(transform.children.SelectMany(child => child.gameObject.GetComponentsInChildren<T>())).ToArray();
        }

        public bool CompareTag(string value) => tag == value;

        public static GameObject FindGameObjectWithTag(string value)
        {
            return Engine.objects.FirstOrDefault(found => found.activeInHierarchy && found.tag == value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
        public T[] GetComponentsInChildren<T>() => gameObject.GetComponentsInChildren<T>();
        public bool CompareTag(string value) => gameObject.CompareTag(value);

        internal virtual Component Copy() => (Component)MemberwiseClone();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public void StartCoroutine(IEnumerator routine)
        {
            // Starts even on an inactive object, where Unity refuses and logs an error, and
            // returns nothing rather than a Coroutine.
            Engine.Resume(routine);
        }
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Quaternion rotation;
        internal Transform parent;
        internal List<Transform> children = new List<Transform>();

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        public Vector3 forward => rotation * new Vector3(0, 0, 1);
        public int childCount => children.Count;

        public Transform GetChild(int index) => children[index];

        /// <summary>
        /// Keeps the world position, as the engine does by default.
        /// </summary>
        public void SetParent(Transform value)
        {
            Vector3 world = position;
            parent?.children.Remove(this);
            parent = value;
            parent?.children.Add(this);
            position = world;
        }

        internal override Component Copy()
        {
            Transform copy = (Transform)base.Copy();
            copy.parent = null;
            copy.children = new List<Transform>();
            return copy;
        }
    }

    public class RectTransform : Transform
    {
    }

    public class Collider : Component
    {
    }

    public class Animator : Behaviour
    {
        public float speed = 1;
        // The bool parameters set so far, for show and the tests.
        public readonly Dictionary<string, bool> parameters = new Dictionary<string, bool>();

        public void SetBool(string name, bool value)
        {
            // Any name is stored; Unity warns when the controller has no parameter of that name.
            parameters[name] = value;
        }

        // Nothing is recorded here, so there is no playback to stop.
        public void StopPlayback()
        {
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z = 0)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 down => new Vector3(0, -1, 0);

        public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
        public Vector3 normalized => magnitude > 1e-5f ? this * (1 / magnitude) : zero;

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        internal static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
        internal static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);

        public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            Vector3 toTarget = target - current;
            float distance = toTarget.magnitude;
            return distance <= maxDistanceDelta ? target : current + toTarget * (maxDistanceDelta / distance);
        }

        /// <summary>
        /// Turns current toward target by at most maxRadiansDelta, and changes its length by at
        /// most maxMagnitudeDelta. Opposite vectors turn about an axis at right angles to both.
        /// </summary>
        public static Vector3 RotateTowards(Vector3 current, Vector3 target, float maxRadiansDelta, float maxMagnitudeDelta)
        {
            Vector3 from = current.normalized;
            float dot = Math.Clamp(Dot(from, target.normalized), -1f, 1f);
            Vector3 side = (target.normalized - from * dot).normalized;
            if (side.magnitude == 0)
            {
                side = Cross(from, MathF.Abs(from.y) < .99f ? new Vector3(0, 1, 0) : new Vector3(1, 0, 0)).normalized;
            }
            float turn = Math.Min(MathF.Acos(dot), maxRadiansDelta);
            float length = current.magnitude + Math.Clamp(target.magnitude - current.magnitude, -maxMagnitudeDelta, maxMagnitudeDelta);
            return (from * MathF.Cos(turn) + side * MathF.Sin(turn)) * length;
        }

        public override string ToString() => FormattableString.Invariant($"({x:F2}, {y:F2}, {z:F2})");
    }

    /// <summary>
    /// A rotation. The default, all zero, turns nothing.
    /// </summary>
    public struct Quaternion
    {
        public float x, y, z, w;

        /// <summary>
        /// A turn about the vertical axis, then a tilt about the sideways one, so that up stays up.
        /// </summary>
        public static Quaternion LookRotation(Vector3 forward)
        {
            float yaw = MathF.Atan2(forward.x, forward.z) / 2;
            float pitch = MathF.Atan2(-forward.y, MathF.Sqrt(forward.x * forward.x + forward.z * forward.z)) / 2;
            return new Quaternion
            {
                x = MathF.Cos(yaw) * MathF.Sin(pitch),
                y = MathF.Sin(yaw) * MathF.Cos(pitch),
                z = -MathF.Sin(yaw) * MathF.Sin(pitch),
                w = MathF.Cos(yaw) * MathF.Cos(pitch)
            };
        }

        public static Vector3 operator *(Quaternion rotation, Vector3 point)
        {
            Vector3 axis = new Vector3(rotation.x, rotation.y, rotation.z);
            Vector3 twice = Vector3.Cross(axis, point) * 2;
            return point + twice * rotation.w + Vector3.Cross(axis, twice);
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color white => new Color(1, 1, 1);
        public static Color red => new Color(1, 0, 0);

        public static Color Lerp(Color from, Color to, float t)
        {
            t = Math.Clamp(t, 0f, 1f);
            return new Color(from.r + (to.r - from.r) * t, from.g + (to.g - from.g) * t, from.b + (to.b - from.b) * t, from.a + (to.a - from.a) * t);
        }

        public override string ToString() => FormattableString.Invariant($"RGBA({r:F3}, {g:F3}, {b:F3}, {a:F3})");
    }

    public static class Mathf
    {
        public static float Ceil(float f) => MathF.Ceiling(f);
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
    }

    public enum KeyCode
    {
        /// <summary>
        /// Only these keys exist here, and their numeric values are not Unity's.
        /// </summary>
        None, Return, Escape, E, P, S, W, UpArrow, DownArrow, LeftArrow, RightArrow
    }

    /// <summary>
    /// Keys and buttons are down for one frame; axes hold their value until changed.
    /// </summary>
    public static class Input
    {
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        internal static readonly HashSet<string> buttons = new HashSet<string>();
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        internal static readonly List<string> joysticks = new List<string>();

        public static bool GetKeyDown(KeyCode key) => keys.Contains(key);
        /// <summary>
        /// A button or axis that was never set reads as up or 0; Unity throws for a name its Input
        /// Manager does not define.
        /// </summary>
        public static bool GetButtonDown(string buttonName) => buttons.Contains(buttonName);
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float value) ? value : 0;
        public static string[] GetJoystickNames() => joysticks.ToArray();
    }

    /// <summary>
    /// Kept in a plain file of key=value lines, so that the next start reads what this one saved.
    /// </summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, string> Load()
        {
            return File.Exists(Engine.PrefsFile)
                ? File.ReadAllLines(Engine.PrefsFile).Select(line => line.Split('=', 2)).ToDictionary(pair => pair[0], pair => pair[1])
                : new Dictionary<string, string>();
        }

        static void Save(string key, string value)
        {
            Dictionary<string, string> saved = Load();
            saved[key] = value;
            // Each set rewrites the file at once, where Unity holds prefs in memory until saved.
            // Ints and floats share one text value per key, while Unity's GetInt on a float key
            // gives the default.
            File.WriteAllLines(Engine.PrefsFile, saved.Select(pair => pair.Key + "=" + pair.Value));
        }

        public static int GetInt(string key, int defaultValue = 0) => Load().TryGetValue(key, out string value) ? int.Parse(value) : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0) => Load().TryGetValue(key, out string value) ? float.Parse(value, System.Globalization.CultureInfo.InvariantCulture) : defaultValue;
        public static void SetInt(string key, int value) => Save(key, value.ToString());
        public static void SetFloat(string key, float value) => Save(key, FormattableString.Invariant($"{value}"));
    }

    public static class RenderSettings
    {
        public static Color ambientLight;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine("log: " + message);
        }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        public static int Range(int minInclusive, int maxExclusive) => random.Next(minInclusive, maxExclusive);
    }

    public static class Cursor
    {
        public static bool visible = true;
    }

    public static class Application
    {
        public static void Quit()
        {
            Console.WriteLine("quit");
            // Closes nothing: it prints quit and sets the flag that the example's loop stops on.
            Engine.QuitRequested = true;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}

namespace UnityEngine.Events
{
    public class UnityEvent<T0>
    {
        readonly List<Action<T0>> listeners = new List<Action<T0>>();

        public void AddListener(Action<T0> call)
        {
            listeners.Add(call);
        }

        public void Invoke(T0 arg)
        {
            foreach (Action<T0> listener in listeners)
            {
                listener(arg);
            }
        }
    }
}
