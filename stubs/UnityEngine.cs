// Stand-in for the Unity engine: only the members the scripts call, and Engine.Frame, the frame loop. No drawing, audio, video or physics beyond the torque rule.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public enum HideFlags { DontSave = 52 }

    public class Object
    {
        internal bool destroyed;
        public string name;
        public HideFlags hideFlags;

        public static implicit operator bool(Object obj) => obj != null && !obj.destroyed;

        /// <summary>
        /// Marks the object destroyed at once in this stub; Unity defers the actual destruction
        /// until after the current Update loop.
        /// </summary>
        public static void Destroy(Object obj) => obj.Remove();

        internal virtual void Remove() => destroyed = true;
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        public Transform transform { get; }
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            all.Add(this);
            transform = AddComponent<Transform>();
        }

        internal bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type);

        /// <summary>
        /// Any tag string is accepted here, and an undefined one just matches nothing; Unity throws
        /// for a tag that is not defined.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) => all.Where(g => g.activeInHierarchy && g.tag == tag).ToArray();

        internal override void Remove()
        {
            base.Remove();
            all.Remove(this);
            components.ForEach(c => c.destroyed = true);
            for (int i = 0; i < transform.childCount; i++)
                transform.GetChild(i).gameObject.Remove();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public T[] GetComponentsInChildren<T>() => gameObject.components.OfType<T>()
            .Concat(Enumerable.Range(0, transform.childCount).SelectMany(i => transform.GetChild(i).GetComponentsInChildren<T>())).ToArray();

        internal override void Remove()
        {
            base.Remove();
            gameObject.components.Remove(this);
        }
    }

    public class Transform : Component
    {
        internal Transform parent;
        readonly List<Transform> children = new List<Transform>();
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public int childCount => children.Count;

        public Transform GetChild(int index) => children[index];

        public void SetParent(Transform value)
        {
            parent?.children.Remove(this);
            parent = value;
            value?.children.Add(this);
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started;
        internal readonly List<IEnumerator> routines = new List<IEnumerator>();

        public void StartCoroutine(IEnumerator routine)
        {
            if (Resume(routine))
                routines.Add(routine);
        }

        internal bool Resume(IEnumerator routine)
        {
            try
            {
                return routine.MoveNext();
            }
            catch (Exception e)
            {
                Debug.LogError(e);
                return false;
            }
        }

        internal void Call(string message)
        {
            if (!this)
                return;
            try
            {
                GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException);
            }
        }
    }

    public static class Engine
    {
        // One frame: the keys and buttons held in it by name, then Awake, Start, Update and coroutines.
        public static void Frame(float deltaTime, params string[] held)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            Input.before = Input.held;
            Input.held = new HashSet<string>(held);
            var behaviours = GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
            var routines = behaviours.SelectMany(b => b.routines.Select(r => (b, r))).ToList();
            // Awake runs here on the first frame the object is active, unlike Unity, which calls
            // Awake as soon as the component is added to an active object.
            foreach (var b in behaviours.Where(b => !b.awoken))
            {
                b.awoken = true;
                b.Call("Awake");
            }
            foreach (var b in behaviours.Where(b => !b.started))
            {
                b.started = true;
                b.Call("Start");
            }
            behaviours.ForEach(b => b.Call("Update"));
            foreach (var (b, r) in routines)
            {
                if (b && !b.Resume(r))
                    b.routines.Remove(r);
            }
        }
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

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static bool operator ==(Vector3 a, Vector3 b) => Distance(a, b) < 1e-5f;
        public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);

        public static float Distance(Vector3 a, Vector3 b)
        {
            var d = a - b;
            return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
        }

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Mathf.Clamp(t, 0, 1);

        public override bool Equals(object other) => other is Vector3 v && this == v;
        public override int GetHashCode() => 0;
        public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
    }

    public static class Mathf
    {
        public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        public static int Range(int min, int max) => random.Next(min, max);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.Error.WriteLine(message);
    }

    public enum KeyCode { A, UpArrow, DownArrow }

    public static class Input
    {
        internal static HashSet<string> held = new HashSet<string>(), before = held;

        public static bool GetKey(KeyCode key) => held.Contains(key.ToString());
        public static bool GetKeyDown(KeyCode key) => GetButtonDown(key.ToString());
        /// <summary>
        /// Any name counts as a button in this stub; Unity throws an ArgumentException for a button
        /// that is not set up in the input settings.
        /// </summary>
        public static bool GetButtonDown(string name) => held.Contains(name) && !before.Contains(name);
    }

    public enum ForceMode { Acceleration }

    public class Rigidbody : Component
    {
        public float maxAngularVelocity = 7;
        public Vector3 angularVelocity;

        public void AddRelativeTorque(Vector3 torque, ForceMode mode)
        {
            // Torque goes straight into angularVelocity at call time, with no turn into local
            // axes; Unity applies relative torque in the body's local space during the next
            // physics step.
            angularVelocity += torque * Time.deltaTime;
            float length = Vector3.Distance(angularVelocity, new Vector3());
            if (length > maxAngularVelocity)
                angularVelocity = angularVelocity * (maxAngularVelocity / length);
        }
    }

    public class Renderer : Component
    {
        public Material material = new Material(null);
    }

    public class Material : Object
    {
        readonly Dictionary<int, float> floats = new Dictionary<int, float>();

        public Material(Shader shader)
        {
        }

        public void SetFloat(int id, float value) => floats[id] = value;
        public float GetFloat(int id) => floats.TryGetValue(id, out var value) ? value : 0;
    }

    public class Shader : Object
    {
        static readonly List<string> properties = new List<string>();
        static readonly List<Shader> loaded = new List<Shader>();

        public static int PropertyToID(string name)
        {
            if (!properties.Contains(name))
                properties.Add(name);
            return properties.IndexOf(name);
        }

        public static Shader Find(string name) => loaded.Find(s => s.name == name);

        // The host's part: makes a shader findable by name.
        public static void Load(string name) => loaded.Add(new Shader { name = name });
    }

    public class AudioSource : Component
    {
        public float volume = 1;
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class AudioClip : Object
    {
    }

    public abstract class PropertyAttribute : Attribute
    {
    }

    public sealed class SerializeField : Attribute
    {
    }

    public sealed class WaitForEndOfFrame
    {
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
        public int buildIndex;
    }

    public static class SceneManager
    {
        public static string[] scenesInBuild = new string[0];
        static Scene active;

        public static event Action<Scene> sceneLoaded;

        public static Scene GetActiveScene() => active;

        public static void LoadScene(string name) => LoadScene(Array.IndexOf(scenesInBuild, name));

        // Destroys the active scene's objects; the host builds the new scene's content on sceneLoaded.
        public static void LoadScene(int index)
        {
            foreach (var g in GameObject.all.ToArray())
                Object.Destroy(g);
            // The switch happens within this call; Unity finishes a LoadScene during the next
            // frame.
            active = new Scene { name = scenesInBuild[index], buildIndex = index };
            sceneLoaded?.Invoke(active);
        }
    }
}

namespace UnityEngine.Video
{
    public class VideoClip : Object
    {
    }

    public class VideoPlayer : Component
    {
        public VideoClip clip;
        public bool isPrepared { get; private set; }

        /// <summary>
        /// Preparation completes at once here and is true whenever a clip is set; in Unity Prepare
        /// is asynchronous and isPrepared turns true later.
        /// </summary>
        public void Prepare() => isPrepared = clip;
    }
}
