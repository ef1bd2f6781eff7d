// Stand-in for the Unity engine (UnityEngine): only the members the game's scripts call, plus the
// host's part that Unity itself plays: Host.LoadScene builds a scene and wakes its scripts,
// Host.Step runs one frame (Start/Update, coroutines, Invoke timers, tweens), Host.Press holds a key
// down for one frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static T FindObjectOfType<T>()
        {
            return GameObject.All.Where(g => g.activeSelf).SelectMany(g => g.components).OfType<T>().FirstOrDefault();
        }

        // As in Unity, an object of an unloaded scene compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            return ReferenceEquals(a, b) || (a is null || a.destroyed) && (b is null || b.destroyed);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }
    }

    public class GameObject : Object
    {
        internal static List<GameObject> All = new List<GameObject>();
        internal List<Component> components = new List<Component>();
        public Transform transform;
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            All.Add(this);
            transform = AddComponent<Transform>();
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            c.name = name;
            components.Add(c);
            if (activeSelf && !Host.loading)
            {
                (c as MonoBehaviour)?.Wake();
            }
            return c;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// Only this object's own scripts are switched; children keep their state and can still be
        /// found by Find, unlike Unity, where deactivating a parent deactivates its whole
        /// hierarchy.
        /// </summary>
        public void SetActive(bool value)
        {
            if (value == activeSelf)
            {
                return;
            }
            activeSelf = value;
            foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToArray())
            {
                if (value)
                {
                    b.Wake();
                }
                else if (b.awake)
                {
                    Host.coroutines.RemoveAll(c => c.owner == b);
                    b.Call("OnDisable");
                }
            }
        }

        /// <summary>
        /// Calls the named method, private ones too, on every script of this object; as Unity logs
        /// an error when no script has it, this throws.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            bool received = false;
            foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToArray())
            {
                received |= b.Call(methodName, value) != null;
            }
            if (!received)
            {
                throw new MissingMethodException("SendMessage " + methodName + " has no receiver!");
            }
        }

        public static GameObject Find(string name)
        {
            // A name containing '/' is compared whole here, unlike Unity, which reads it as a path
            // through parents.
            return All.FirstOrDefault(g => g.activeSelf && g.name == name);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Transform : Component
    {
        Transform parentTran;
        List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Quaternion localRotation;

        public Vector3 position
        {
            // The world position only adds the parents' local positions and ignores their rotation
            // and scale, which Unity applies.
            get { return parentTran == null ? localPosition : parentTran.position + localPosition; }
            set { localPosition = parentTran == null ? value : value - parentTran.position; }
        }

        public Transform parent
        {
            get { return parentTran; }
            set
            {
                // localPosition is kept, so the world position moves with the new parent, unlike
                // Unity's parent setter, which keeps the world position.
                parentTran?.children.Remove(this);
                parentTran = value;
                value?.children.Add(this);
            }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool awake, started;

        internal void Wake()
        {
            if (!awake)
            {
                awake = true;
                Call("Awake");
            }
            Call("OnEnable");
        }

        /// <summary>
        /// Calls the named method of this script or its base classes; null when there is none.
        /// </summary>
        internal object Call(string methodName, object value = null)
        {
            for (Type t = GetType(); t != null; t = t.BaseType)
            {
                MethodInfo m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(i => i.Name == methodName);
                if (m != null)
                {
                    return m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { value }, null) ?? true;
                }
            }
            return null;
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine c = new Coroutine { owner = this, routine = routine };
            Host.coroutines.Add(c);
            c.Next();
            return c;
        }

        /// <summary>
        /// Only this form can be stopped by StopCoroutine(methodName).
        /// </summary>
        public Coroutine StartCoroutine(string methodName)
        {
            Coroutine c = StartCoroutine((IEnumerator)Call(methodName));
            c.methodName = methodName;
            return c;
        }

        public void StopCoroutine(string methodName)
        {
            Host.coroutines.RemoveAll(c => c.owner == this && c.methodName == methodName);
        }

        public void Invoke(string methodName, float time)
        {
            Host.invokes.Add(new Coroutine { owner = this, methodName = methodName, wait = time });
        }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal string methodName;
        internal IEnumerator routine;
        internal float wait;

        internal void Next()
        {
            if (!routine.MoveNext())
            {
                Host.coroutines.Remove(this);
            }
            else
            {
                // Yielding a Coroutine or an IEnumerator waits only one frame here; Unity waits
                // until that routine finishes.
                wait = routine.Current is WaitForSeconds w ? w.seconds : 0f;
            }
        }
    }

    public static class Host
    {
        internal static bool loading;
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        internal static List<Coroutine> invokes = new List<Coroutine>();

        /// <summary>
        /// Unloads the scene there is, lets build make the new one's objects and set their fields,
        /// then wakes the scripts of its active objects (Awake, OnEnable), as loading a scene does.
        /// </summary>
        public static void LoadScene(Action build)
        {
            foreach (GameObject g in GameObject.All)
            {
                g.destroyed = true;
                g.components.ForEach(c => c.destroyed = true);
            }
            GameObject.All.Clear();
            coroutines.Clear();
            invokes.Clear();
            Holoville.HOTween.Core.Tweener.Running.Clear();
            loading = true;
            build();
            loading = false;
            foreach (MonoBehaviour b in GameObject.All.Where(g => g.activeSelf).SelectMany(g => g.components).OfType<MonoBehaviour>().ToArray())
            {
                b.Wake();
            }
        }

        /// <summary>
        /// One frame of dt seconds.
        /// </summary>
        public static void Step(float dt)
        {
            Time.deltaTime = dt;
            Coroutine[] running = coroutines.ToArray();
            foreach (MonoBehaviour b in GameObject.All.Where(g => g.activeSelf).SelectMany(g => g.components).OfType<MonoBehaviour>().ToArray())
            {
                // Start and Update alternate script by script here, whereas Unity runs all pending
                // Start calls of a frame before any Update.
                if (!b.started)
                {
                    b.started = true;
                    b.Call("Start");
                }
                b.Call("Update");
            }
            foreach (Coroutine c in running)
            {
                if (coroutines.Contains(c) && (c.wait -= dt) < 1e-4f)
                {
                    c.Next();
                }
            }
            foreach (Coroutine i in invokes.ToArray())
            {
                if ((i.wait -= dt) < 1e-4f)
                {
                    invokes.Remove(i);
                    i.owner.Call(i.methodName);
                }
            }
            Holoville.HOTween.Core.Tweener.StepAll(dt);
            Input.down.Clear();
        }

        /// <summary>
        /// Frames of 0.05 s for the given time.
        /// </summary>
        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / 0.05f); i > 0; i--)
            {
                Step(0.05f);
            }
        }

        public static void Press(KeyCode key)
        {
            Input.down.Add(key);
            Step(0.05f);
        }
    }

    public static class Application
    {
        /// <summary>
        /// A fixed folder under the program's directory, not Unity's per-platform user data path.
        /// </summary>
        public static string persistentDataPath = System.IO.Path.Combine(AppContext.BaseDirectory, "PersistentData");
    }

    public static class Time
    {
        public static float deltaTime;
    }

    public enum KeyCode { A, D, Escape }

    public static class Input
    {
        internal static HashSet<KeyCode> down = new HashSet<KeyCode>();

        public static bool GetKeyDown(KeyCode key)
        {
            return down.Contains(key);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class HideInInspector : Attribute
    {
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider
    {
        public Vector3 size;
    }

    public class Material : Object
    {
    }

    public class Renderer : Component
    {
        public Material material;
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying;

        public void Play()
        {
            // isPlaying stays true once set because nothing here stops the system; in Unity it
            // turns false when a non-looping system ends.
            isPlaying = true;
        }
    }

    public class TextMesh : Component
    {
        public string text;
        public Color color;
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

        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 one { get { return new Vector3(1, 1, 1); } }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            return a + (b - a) * t;
        }

        public override string ToString()
        {
            return string.Format("({0:F1}, {1:F1}, {2:F1})", x, y, z);
        }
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

        public static Color Lerp(Color x, Color y, float t)
        {
            return new Color(x.r + (y.r - x.r) * t, x.g + (y.g - x.g) * t, x.b + (y.b - x.b) * t, x.a + (y.a - x.a) * t);
        }
    }

    public struct Quaternion
    {
        public Vector3 eulerAngles;

        public static Quaternion Euler(Vector3 euler)
        {
            return new Quaternion { eulerAngles = euler };
        }
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }

    public static class Mathf
    {
        public static int CeilToInt(float f)
        {
            return (int)Math.Ceiling(f);
        }
    }
}
