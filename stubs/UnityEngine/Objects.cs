// Stand-in for the Unity engine's object model: Object, GameObject, components, transforms and behaviours.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        public virtual string name { get; set; }

        // Unity's rule: a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b) => ReferenceEquals(Alive(a), Alive(b));
        public static bool operator !=(Object a, Object b) => !(a == b);
        static Object Alive(Object o) => o is null || o.destroyed ? null : o;

        public static void Destroy(Object obj) => Destroy(obj, 0f);

        public static void Destroy(Object obj, float t)
        {
            if (obj is null) return;
            Engine.destroys.Add((obj, Time.time + t));
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            // Only a GameObject can be copied here; a component as the original throws
            // InvalidCastException, unlike Unity, which copies its object and returns the copied
            // component.
            GameObject copy = Engine.Copy((GameObject)(Object)original, null);
            Engine.Awaken(copy);
            return (T)(Object)copy;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;
        internal int scene;
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            // Each object gets a RectTransform in this stub, while Unity's new GameObject gets a
            // plain Transform.
            transform = new RectTransform { gameObject = this };
            components.Add(transform);
            Engine.AddRoot(this);
        }

        public bool activeSelf => active;

        public bool activeInHierarchy
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                    if (!t.gameObject.active) return false;
                return Engine.roots.Contains(transform.Root.gameObject);
            }
        }

        /// <summary>
        /// Only sets the flag, so Awake of newly active behaviours waits for the next Engine.Frame,
        /// unlike Unity, which runs it inside SetActive.
        /// </summary>
        public void SetActive(bool value) => active = value;

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (c is T t) return t;
            return default;
        }

        public Component GetComponent(Type type) => components.Find(type.IsInstanceOfType);

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T { gameObject = this };
            components.Add(c);
            if (Engine.building == 0 && activeInHierarchy) Engine.Awaken(this);
            return c;
        }

        public void SendMessage(string methodName, object value)
        {
            foreach (Component c in components.ToArray())
            {
                MethodInfo m = c is MonoBehaviour ? Engine.FindMethod(c.GetType(), methodName, 1) : null;
                m?.Invoke(c, new[] { value });
            }
        }

        public static GameObject Find(string name)
        {
            foreach (GameObject root in Engine.OrderedRoots())
            {
                GameObject found = Find(root, name);
                if (found != null) return found;
            }
            return null;
        }

        static GameObject Find(GameObject obj, string name)
        {
            if (!obj.active) return null;
            if (obj.name == name) return obj;
            foreach (Transform child in obj.transform.children)
            {
                GameObject found = Find(child.gameObject, name);
                if (found != null) return found;
            }
            return null;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> children = new List<Transform>();
        public Transform parent { get; private set; }
        public Vector3 position;

        internal Transform Root => parent == null ? this : parent.Root;

        // The object becomes the parent's last child.
        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            if (parent != null) parent.children.Remove(this);
            else Engine.roots.Remove(gameObject);
            parent = newParent;
            if (newParent != null) newParent.children.Add(this);
            else Engine.AddRoot(gameObject);
        }

        public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
        public Vector2 anchoredPosition;
        public Vector2 offsetMax;
        public Rect rect => new Rect(0f, 0f, sizeDelta.x, sizeDelta.y);
    }

    public class Behaviour : Component
    {
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
    }

    public sealed class Coroutine
    {
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal MonoBehaviour owner;
        internal object wait;
        internal int frame;
        internal float resumeAt;
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class MultilineAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class RequireComponent : Attribute
    {
        /// <summary>
        /// The type is ignored, so AddComponent adds no required component, unlike Unity, which
        /// adds it.
        /// </summary>
        public RequireComponent(Type type) { }
    }
}
