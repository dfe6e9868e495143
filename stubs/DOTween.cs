// Small working replacement for DOTween: move and rotate tweens that the player loop advances with scaled time.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();
    /// <summary>
    /// Only Linear and InExpo exist here, while DOTween has many more eases; a tween without
    /// SetEase gets OutQuad in both.
    /// </summary>
    public enum Ease { Linear, InExpo }
    public enum RotateMode { Fast, FastBeyond360 }

    public class Tween
    {
        internal static readonly List<Tween> all = new();
        internal Transform target;
        internal float dur, t;
        internal int loops = 1, played;
        internal Ease? ease;
        internal TweenCallback onComplete;
        internal Func<Action<float>> setup;
        Action<float> apply;
        bool killed;

        /// <summary>
        /// Takes no complete flag, unlike DOTween's Kill(true), which jumps the tween to its end
        /// first.
        /// </summary>
        public void Kill() => killed = true;

        // 起点在第一次推进时取（同 DOTween）；目标被销毁则丢弃
        bool Step(float dt)
        {
            if (killed || !target) return false;
            apply ??= setup();
            t += dt;
            if (t < dur) { apply(E(t / dur)); return true; }
            if (loops < 0 || ++played < loops)
            {
                t = dur > 0 ? t % dur : 0;
                apply(E(dur > 0 ? t / dur : 1));
                return true;
            }
            apply(1);
            killed = true;
            onComplete?.Invoke();
            return false;
        }

        float E(float k) => ease switch
        {
            Ease.Linear => k,
            Ease.InExpo => k == 0 ? 0 : (float)Math.Pow(2, 10 * (k - 1)),
            _ => k * (2 - k) // DOTween 默认 OutQuad
        };

        internal static void Tick()
        {
            foreach (var w in all.ToArray()) if (!w.Step(Time.deltaTime)) all.Remove(w);
        }
    }

    public class Tweener : Tween { }

    public static class ShortcutExtensions
    {
        static Tweener Add(Transform t, float d, Func<Action<float>> s)
        {
            var w = new Tweener { target = t, dur = d, setup = s };
            Tween.all.Add(w);
            return w;
        }

        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration) => Add(target, duration, () =>
        {
            var a = target.position;
            return k => target.position = a + (endValue - a) * k;
        });

        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast) => Add(target, duration, () =>
        {
            var a = target.localEulerAngles;
            var v = endValue - a;
            if (mode == RotateMode.Fast) v = new Vector3(W(v.x), W(v.y), W(v.z));
            return k => target.localEulerAngles = a + v * k;
        });
        static float W(float x) => (x % 360 + 540) % 360 - 180;
    }

    public static class TweenSettingsExtensions
    {
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }
        public static T SetLoops<T>(this T t, int loops) where T : Tween { t.loops = loops; return t; }
    }
}
