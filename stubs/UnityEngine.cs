// Stand-in for the Unity engine, not Unity itself: the objects, components, frames, scenes,
// coroutines and saved prefs that src/ calls, with Unity's own behaviour kept plain. The Engine
// class at the end is the host's side: it builds prefabs, fills serialized fields, feeds taps and
// contacts and runs frames, as the real engine does from its scenes and devices.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    public class Object
    {
        public string name;

        internal virtual bool Alive => true;

        // A destroyed object tests false, as in Unity.
        public static implicit operator bool(Object obj) => obj != null && obj.Alive;

        /// <summary>
        /// Only GameObjects are destroyed here; a component passed in is left alone, while Unity
        /// removes that component from its object.
        /// </summary>
        public static void Destroy(Object obj, float t = 0f)
        {
            if (obj is GameObject go && go.Alive)
            {
                float at = Time.time + t;
                Engine.destroys[go] = Engine.destroys.TryGetValue(go, out float was) ? Math.Min(was, at) : at;
            }
        }

        /// <summary>
        /// The cast throws for a component, while Unity accepts one and keeps its GameObject.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            ((GameObject)target).keep = true;
        }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject clone = Copy(original, null);
            clone.transform.position = position;
            Engine.AwakeTree(clone);
            return clone;
        }

        static GameObject Copy(GameObject original, Transform parent)
        {
            var go = new GameObject(parent == null ? original.name + "(Clone)" : original.name)
            {
                tag = original.tag,
                activeSelf = original.activeSelf
            };
            go.transform.Attach(parent);
            go.transform.localPosition = original.transform.localPosition;
            foreach (Component c in original.components.Where(c => c is not Transform))
            {
                // The copy is shallow: fields that point at objects inside the original still
                // point at those originals, while Unity redirects such references to the matching
                // clones.
                Component copy = c.Clone();
                copy.gameObject = go;
                if (copy is MonoBehaviour m)
                {
                    m.awoken = m.started = false;
                }
                go.components.Add(copy);
            }
            foreach (Transform child in original.transform.children.ToList())
            {
                Copy(child.gameObject, go.transform);
            }
            return go;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return FindObjectsOfType<T>().FirstOrDefault();
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return Engine.Live().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool destroyed, prefab, keep;
        public bool activeSelf { get; internal set; } = true;
        public string tag = "Untagged";
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        internal override bool Alive => !destroyed;
        internal GameObject root => transform.parent ? transform.parent.gameObject.root : this;
        internal bool InScene => !destroyed && !root.prefab;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public static GameObject Find(string name)
        {
            // Only an exact name matches here; Unity also takes a path whose parts are joined by
            // slashes.
            return Engine.Live().FirstOrDefault(g => g.activeInHierarchy && g.name == name);
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
            // Only Awake is sent on activation; Unity also calls OnEnable and OnDisable, which
            // this stub never does.
            Engine.AwakeTree(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            if (c is MonoBehaviour m && InScene && activeInHierarchy)
            {
                m.awoken = true;
                m.Call("Awake");
            }
            return c;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public bool CompareTag(string tag)
        {
            return this.tag == tag;
        }

        // Calls the method of that name, private ones too, on every script of an active object.
        public void SendMessage(string methodName, object value = null)
        {
            // A message that no script receives is dropped silently; Unity by default logs an
            // error for it.
            if (!InScene || !activeInHierarchy)
            {
                return;
            }
            foreach (MonoBehaviour m in components.OfType<MonoBehaviour>().ToList())
            {
                m.Call(methodName, value);
            }
        }
    }

    /// <summary>
    /// A component's own name stays null here, while in Unity a component's name is that of its
    /// GameObject.
    /// </summary>
    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        internal override bool Alive => gameObject.Alive;
        internal Component Clone() => (Component)MemberwiseClone();

        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public bool CompareTag(string tag) => gameObject.CompareTag(tag);
    }

    // Positions only: nothing in this game rotates or scales.
    public class Transform : Component
    {
        Transform _parent;
        internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition;

        public Vector3 position
        {
            get { return _parent ? _parent.position + localPosition : localPosition; }
            set { localPosition = _parent ? value - _parent.position : value; }
        }

        // Keeps the world position, as Unity does.
        public Transform parent
        {
            get { return _parent; }
            set
            {
                Vector3 world = position;
                Attach(value);
                position = world;
            }
        }

        internal void Attach(Transform parent)
        {
            _parent?.children.Remove(this);
            _parent = parent;
            parent?.children.Add(this);
        }

        public Vector3 up => Vector3.up;

        public void Translate(Vector3 translation)
        {
            localPosition += translation;
        }

        public Transform Find(string n)
        {
            // Only direct children are searched, by exact name; Unity's Find also follows
            // slash-separated paths.
            return children.FirstOrDefault(c => c.gameObject.name == n);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal bool awoken, started;

        internal bool Runs => gameObject.InScene && gameObject.activeInHierarchy && enabled;

        internal object Call(string methodName, object value = null)
        {
            if (!methods.TryGetValue((GetType(), methodName), out MethodInfo method))
            {
                method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                methods[(GetType(), methodName)] = method;
            }
            return method?.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
        }

        public void StartCoroutine(string methodName)
        {
            StartCoroutine((IEnumerator)Call(methodName));
        }

        /// <summary>
        /// Nothing checks that the object is active; Unity refuses to start a coroutine on an
        /// inactive object.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            var r = new Engine.Routine { owner = this, body = routine };
            if (r.Step())
            {
                Engine.routines.Add(r);
            }
        }

        public void Invoke(string methodName, float time)
        {
            Engine.invokes.Add((this, methodName, Time.time + time));
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float timeScale { get; set; } = 1f;
    }

    public static class Input
    {
        internal static bool tapped;
        public static bool GetMouseButtonDown(int button) => button == 0 && tapped;
    }

    public static class Screen
    {
        /// <summary>
        /// These values are fixed; Unity reports the real screen or window size.
        /// </summary>
        public static int width = 1080, height = 1920;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.Error.WriteLine(message);
    }

    // Saved with Save to a file in the working folder, which the next run reads.
    public static class PlayerPrefs
    {
        const string File = "PlayerPrefs.txt";
        static Dictionary<string, object> prefs;

        static Dictionary<string, object> Prefs
        {
            get
            {
                if (prefs == null)
                {
                    prefs = new Dictionary<string, object>();
                    foreach (string[] f in System.IO.File.Exists(File) ? System.IO.File.ReadAllLines(File).Select(l => l.Split('\t')) : new string[0][])
                    {
                        prefs[f[0]] = f[1] == "i" ? (object)int.Parse(f[2]) : float.Parse(f[2], CultureInfo.InvariantCulture);
                    }
                }
                return prefs;
            }
        }

        internal static void Clear() => prefs = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0) => Prefs.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0f) => Prefs.TryGetValue(key, out object v) && v is float f ? f : defaultValue;
        public static void SetInt(string key, int value) => Prefs[key] = value;
        public static void SetFloat(string key, float value) => Prefs[key] = value;
        public static bool HasKey(string key) => Prefs.ContainsKey(key);
        public static void DeleteAll() => Prefs.Clear();

        public static void Save()
        {
            System.IO.File.WriteAllLines(File, Prefs.Select(p => p.Key + "\t" + (p.Value is int ? "i\t" : "f\t")
                + Convert.ToString(p.Value, CultureInfo.InvariantCulture)));
        }
    }

    /// <summary>
    /// The host's side of the stand-in: what Unity does from its scenes, devices and main loop.
    /// </summary>
    public static class Engine
    {
        const float FixedStep = 0.02f;

        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public float at;
            public int frame;

            // Runs to the next yield; false once the coroutine has ended.
            public bool Step()
            {
                if (!body.MoveNext())
                {
                    return false;
                }
                frame = frameCount;
                at = Time.time + (body.Current is WaitForSeconds w ? w.seconds : 0f);
                return true;
            }
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Routine> routines = new List<Routine>();
        internal static readonly List<(MonoBehaviour owner, string method, float at)> invokes = new List<(MonoBehaviour, string, float)>();
        internal static readonly Dictionary<GameObject, float> destroys = new Dictionary<GameObject, float>();
        internal static string sceneToLoad;
        static int frameCount;
        static float fixedTime;
        static System.Random random = new System.Random(0);

        internal static List<GameObject> Live() => objects.Where(g => g.InScene).ToList();
        internal static float NextFloat() => (float)random.NextDouble();
        internal static int Next(int min, int max) => random.Next(min, max);

        /// <summary>An empty world, empty prefs, time at zero: the state a fresh start has.</summary>
        public static void Reset()
        {
            objects.Clear();
            routines.Clear();
            invokes.Clear();
            destroys.Clear();
            DG.Tweening.Tween.all.Clear();
            SceneManager.Reset();
            PlayerPrefs.Clear();
            sceneToLoad = null;
            frameCount = 0;
            fixedTime = 0;
            random = new System.Random(0);
            Time.time = Time.deltaTime = 0;
            Time.timeScale = 1;
            Input.tapped = false;
            AudioListener.volume = 1;
        }

        /// <summary>An object outside the scene, as a prefab asset is: no frames reach it and Find
        /// does not see it; its clones are scene objects.</summary>
        public static GameObject Prefab(string name)
        {
            var go = new GameObject(name);
            go.prefab = true;
            return go;
        }

        /// <summary>Fills a serialized field, private ones too, as a scene file does.</summary>
        public static void Set(object target, string field, object value)
        {
            target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
        }

        /// <summary>A tap on the screen: GetMouseButtonDown(0) is true during the next frame.</summary>
        public static void Tap() => Input.tapped = true;

        /// <summary>Two colliders meet: each object gets OnTriggerEnter2D with the other's collider.</summary>
        public static void Contact(GameObject a, GameObject b)
        {
            a.SendMessage("OnTriggerEnter2D", b.GetComponent<Collider2D>());
            b.SendMessage("OnTriggerEnter2D", a.GetComponent<Collider2D>());
        }

        /// <summary>Frames of 1/60 s until that much time has passed.</summary>
        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds * 60f); i > 0; i--)
            {
                Frame();
            }
        }

        /// <summary>One frame of the main loop.</summary>
        public static void Frame(float seconds = 1f / 60f)
        {
            frameCount++;
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;

            foreach (MonoBehaviour m in Behaviours().Where(m => !m.started))
            {
                if (m.Runs)
                {
                    m.started = true;
                    m.Call("Start");
                }
            }
            for (fixedTime += Time.deltaTime; fixedTime >= FixedStep; fixedTime -= FixedStep)
            {
                Each("FixedUpdate");
                foreach (Rigidbody2D body in Live().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Rigidbody2D>()))
                {
                    body.Step(FixedStep);
                }
            }
            Each("Update");

            foreach (Routine r in routines.ToList())
            {
                // A disabled script loses its coroutines here as well, while Unity stops them only
                // when the object is deactivated or destroyed.
                if (!r.owner.Runs)
                {
                    routines.Remove(r);
                }
                else if (r.frame < frameCount && r.at <= Time.time && !r.Step())
                {
                    routines.Remove(r);
                }
            }
            foreach (var call in invokes.Where(i => i.at <= Time.time).ToList())
            {
                invokes.Remove(call);
                if (call.owner)
                {
                    call.owner.Call(call.method);
                }
            }
            DG.Tweening.Tween.StepAll(Time.deltaTime);

            foreach (GameObject go in destroys.Where(d => d.Value <= Time.time).Select(d => d.Key).ToList())
            {
                destroys.Remove(go);
                Kill(go);
            }
            Input.tapped = false;
            if (sceneToLoad != null)
            {
                foreach (GameObject go in objects.Where(g => g.transform.parent == null && !g.keep).ToList())
                {
                    Kill(go);
                }
                string name = sceneToLoad;
                sceneToLoad = null;
                SceneManager.Loaded(name);
            }
        }

        static List<MonoBehaviour> Behaviours() => Live().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();

        static void Each(string method)
        {
            foreach (MonoBehaviour m in Behaviours())
            {
                if (m.started && m.Runs)
                {
                    m.Call(method);
                }
            }
        }

        internal static void AwakeTree(GameObject go)
        {
            if (!go.InScene || !go.activeInHierarchy)
            {
                return;
            }
            foreach (MonoBehaviour m in go.components.OfType<MonoBehaviour>().Where(m => !m.awoken).ToList())
            {
                m.awoken = true;
                m.Call("Awake");
            }
            foreach (Transform child in go.transform.children.ToList())
            {
                AwakeTree(child.gameObject);
            }
        }

        /// <summary>
        /// Scripts get no OnDestroy call here, unlike in Unity.
        /// </summary>
        static void Kill(GameObject go)
        {
            go.destroyed = true;
            go.transform.Attach(null);
            objects.Remove(go);
            foreach (Transform child in go.transform.children.ToList())
            {
                Kill(child.gameObject);
            }
        }
    }
}
