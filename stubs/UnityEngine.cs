// Stand-in for the Unity engine (UnityEngine): not the engine, only the members that the game's
// scripts, the host program and the tests call, each doing its small part for real.
// Engine holds the loaded scene's objects and runs Unity's frame loop for the host program.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static int? scene_asked;
        public static bool quit_asked;
        static readonly List<(double due, Action run)> pending = new List<(double, Action)>();
        static double time;

        public static void clear()
        {
            objects.Clear();
            pending.Clear();
        }

        // One frame: Start where due, Update, then game time goes on and what has come due runs.
        public static void step(float frame)
        {
            Time.deltaTime = frame * Time.timeScale;
            var all = objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            foreach (var b in all.Where(b => b.live() && !b.started))
            {
                b.started = true;
                b.message("Start");
            }
            foreach (var b in all.Where(b => b.live() && b.started))
                b.message("Update");
            time += Time.deltaTime;
            foreach (var p in pending.Where(p => p.due <= time + 1e-6).OrderBy(p => p.due).ToList())
            {
                pending.Remove(p);
                p.run();
            }
        }

        internal static void schedule(float seconds, Action run) => pending.Add((time + seconds, run));

        internal static void resume(IEnumerator routine)
        {
            // Unlike Unity, a running routine is not stopped when its object is deactivated. A
            // yield of anything but WaitForSeconds waits zero game seconds, so a routine started
            // in Start or Update resumes at the end of that same step rather than in the next
            // frame.
            if (routine.MoveNext())
                schedule((routine.Current as WaitForSeconds)?.seconds ?? 0, () => resume(routine));
        }
    }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public class GameObject
    {
        public string name;
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public readonly List<Component> components = new List<Component>();
        public readonly Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public GameObject gameObject => this;

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            // Unity would also call Awake on the new script, before OnEnable; this stub never
            // calls Awake.
            if (activeSelf && c is MonoBehaviour m && m.enabled) m.message("OnEnable");
            return c;
        }

        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            activeSelf = value;
            foreach (var m in components.OfType<MonoBehaviour>().Where(m => m.enabled).ToList())
                m.message(value ? "OnEnable" : "OnDisable");
        }

        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            var receivers = components.OfType<MonoBehaviour>().Where(m => m.has(methodName)).ToList();
            if (receivers.Count == 0 && options == SendMessageOptions.RequireReceiver)
                Console.WriteLine("SendMessage " + methodName + " has no receiver!");
            foreach (var m in receivers) m.message(methodName, value);
        }

        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.activeSelf && o.name == name);

        /// <summary>
        /// A tag that no active object carries gives null here, as in Unity. Unity, however, throws
        /// for a tag that is not defined in its tag list, and this stub has no such list.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.FirstOrDefault(o => o.activeSelf && o.tag == tag);
    }

    public class Component
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public string name => gameObject.name;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        bool is_enabled = true;

        public bool enabled
        {
            get => is_enabled;
            set
            {
                if (is_enabled == value) return;
                is_enabled = value;
                if (gameObject.activeSelf) (this as MonoBehaviour)?.message(value ? "OnEnable" : "OnDisable");
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public static void print(object message) => Console.WriteLine(message);

        public void Invoke(string methodName, float time)
        {
            if (has(methodName)) Engine.schedule(time, () => message(methodName));
            else Console.WriteLine("Trying to Invoke method: " + GetType().Name + "." + methodName + " couldn't be called.");
        }

        public void StartCoroutine(IEnumerator routine)
        {
            if (gameObject.activeSelf) Engine.resume(routine);
            else Console.WriteLine("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
        }

        internal bool live() => enabled && gameObject.activeSelf;

        internal bool has(string name) => method(name) != null;

        MethodInfo method(string name) => GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);

        // Calls one of the script's methods as Unity does: a missing one is no error, a thrown exception is logged.
        internal void message(string name, object value = null)
        {
            var m = method(name);
            try
            {
                m?.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value });
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine(e.InnerException.GetType().Name + ": " + e.InnerException.Message);
            }
        }
    }

    public class WaitForSeconds
    {
        public readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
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

        public float magnitude => MathF.Sqrt(x * x + y * y + z * z);

        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            var d = target - current;
            float m = d.magnitude;
            if (m <= maxDistanceDelta || m == 0) return target;
            float k = maxDistanceDelta / m;
            return new Vector3(current.x + d.x * k, current.y + d.y * k, current.z + d.z * k);
        }

        public override string ToString() => $"({x:0.0}, {y:0.0}, {z:0.0})";
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 forward = new Vector3(0, 0, 1);

        public void LookAt(Transform target)
        {
            var d = target.position - position;
            float m = d.magnitude;
            if (m > 0) forward = new Vector3(d.x / m, d.y / m, d.z / m);
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime;
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live only in memory and are lost when the program ends, whereas Unity's
        /// PlayerPrefs are written to the device's storage.
        /// </summary>
        public static readonly SortedDictionary<string, int> values = new SortedDictionary<string, int>();
        public static int GetInt(string key) => values.GetValueOrDefault(key);
        public static void SetInt(string key, int value) => values[key] = value;
        public static void DeleteAll() => values.Clear();
    }

    public static class Application
    {
        public static void LoadLevel(int index)
        {
            Console.WriteLine("LoadLevel " + index);
            Engine.scene_asked = index;
        }

        public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);

        public static void Quit()
        {
            Console.WriteLine("Quit");
            Engine.quit_asked = true;
        }
    }

    public static class Screen
    {
        public static int sleepTimeout;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1;
        public void Play() => Console.WriteLine(name + " plays");
    }

    public static class AudioListener
    {
        public static bool pause;
    }

    public class Camera : Behaviour { }

    public class Canvas : Behaviour { }

    public class Collider : Behaviour { }

    public class CapsuleCollider : Collider { }

    public class Rigidbody : Component
    {
        public bool isKinematic;
    }

    public class Animator : Behaviour
    {
        public readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.GetValueOrDefault(name);
    }

    public class Renderer : Component
    {
        public readonly Material material = new Material();
    }

    public class Material
    {
        public Color color = new Color(1, 1, 1, 1);
        public override string ToString() => "color " + color;
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public override string ToString() => $"RGBA({r:0.000}, {g:0.000}, {b:0.000}, {a:0.000})";
    }

    public struct Color32
    {
        public byte r, g, b, a;

        public Color32(byte r, byte g, byte b, byte a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static implicit operator Color(Color32 c) => new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
    }
}

namespace UnityEngine.EventSystems
{
    class EventSystem { }
}

namespace UnityEngine.SceneManagement
{
    class SceneManager { }
}
