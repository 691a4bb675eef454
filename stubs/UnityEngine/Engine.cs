// Stand-in for the Unity player loop: scenes, Awake/Start/Update, coroutines, delayed destroys; the host drives it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static readonly string[] BuildOrder = { "0_Top", "1_main", "2_WebView", "3_End" };

        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<(Object obj, float at)> destroys = new List<(Object, float)>();
        internal static readonly List<Func<bool>> tickers = new List<Func<bool>>();
        static readonly List<Coroutine> routines = new List<Coroutine>();
        static readonly List<(string name, bool additive)> loads = new List<(string, bool)>();
        static readonly List<(string name, int id)> scenes = new List<(string, int)>();
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        internal static int building;
        static int sceneCount, frameCount;

        public static void RegisterScene(string name, Action builder) => builders[name] = builder;

        public static IEnumerable<string> LoadedScenes => scenes.Select(s => s.name);

        // Roots of the loaded scenes, oldest scene first.
        public static IEnumerable<GameObject> OrderedRoots() =>
            roots.OrderBy(r => scenes.FindIndex(s => s.id == r.scene)).ToArray();

        // Something still waits: a coroutine, a tween, a destroy, a scene load or a Start.
        public static bool Busy =>
            routines.Count > 0 || tickers.Count > 0 || destroys.Count > 0 || loads.Count > 0
            || Behaviours().Any(b => !b.started);

        // Forgets every object, scene and pending work, as a fresh start of the player.
        public static void Reset()
        {
            foreach (GameObject root in roots.ToArray()) DestroyNow(root);
            destroys.Clear();
            tickers.Clear();
            routines.Clear();
            loads.Clear();
            scenes.Clear();
            Time.time = 0f;
        }

        // Takes an object out of the scene, to be copied in by Instantiate.
        public static void MakePrefab(GameObject obj) => roots.Remove(obj);

        internal static void AddRoot(GameObject obj)
        {
            obj.scene = building != 0 ? building : scenes.Count > 0 ? scenes[0].id : 0;
            roots.Add(obj);
        }

        internal static void LoadScene(string name, bool additive) => loads.Add((name, additive));

        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            frameCount++;
            foreach (GameObject root in roots.ToArray()) Awaken(root);
            MonoBehaviour[] behaviours = Behaviours().ToArray();
            foreach (MonoBehaviour b in behaviours.Where(b => !b.started))
            {
                b.started = true;
                if (Call(b, "Start") is IEnumerator routine) StartCoroutine(b, routine);
            }
            foreach (MonoBehaviour b in behaviours)
                if (b.gameObject.activeInHierarchy && !b.destroyed) Call(b, "Update");
            foreach (Func<bool> ticker in tickers.ToArray())
                if (!ticker()) tickers.Remove(ticker);
            foreach (Coroutine c in routines.ToArray())
            {
                if (c.owner.destroyed) routines.Remove(c);
                else if (Ready(c) && Step(c)) routines.Remove(c);
            }
            foreach (var d in destroys.ToArray())
            {
                if (d.at > Time.time) continue;
                destroys.Remove(d);
                DestroyNow(d.obj);
            }
            foreach (var load in loads.ToArray())
            {
                loads.Remove(load);
                DoLoad(load.name, load.additive);
            }
        }

        static void DoLoad(string name, bool additive)
        {
            if (!additive)
            {
                foreach (GameObject root in roots.ToArray()) DestroyNow(root);
                scenes.Clear();
            }
            scenes.Add((name, ++sceneCount));
            building = sceneCount;
            // A name with no builder still creates an empty scene and, if not additive, destroys
            // the loaded objects, unlike Unity, which loads nothing for a scene missing from the
            // build.
            if (builders.TryGetValue(name, out Action builder)) builder();
            building = 0;
            foreach (GameObject root in roots.ToArray()) Awaken(root);
        }

        static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            obj.destroyed = true;
            if (obj is Component c)
            {
                c.gameObject.components.Remove(c);
                return;
            }
            if (!(obj is GameObject go)) return;
            if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
            else roots.Remove(go);
            foreach (Component comp in go.components) comp.destroyed = true;
            foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
        }

        static IEnumerable<MonoBehaviour> Behaviours() => OrderedRoots().SelectMany(Behaviours);

        static IEnumerable<MonoBehaviour> Behaviours(GameObject obj)
        {
            if (!obj.active) return Enumerable.Empty<MonoBehaviour>();
            return obj.components.OfType<MonoBehaviour>().ToArray()
                .Concat(obj.transform.children.ToArray().SelectMany(t => Behaviours(t.gameObject)));
        }

        // Runs Awake on the behaviours of an active object in the scene that have not had it yet.
        internal static void Awaken(GameObject obj)
        {
            if (building != 0 || !obj.activeInHierarchy) return;
            foreach (MonoBehaviour b in Behaviours(obj).Where(b => !b.awoken))
            {
                b.awoken = true;
                Call(b, "Awake");
            }
        }

        static object Call(MonoBehaviour b, string method) => FindMethod(b.GetType(), method, 0)?.Invoke(b, null);

        internal static MethodInfo FindMethod(Type type, string name, int parameters)
        {
            for (; type != null; type = type.BaseType)
            {
                MethodInfo m = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == parameters);
                if (m != null) return m;
            }
            return null;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine c = new Coroutine { owner = owner };
            c.stack.Push(routine);
            if (!Step(c)) routines.Add(c);
            return c;
        }

        // Runs the coroutine up to its next yield; true once it has ended.
        static bool Step(Coroutine c)
        {
            while (c.stack.Count > 0)
            {
                IEnumerator top = c.stack.Peek();
                if (!top.MoveNext())
                {
                    c.stack.Pop();
                    continue;
                }
                if (top.Current is IEnumerator nested)
                {
                    c.stack.Push(nested);
                    continue;
                }
                c.wait = top.Current;
                c.frame = frameCount;
                if (c.wait is WaitForSeconds w) c.resumeAt = Time.time + w.seconds;
                return false;
            }
            return true;
        }

        static bool Ready(Coroutine c)
        {
            if (frameCount <= c.frame) return false;
            switch (c.wait)
            {
                case WaitForSeconds _: return Time.time >= c.resumeAt;
                case WWW www: return www.isDone;
                case Coroutine other: return !routines.Contains(other);
                default: return true;
            }
        }

        // Copies an object with its children and components; fields are copied, a Button's listeners are not.
        internal static GameObject Copy(GameObject original, Transform parent)
        {
            GameObject copy = new GameObject(original.name + (parent == null ? "(Clone)" : ""));
            copy.active = original.active;
            if (parent != null) copy.transform.SetParent(parent, false);
            RectTransform from = (RectTransform)original.transform, to = (RectTransform)copy.transform;
            to.sizeDelta = from.sizeDelta;
            to.anchoredPosition = from.anchoredPosition;
            to.offsetMax = from.offsetMax;
            to.position = from.position;
            foreach (Component c in original.components.Skip(1))
            {
                Component clone = (Component)Activator.CreateInstance(c.GetType());
                // All instance fields are copied, private and unserialized ones too, and
                // references still point at the original's objects, unlike Unity, which copies
                // only serialized fields and points references within the copied hierarchy at the
                // copies.
                for (Type t = c.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        f.SetValue(clone, f.GetValue(c));
                if (clone is UI.Button button) button.onClick = new UI.Button.ButtonClickedEvent();
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            foreach (Transform child in original.transform.children) Copy(child.gameObject, copy.transform);
            return copy;
        }
    }
}
