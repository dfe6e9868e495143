// Stand-in for the Unity engine's player loop, the host's part: frames, clicks, drags, the back key, and a text dump of the screen (no renderer).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using DG.Tweening;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        public static float frameTime = 1 / 30f;
        internal static readonly List<Transform> roots = new();
        internal static int frame;
        internal static bool back;

        static List<Component> Live()
        {
            var l = new List<Component>();
            void W(Transform t)
            {
                if (!t.go.on) return;
                l.AddRange(t.go.comps);
                foreach (var k in t.kids) W(k);
            }
            foreach (var r in roots) W(r);
            return l;
        }

        // 顺序：时间、Start、Update、协程、补间、动画，最后清按键
        public static void RunFrame()
        {
            frame++;
            Time.unscaledDeltaTime = frameTime;
            Time.deltaTime = frameTime * Time.timeScale;
            Time.t += Time.deltaTime;
            SceneManager.Pending();
            var l = Live();
            foreach (var c in l) if (c is MonoBehaviour m && m.live && !m.started) { m.started = true; m.Call(2); }
            foreach (var c in l) if (c is MonoBehaviour m && m.live && m.started) m.Call(3);
            Coroutine.Tick();
            Tween.Tick();
            foreach (var c in Live()) if (c is Animator a && a.live) a.time += Time.deltaTime;
            back = false;
        }

        public static void Wait(float seconds)
        {
            for (int n = (int)Math.Ceiling(seconds / frameTime - 1e-3); n > 0; n--) RunFrame();
        }

        public static void PressBack()
        {
            back = true;
            RunFrame();
        }

        // 事件沿父链上找第一个有处理者的物体（同 EventSystem）；Button 排在其他处理者之后
        static void Send<T>(GameObject g, Action<T> a)
        {
            for (var t = g.tf; t != null; t = t.p)
            {
                var l = t.go.comps.FindAll(c => c is T && c.live);
                if (l.Count == 0) continue;
                foreach (var c in l.OrderBy(c => c is Button)) a((T)(object)c);
                return;
            }
        }

        static PointerEventData Pointer()
        {
            var p = new Vector2(Screen.width / 2, Screen.height / 2);
            return new PointerEventData { position = p, pressPosition = p };
        }

        /// <summary>
        /// The event goes straight to the given object and its parents, with none of the raycasting
        /// Unity's EventSystem does, so overlapping UI, raycast targets and the pointer position
        /// play no part.
        /// </summary>
        public static bool Click(GameObject go)
        {
            if (!go || !go.activeInHierarchy) return false;
            var e = Pointer();
            Send<IPointerClickHandler>(go, h => h.OnPointerClick(e));
            return true;
        }

        public static bool Drag(GameObject go, float dx)
        {
            if (!go || !go.activeInHierarchy) return false;
            var e = Pointer();
            Send<IBeginDragHandler>(go, h => h.OnBeginDrag(e));
            e.position.x += dx;
            e.delta = new Vector2(dx, 0);
            Send<IDragHandler>(go, h => h.OnDrag(e));
            Send<IEndDragHandler>(go, h => h.OnEndDrag(e));
            return true;
        }

        public static GameObject Find(string path)
        {
            int i = path.IndexOf('/');
            var r = roots.Find(t => t.name == (i < 0 ? path : path[..i]));
            return (r is null || i < 0 ? r : r.Find(path[(i + 1)..]))?.go;
        }

        // 渲染的替身：每个激活物体一行
        public static string Dump()
        {
            var sb = new StringBuilder();
            var inv = CultureInfo.InvariantCulture;
            void W(Transform t, string path, bool ui)
            {
                var g = t.go;
                if (!g.activeSelf) return;
                path += g.name;
                ui |= g.GetComponent<Canvas>() != null;
                sb.Append(path);
                void X<T>(Func<T, string> f)
                {
                    foreach (var c in g.comps)
                        if (c is T x && c.live && f(x) is var s && s != "") sb.Append(' ').Append(s);
                }
                X<Text>(x => "\"" + x.text?.Replace("\n", "\\n") + "\"");
                X<Image>(x => "[image" + (x.sprite ? " " + x.sprite.name : "") + " fill=" + x.fillAmount.ToString("F2", inv) + "]");
                X<RawImage>(x => x.texture ? "[image " + x.texture.name + "]" : "");
                X<Button>(x => "[button]");
                X<Animator>(x => x.state == null ? "" : "<" + x.state + " t=" + x.time.ToString("F1", inv) + ">");
                X<AudioSource>(x =>
                {
                    var s = string.Join(" ", x.shots.Select(c => "♪" + c.name).Prepend(x.playing && x.clip ? "♪" + x.clip.name : "").Where(s => s != ""));
                    x.shots.Clear();
                    return s;
                });
                if (!ui) sb.Append(" @").Append(t.position);
                sb.Append('\n');
                foreach (var k in t.kids.ToArray()) W(k, path + "/", ui);
            }
            foreach (var r in roots.ToArray()) W(r, "", false);
            return sb.ToString();
        }

        public static void Reset()
        {
            foreach (var r in roots) Object.Kill(r.go);
            roots.Clear();
            Coroutine.all.Clear();
            Tween.all.Clear();
            SceneManager.pending.Clear();
            Time.t = 0;
            Time.timeScale = 1;
            Time.deltaTime = Time.unscaledDeltaTime = 0;
            frame = 0;
            back = false;
        }
    }
}
