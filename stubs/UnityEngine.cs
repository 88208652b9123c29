// A plain stand-in for the Unity engine, not Unity itself: only the members that the game's
// scripts, the example and the tests call, and a frame loop (Engine) in place of the player.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameTime = 0.02f;
        static int frame;
        internal static List<GameObject> scene = new List<GameObject>();
        public static float time => frame * FrameTime;
        internal static bool Due(float at) => at <= time + 0.001f;

        public static void Clear() { scene.Clear(); frame = 0; }

        /// <summary>Advances engine time by whole frames, each in Unity's order.</summary>
        public static void Run(float seconds)
        {
            for (int n = (int)Math.Round(seconds / FrameTime); n > 0; n--)
            {
                frame++;
                MonoBehaviour[] all = Live<MonoBehaviour>();
                foreach (MonoBehaviour b in all) if (!b.awoken) { b.awoken = true; b.Call("Awake"); }
                foreach (MonoBehaviour b in all) if (!b.started) { b.started = true; b.Call("Start"); }
                foreach (MonoBehaviour b in all) if (b.enabled) b.Call("Update");
                foreach (MonoBehaviour b in all) b.Tick();
                foreach (AI.NavMeshAgent a in Live<AI.NavMeshAgent>()) if (a.enabled) a.Move();
                scene.RemoveAll(g => Due(g.dieAt));
            }
        }

        internal static T[] Live<T>() => scene.SelectMany(g => g.components).OfType<T>().ToArray();
    }

    public class Object
    {
        public string name;
        /// <summary>
        /// Only GameObjects can be destroyed here, since the cast throws for a component, while
        /// Unity also removes single components.
        /// </summary>
        public static void Destroy(Object obj, float t = 0)
        {
            GameObject g = (GameObject)obj;
            g.dieAt = Math.Min(g.dieAt, Engine.time + t);
        }
        /// <summary>
        /// Copies only name and tag, with no components, and keeps the name unchanged, while Unity
        /// clones every component and appends (Clone).
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject g = new GameObject(original.name) { tag = ((GameObject)original).tag };
            g.transform.position = position;
            g.transform.rotation = rotation;
            return g;
        }
        public static T[] FindObjectsOfType<T>() => Engine.Live<T>();
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform;
        internal float dieAt = float.MaxValue;
        internal List<Component> components = new List<Component>();
        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            Engine.scene.Add(this);
        }
        public GameObject gameObject => this;
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T { gameObject = this };
            components.Add(c);
            return c;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component { public bool enabled = true; }

    public class MonoBehaviour : Behaviour
    {
        class Pending { public string name; public float at, repeat; public IEnumerator routine; }
        internal bool awoken, started;
        List<Pending> invokes = new List<Pending>(), routines = new List<Pending>();

        MethodInfo Method(string methodName) => GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
        internal object Call(string methodName) => Method(methodName)?.Invoke(this, null);
        bool Found(string methodName)
        {
            bool found = Method(methodName) != null;
            if (!found) Debug.Log("Trying to Invoke method: " + GetType().Name + "." + methodName + " couldn't be called.");
            return found;
        }

        public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, 0);
        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            if (Found(methodName)) invokes.Add(new Pending { name = methodName, at = Engine.time + time, repeat = repeatRate });
        }
        public void CancelInvoke() => invokes.Clear();
        public void CancelInvoke(string methodName) => invokes.RemoveAll(p => p.name == methodName);

        public void StartCoroutine(string methodName)
        {
            if (Found(methodName)) Step(new Pending { routine = (IEnumerator)Call(methodName) });
        }
        void Step(Pending p)
        {
            routines.Remove(p);
            if (!p.routine.MoveNext()) return;
            p.at = Engine.time + (p.routine.Current is WaitForSeconds w ? w.seconds : Engine.FrameTime / 2);
            routines.Add(p);
        }

        internal void Tick()
        {
            foreach (Pending p in invokes.ToArray())
            {
                if (!invokes.Contains(p) || !Engine.Due(p.at)) continue;
                if (p.repeat > 0) p.at += p.repeat; else invokes.Remove(p);
                Call(p.name);
            }
            foreach (Pending p in routines.ToArray()) if (Engine.Due(p.at)) Step(p);
        }

        public static void print(object message) => Debug.Log(message);
    }

    public class Transform : Component
    {
        Transform parentT;
        public Vector3 localPosition;
        public Quaternion rotation;
        /// <summary>
        /// A plain field that NavMeshAgent.Move sets; Unity derives forward from rotation.
        /// </summary>
        public Vector3 forward = new Vector3(0, 0, 1);
        public Vector3 position
        {
            // The parent's rotation and scale are ignored here, unlike Unity.
            get => parentT == null ? localPosition : parentT.position + localPosition;
            set => localPosition = parentT == null ? value : value - parentT.position;
        }
        public Transform parent
        {
            get => parentT;
            set { Vector3 p = position; parentT = value; position = p; }
        }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 right => new Vector3(1, 0, 0);
        public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
        /// <summary>
        /// A zero vector gives NaN components here, while Unity returns zero.
        /// </summary>
        public Vector3 normalized => this * (1 / magnitude);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
        public float this[int i] => i == 0 ? x : i == 1 ? y : z;
        public override string ToString() => $"({x:0.0}, {y:0.0}, {z:0.0})";
    }

    public struct Quaternion { }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color red => new Color(1, 0, 0, 1);
    }

    public static class Random
    {
        static System.Random rng = new System.Random();
        public static float Range(float min, float max) => min + (float)rng.NextDouble() * (max - min);
        public static int Range(int min, int max) => rng.Next(min, max);
    }

    public struct RaycastHit { public Transform transform; }

    public static class Physics
    {
        /// <summary>The nearest enabled box that the ray enters within maxDistance.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            Vector3 d = direction.normalized;
            float nearest = maxDistance;
            foreach (BoxCollider box in Engine.Live<BoxCollider>())
            {
                if (!box.enabled) continue;
                Vector3 low = box.transform.position - box.size * 0.5f, high = low + box.size;
                float enter = float.NegativeInfinity, exit = float.PositiveInfinity;
                for (int i = 0; i < 3; i++)
                {
                    if (d[i] == 0) { if (origin[i] < low[i] || origin[i] > high[i]) exit = -1; continue; }
                    float t1 = (low[i] - origin[i]) / d[i], t2 = (high[i] - origin[i]) / d[i];
                    enter = Math.Max(enter, Math.Min(t1, t2));
                    exit = Math.Min(exit, Math.Max(t1, t2));
                }
                if (enter > 0 && enter <= exit && enter <= nearest) { nearest = enter; hitInfo.transform = box.transform; }
            }
            return hitInfo.transform != null;
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        /// <summary>
        /// Draws nothing, unlike Unity's Scene-view line.
        /// </summary>
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }

    public class Animator : Component
    {
        Dictionary<string, int> ints = new Dictionary<string, int>();
        /// <summary>
        /// Any name is accepted and unknown names read 0; Unity checks names against the
        /// controller's parameters.
        /// </summary>
        public void SetInteger(string name, int value) => ints[name] = value;
        public int GetInteger(string name) => ints.TryGetValue(name, out int v) ? v : 0;
    }

    public class Collider : Component { public bool enabled = true; }
    public class BoxCollider : Collider { public Vector3 size = new Vector3(1, 1, 1); }
    public class Rigidbody : Component { }

    public class AudioSource : Behaviour
    {
        public float volume = 1;
        public bool isPlaying;
        /// <summary>
        /// isPlaying stays true once set, while Unity clears it when the clip ends.
        /// </summary>
        public void Play() => isPlaying = true;
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, object> prefs = new Dictionary<string, object>();
        public static int GetInt(string key, int defaultValue = 0) => prefs.TryGetValue(key, out object v) ? (int)v : defaultValue;
        public static void SetInt(string key, int value) => prefs[key] = value;
        public static string GetString(string key, string defaultValue = "") => prefs.TryGetValue(key, out object v) ? (string)v : defaultValue;
        public static void SetString(string key, string value) => prefs[key] = value;
        public static bool HasKey(string key) => prefs.ContainsKey(key);
        public static void DeleteAll() => prefs.Clear();
    }

    public enum RuntimePlatform { WindowsEditor, Android }

    /// <summary>The device the game runs on; the editor until set.</summary>
    public static class Application { public static RuntimePlatform platform = RuntimePlatform.WindowsEditor; }

    public class WaitForSeconds
    {
        public float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class HideInInspector : Attribute { }
    public class Sprite : Object { }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour { public string text; }
    public class Image : Behaviour { public Sprite sprite; public Color color = new Color(1, 1, 1, 1); }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager { }
}

namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f, stoppingDistance;
        Vector3? destination;
        public bool SetDestination(Vector3 target) { destination = target; return true; }
        /// <summary>
        /// Straight-line distance here, where Unity measures along the computed path.
        /// </summary>
        public float remainingDistance => destination == null ? 0 : Vector3.Distance(transform.position, destination.Value);

        /// <summary>One frame straight toward the destination, until within stoppingDistance.</summary>
        internal void Move()
        {
            if (destination == null || remainingDistance <= stoppingDistance) return;
            Vector3 way = destination.Value - transform.position;
            float step = speed * Engine.FrameTime;
            transform.forward = way.normalized;
            transform.position = step >= way.magnitude ? destination.Value : transform.position + transform.forward * step;
        }
    }
}
