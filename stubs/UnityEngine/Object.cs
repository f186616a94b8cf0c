// Stand-in for Unity's object model: Object, GameObject, Component, Behaviour, MonoBehaviour.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute { public Type m_Type0; public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; } }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute { }

    public class Object
    {
        internal bool destroyed;
        string _name = "";
        public virtual string name { get => _name; set => _name = value; }

        // Unity's null: a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool an = a is null || a.destroyed, bn = b is null || b.destroyed;
            return an || bn ? an && bn : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => o != null;

        /// <summary>
        /// Only GameObjects and components can be cloned here; any other Object throws the
        /// ArgumentException meant for null, whereas Unity clones it.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object => (T)GameObject.Clone(original, null, default);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => (T)GameObject.Clone(original, position, rotation);

        public static void Destroy(Object obj, float t = 0) { if (obj != null) EngineLoop.destroys.Add((obj, Time.t + t)); }

        /// <summary>
        /// A child object marks its root as kept here; Unity accepts only root objects or their
        /// components, and warns otherwise.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            var t = (target as GameObject ?? (target as Component)?.gameObject)?.transform;
            while (t?.p != null) t = t.p;
            if (t != null) t.gameObject.keep = true;
        }

        public static Object FindObjectOfType(Type type) => FindObjectsOfType(type).FirstOrDefault();
        public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));
        public static T[] FindObjectsOfType<T>() where T : Object => FindObjectsOfType(typeof(T)).Cast<T>().ToArray();
        /// <summary>
        /// Only components are searched here, so asking for GameObject finds nothing; Unity also
        /// returns GameObjects.
        /// </summary>
        static IEnumerable<Component> FindObjectsOfType(Type type) =>
            GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.comps).Where(type.IsInstanceOfType);
    }

    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> comps = new List<Component>();
        internal bool keep;
        public Transform transform { get; internal set; }
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.p == null || transform.p.gameObject.activeInHierarchy);

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) { this.name = name; Attach(transform = new Transform()); all.Add(this); }
        GameObject(bool raw) { }

        void Attach(Component c) { c.gameObject = this; comps.Add(c); }

        public void SetActive(bool value)
        {
            if (value == activeSelf) return;
            bool was = activeInHierarchy;
            activeSelf = value;
            if (was != activeInHierarchy) Changed(!was);
        }

        internal void Changed(bool on)
        {
            foreach (var c in comps.ToArray())
                if (c is Behaviour b) { if (on) b.Up(); else b.Down(true); }
            foreach (var t in transform.children.ToArray())
                if (t.gameObject.activeSelf && (!on || activeInHierarchy)) t.gameObject.Changed(on);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type)
        {
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(r.m_Type0) == null) AddComponent(r.m_Type0);
            if (type == typeof(RectTransform)) return transform as RectTransform ?? transform.ToRect();
            var c = (Component)Activator.CreateInstance(type, true);
            Attach(c);
            if (c is MonoBehaviour m) EngineLoop.behaviours.Add(m);
            (c as Behaviour)?.Up();
            return c;
        }

        public Component GetComponent(Type type) => comps.FirstOrDefault(type.IsInstanceOfType);
        public T GetComponent<T>() => GetComponent(typeof(T)) is T c ? c : default;

        /// <summary>
        /// Only an exact name match counts here; Unity also accepts a path with '/' separators.
        /// </summary>
        public static GameObject Find(string name) => all.FirstOrDefault(g => g.name == name && g.activeInHierarchy);

        public void SendMessage(string methodName) => Send(methodName, new object[0]);
        public void SendMessage(string methodName, object value) => Send(methodName, new[] { value });
        void Send(string m, object[] args)
        {
            if (!activeInHierarchy) return;
            bool any = false;
            foreach (var c in comps.ToArray())
                if (c is MonoBehaviour b && !b.destroyed) any |= EngineLoop.Call(b, m, args);
            if (!any) Debug.LogError($"SendMessage {m} has no receiver!");
        }

        internal void Kill()
        {
            if (destroyed) return;
            if (activeInHierarchy) Changed(false);
            Bury();
            transform.p?.children.Remove(transform);
        }
        void Bury()
        {
            foreach (var c in comps.ToArray())
                if (c is MonoBehaviour b && b.awoken) EngineLoop.Call(b, "OnDestroy", new object[0]);
            foreach (var t in transform.children.ToArray()) t.gameObject.Bury();
            destroyed = true;
            foreach (var c in comps) c.destroyed = true;
            all.Remove(this);
        }

        internal static Object Clone(Object original, Vector3? pos, Quaternion rot)
        {
            var src = original as GameObject ?? (original as Component)?.gameObject
                ?? throw new ArgumentException("The Object you want to instantiate is null.");
            var map = new Dictionary<Object, Object>();
            var root = Copy(src, map);
            root.name = src.name + "(Clone)";
            foreach (var pair in map)
                if (pair.Value is Component c) Remap(c, map);
            root.transform.lp = pos ?? src.transform.position;
            root.transform.lr = pos.HasValue ? rot : src.transform.rotation;
            EngineLoop.behaviours.AddRange(map.Values.OfType<MonoBehaviour>());
            if (root.activeSelf) root.Changed(true);
            return map[original];
        }

        static GameObject Copy(GameObject s, Dictionary<Object, Object> map)
        {
            var g = new GameObject(true) { name = s.name, activeSelf = s.activeSelf };
            map[s] = g;
            foreach (var c in s.comps)
            {
                var k = c.Copy();
                g.Attach(k);
                k.Cloned();
                map[c] = k;
            }
            g.transform = (Transform)map[s.transform];
            foreach (var ch in s.transform.children)
            {
                var cg = Copy(ch.gameObject, map);
                cg.transform.p = g.transform;
                g.transform.children.Add(cg.transform);
            }
            all.Add(g);
            return g;
        }

        // Points references into the original hierarchy at the clone's counterparts.
        static void Remap(Component c, Dictionary<Object, Object> map)
        {
            for (var t = c.GetType(); t.Assembly != typeof(Object).Assembly; t = t.BaseType)
                foreach (var f in t.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public
                    | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly))
                {
                    var v = f.GetValue(c);
                    if (v is Object o && map.TryGetValue(o, out var n)) f.SetValue(c, n);
                    else if (v is Object[] a)
                    {
                        var b = (Array)a.Clone();
                        for (int i = 0; i < a.Length; i++)
                            if (a[i] is Object e && map.TryGetValue(e, out var m)) b.SetValue(m, i);
                        f.SetValue(c, b);
                    }
                }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        /// <summary>
        /// MemberwiseClone copies every field, private and non-serialized ones included, and shares
        /// referenced objects such as lists; Unity's Instantiate copies only serialized fields.
        /// </summary>
        internal Component Copy() => (Component)MemberwiseClone();
        internal virtual void Cloned() { }
    }

    public class Behaviour : Component
    {
        internal bool awoken, live, started;
        bool _enabled = true;
        public bool enabled
        {
            get => _enabled;
            set { if (_enabled == value) return; _enabled = value; if (value) Up(); else Down(false); }
        }

        // Awake and OnEnable once the object is active in the hierarchy.
        internal void Up()
        {
            if (destroyed || !gameObject.activeInHierarchy) return;
            if (!awoken) { awoken = true; Send("Awake"); }
            if (_enabled && !live && gameObject.activeInHierarchy) { live = true; Send("OnEnable"); }
        }
        internal void Down(bool stop)
        {
            if (live) { live = false; Send("OnDisable"); }
            if (stop) EngineLoop.Stop(this, null);
        }
        void Send(string m) { if (this is MonoBehaviour b) EngineLoop.Call(b, m, new object[0]); }
        internal override void Cloned() { awoken = live = started = false; }
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine) => EngineLoop.StartCo(this, routine, null);
        public Coroutine StartCoroutine(string methodName)
        {
            var m = EngineLoop.Find(GetType(), methodName, 0);
            if (m != null && gameObject.activeInHierarchy) return EngineLoop.StartCo(this, (IEnumerator)m.Invoke(this, null), methodName);
            Debug.LogError($"Coroutine '{methodName}' couldn't be started!");
            return null;
        }
        public void StopCoroutine(string methodName) => EngineLoop.Stop(this, methodName);
        public void Invoke(string methodName, float time) => EngineLoop.invokes.Add((this, methodName, Time.t + time));
    }

    public class YieldInstruction { }
    public sealed class WaitForSeconds : YieldInstruction { internal float s; public WaitForSeconds(float seconds) { s = seconds; } }
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal string name;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal double at;
        internal int frame;
        internal bool done;
        internal Coroutine wait;
    }
}
