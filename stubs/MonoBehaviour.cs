// Stand-in for the Unity engine: MonoBehaviour (lifecycle methods found by reflection) and coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool started;
        /// <summary>
        /// Only these five messages are ever sent; LateUpdate, FixedUpdate, OnDestroy and any other
        /// Unity message a script declares never run in this stub.
        /// </summary>
        static readonly string[] names = { "Awake", "OnEnable", "Start", "Update", "OnDisable" };
        static readonly Dictionary<Type, MethodInfo[]> cache = new();

        internal void Call(int i)
        {
            var t = GetType();
            if (!cache.TryGetValue(t, out var ms)) cache[t] = ms = Array.ConvertAll(names, n => Find(t, n));
            if (ms[i]?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null) is IEnumerator e) StartCoroutine(e);
        }
        static MethodInfo Find(Type t, string n)
        {
            for (; t != typeof(MonoBehaviour); t = t.BaseType)
            {
                var m = t.GetMethod(n, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (m != null) return m;
            }
            return null;
        }
        internal override void DoAwake() => Call(0);
        internal override void DoEnable() => Call(1);
        internal override void DoDisable() => Call(4);

        public Coroutine StartCoroutine(IEnumerator routine) => Coroutine.Start(this, routine);
        public void StopAllCoroutines()
        {
            foreach (var c in Coroutine.all) if (ReferenceEquals(c.owner, this)) c.stop = true;
        }
    }

    public sealed class Coroutine
    {
        internal static readonly List<Coroutine> all = new();
        internal MonoBehaviour owner;
        readonly Stack<IEnumerator> stack = new();
        object wait;
        double until;
        int frame;
        internal bool done, stop;

        // 立即运行到第一个 yield；物体未激活时不启动（同 Unity）
        internal static Coroutine Start(MonoBehaviour m, IEnumerator e)
        {
            if (!m.go.on) return null;
            var c = new Coroutine { owner = m };
            c.stack.Push(e);
            c.Run();
            if (!c.done && !c.stop) all.Add(c);
            return c;
        }

        void Run()
        {
            while (stack.Count > 0)
            {
                if (stop) return;
                var e = stack.Peek();
                if (!e.MoveNext()) { stack.Pop(); continue; }
                if (e.Current is IEnumerator n) { stack.Push(n); continue; }
                wait = e.Current;
                frame = PlayerLoop.frame;
                if (wait is WaitForSeconds w) until = Time.t + w.s;
                return;
            }
            done = true;
            foreach (var c in all.ToArray()) if (c.wait == this && !c.stop && !c.done) c.Run(); // 等它的协程同帧继续
        }

        internal static void Tick()
        {
            foreach (var c in all.ToArray())
            {
                if (c.stop || c.done || c.frame == PlayerLoop.frame) continue;
                if (!c.owner || !c.owner.go.on) { c.stop = true; continue; }
                if (c.wait switch
                {
                    WaitForSeconds => Time.t >= c.until - 1e-5,
                    Coroutine k => k.done,
                    AsyncOperation a => a.isDone,
                    _ => true
                }) c.Run();
            }
            all.RemoveAll(c => c.done || c.stop);
        }
    }

    public sealed class WaitForSeconds
    {
        internal float s;
        public WaitForSeconds(float seconds) => s = seconds;
    }

    /// <summary>
    /// A coroutine yielding this resumes in the next frame's tick, not at the end of the current
    /// frame as in Unity.
    /// </summary>
    public sealed class WaitForEndOfFrame { }
}
