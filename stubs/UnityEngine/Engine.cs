// Plain stand-in for the Unity engine: the scene, its objects and components, and the frame loop that the player runs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static readonly List<GameObject> Objects = new List<GameObject>();
        // The player's builder of scene n.
        public static Action<int> Build;
        internal static readonly List<IEnumerator> Routines = new List<IEnumerator>();
        internal static readonly List<Repeat> Repeats = new List<Repeat>();
        internal static int pendingLevel = -1;

        public static void Load(int level)
        {
            Objects.Clear();
            Routines.Clear();
            Repeats.Clear();
            Time.timeSinceLevelLoad = 0;
            Application.loadedLevel = level;
            Build(level);
            Send("Awake");
            Send("Start");
        }

        // One frame: Update, coroutines, OnGUI, the invokes that are due, then the level asked for.
        public static void Frame()
        {
            Time.deltaTime = Time.timeScale / Application.targetFrameRate;
            Time.time += Time.deltaTime;
            Time.timeSinceLevelLoad += Time.deltaTime;
            Send("Update");
            Routines.RemoveAll(r => !r.MoveNext());
            GUI.Drawn.Clear();
            Send("OnGUI");
            foreach (Repeat r in Repeats.Where(r => r.Next <= Time.time).ToList())
            {
                r.Next += r.Rate;
                Call(r.Owner, r.Method);
            }
            if (pendingLevel >= 0)
            {
                int level = pendingLevel;
                pendingLevel = -1;
                Load(level);
            }
        }

        // Calls the message by name on every component of the scene, as Unity does.
        static void Send(string message)
        {
            foreach (Component c in Objects.ToList().SelectMany(o => o.components.ToList()))
            {
                Call(c, message);
            }
        }

        static void Call(object target, string method)
        {
            target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(target, null);
        }
    }

    internal class Repeat
    {
        public MonoBehaviour Owner;
        public string Method;
        public float Next, Rate;
    }

    public class Object
    {
        public virtual string name { get; set; }

        // Removes the object and its children from the scene.
        public static void Destroy(Object obj)
        {
            // Removes the object at once, whereas Unity destroys it at the end of the frame; the
            // argument must be a GameObject here, so destroying a component throws, unlike Unity,
            // which removes just that component.
            Engine.Objects.RemoveAll(o => o.transform.IsChildOf(((GameObject)obj).transform));
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            Engine.Objects.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            // As Unity's serializer does, each null public GUIStyle field gets a new GUIStyle.
            foreach (FieldInfo f in typeof(T).GetFields().Where(f => f.FieldType == typeof(GUIStyle) && f.GetValue(component) == null))
            {
                f.SetValue(component, new GUIStyle());
            }
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class MonoBehaviour : Component
    {
        // Runs the routine to its first yield, then a step each frame.
        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                // Whatever the routine yields is ignored and it resumes the next frame, unlike
                // Unity, which waits on what is yielded, such as a WaitForSeconds running out.
                Engine.Routines.Add(routine);
            }
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Engine.Repeats.Add(new Repeat { Owner = this, Method = methodName, Next = Time.time + time, Rate = repeatRate });
        }

        public void CancelInvoke()
        {
            Engine.Repeats.RemoveAll(r => r.Owner == this);
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        // Degrees: x is the pitch (positive looks down), y the yaw (positive turns right).
        public Vector3 eulerAngles;
        public Transform parent;
        public Transform root => parent == null ? this : parent.root;
        public Vector3 forward
        {
            get
            {
                float x = eulerAngles.x * Mathf.Deg2Rad, y = eulerAngles.y * Mathf.Deg2Rad;
                return new Vector3(Mathf.Sin(y) * Mathf.Cos(x), -Mathf.Sin(x), Mathf.Cos(y) * Mathf.Cos(x));
            }
        }

        public bool IsChildOf(Transform other)
        {
            return this == other || (parent != null && parent.IsChildOf(other));
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class RequireComponent : Attribute
    {
        /// <summary>
        /// The type is ignored, so AddComponent never adds the required component, unlike Unity,
        /// which does.
        /// </summary>
        public RequireComponent(Type type)
        {
        }
    }
}
