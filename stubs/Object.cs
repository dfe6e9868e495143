// Stand-in for the Unity engine: Object, GameObject, Component, Behaviour (plain objects, no renderer, no serializer).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
    public class Object
    {
        internal bool dead;
        public virtual string name { get; set; }

        static bool Null(Object o) => o is null || o.dead;
        public static implicit operator bool(Object o) => !Null(o);
        public static bool operator ==(Object a, Object b) => Null(a) || Null(b) ? Null(a) && Null(b) : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => base.Equals(o);
        public override int GetHashCode() => base.GetHashCode();

        public static T Instantiate<T>(T original) where T : Object => (T)Instantiate((Object)original);

        // 深拷贝层级：组件逐个 MemberwiseClone，指向源层级内部的字段改指克隆
        public static Object Instantiate(Object original)
        {
            if (original is Component c) return ((GameObject)Instantiate(c.go)).comps[c.go.comps.IndexOf(c)];
            // Objects that are neither game objects nor components get a shallow copy here,
            // whereas Unity duplicates assets such as ScriptableObjects through serialization.
            if (!(original is GameObject src)) return (Object)original.MemberwiseClone();
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            void Add(GameObject g)
            {
                map[g] = g.MemberwiseClone();
                foreach (var k in g.comps) map[k] = k.MemberwiseClone();
                foreach (var t in g.tf.kids) Add(t.go);
            }
            Add(src);
            foreach (var n in map.Values)
            {
                // Every instance field is carried over, private and non-serialized ones included,
                // whereas Unity's Instantiate copies only serialized fields and leaves the rest as
                // a fresh instance has them.
                foreach (var f in Fields(n.GetType())) f.SetValue(n, Map(f.GetValue(n), map));
                if (n is GameObject g) g.on = g.ddol = false;
                else if (n is Component k) { k.awoken = k.live = false; if (k is MonoBehaviour m) m.started = false; }
            }
            var r = (GameObject)map[src];
            r.name += "(Clone)";
            r.tf.p = null;
            PlayerLoop.roots.Add(r.tf);
            r.Refresh();
            return r;
        }

        static readonly Dictionary<Type, List<FieldInfo>> fields = new();
        static List<FieldInfo> Fields(Type t)
        {
            if (!fields.TryGetValue(t, out var l))
            {
                fields[t] = l = new List<FieldInfo>();
                for (var b = t; b != null; b = b.BaseType)
                    l.AddRange(b.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly));
            }
            return l;
        }

        static object Map(object v, Dictionary<object, object> m)
        {
            if (v == null || v is string) return v;
            if (m.TryGetValue(v, out var n)) return n;
            if (v is Delegate d && d.Target != null && d.GetInvocationList().Length == 1 && m.TryGetValue(d.Target, out var t)) return Delegate.CreateDelegate(d.GetType(), t, d.Method);
            if (v is Array a)
            {
                a = (Array)a.Clone();
                for (int i = 0; i < a.Length; i++) a.SetValue(Map(a.GetValue(i), m), i);
                return a;
            }
            if (v is IList l)
            {
                var c = (IList)Activator.CreateInstance(v.GetType());
                foreach (var e in l) c.Add(Map(e, m));
                return c;
            }
            if (v is UnityEvent u) return new UnityEvent { calls = (List<UnityAction>)Map(u.calls, m) };
            return v;
        }

        /// <summary>
        /// Destruction happens at once, so the object compares equal to null right after the call;
        /// Unity defers it to the end of the current frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject g)
            {
                g.SetActive(false);
                Kill(g);
                g.tf.Sibs.Remove(g.tf);
            }
            else if (obj is Component c)
            {
                // Destroying a Transform is silently ignored in this stub; Unity refuses it with
                // an error message.
                if (c is Transform) return;
                if (c.live) { c.live = false; c.DoDisable(); }
                c.go.comps.Remove(c);
                c.dead = true;
            }
            else if (obj is not null) obj.dead = true;
        }

        internal static void Kill(GameObject g)
        {
            g.dead = true;
            g.on = false;
            foreach (var c in g.comps) { c.dead = true; c.live = false; }
            foreach (var k in g.tf.kids) Kill(k.go);
        }

        public static void DontDestroyOnLoad(Object target) => ((target as Component)?.go ?? (GameObject)target).ddol = true;
    }

    public class GameObject : Object
    {
        internal Transform tf;
        internal List<Component> comps = new();
        internal bool on, ddol;
        bool act = true;

        public GameObject(string name)
        {
            this.name = name;
            comps.Add(tf = new Transform { go = this });
            PlayerLoop.roots.Add(tf);
            Refresh();
        }

        public Transform transform => tf;
        public GameObject gameObject => this;
        public bool activeSelf => act;
        public bool activeInHierarchy => act && (tf.p is null || tf.p.go.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (act == value) return;
            act = value;
            Refresh();
        }

        public T AddComponent<T>() where T : Component
        {
            var c = Activator.CreateInstance<T>();
            c.go = this;
            if (c is Transform t)
            {
                var o = tf;
                t.p = o.p; t.kids = o.kids; t.localPosition = o.localPosition; t.localScale = o.localScale; t.le = o.le;
                foreach (var k in t.kids) k.p = t;
                var s = o.Sibs;
                s[s.IndexOf(o)] = t;
                comps[comps.IndexOf(o)] = t;
                tf = t;
                o.dead = true;
                return c;
            }
            comps.Add(c);
            c.Sync();
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (var c in comps) if (c is T t) return t;
            return default;
        }

        // 按激活状态补发 Awake / OnEnable / OnDisable，子物体随后
        internal void Refresh()
        {
            if (SceneManager.building) return;
            bool was = on;
            on = !dead && activeInHierarchy;
            foreach (var c in comps.ToArray()) c.Sync();
            if (was && !on) foreach (var k in Coroutine.all) if (ReferenceEquals(k.owner.go, this)) k.stop = true;
            foreach (var k in tf.kids.ToArray()) k.go.Refresh();
        }
    }

    public class Component : Object
    {
        internal GameObject go;
        internal bool awoken, live;

        public GameObject gameObject => go;
        public Transform transform => go.tf;
        public override string name { get => go.name; set => go.name = value; }
        public T GetComponent<T>() => go.GetComponent<T>();

        internal virtual bool On => true;
        internal void Sync()
        {
            if (!awoken && go.on) { awoken = true; DoAwake(); }
            bool w = go.on && On && !dead;
            if (w == live) return;
            live = w;
            if (w) DoEnable(); else DoDisable();
        }
        internal virtual void DoAwake() { }
        internal virtual void DoEnable() { }
        internal virtual void DoDisable() { }
    }

    public class Behaviour : Component
    {
        bool en = true;
        public bool enabled { get => en; set { en = value; Sync(); } }
        internal override bool On => en;
    }
}
