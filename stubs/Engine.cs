// Stand-in for the Unity engine: Time, Screen, Input, PlayerPrefs (in memory, file on the host's demand), Debug, Resources, Application, SceneManager.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        internal static double t;
        public static float time => (float)t;
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1;
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1920 by 1080 in this stub, whereas Unity reports the actual screen or window
        /// size.
        /// </summary>
        public static int width => 1920;
        public static int height => 1080;
    }

    public enum KeyCode { Escape = 27 }

    public static class Input
    {
        /// <summary>
        /// Only Escape can ever read true here, and only on a frame run by PressBack; every other
        /// key reads false, whereas Unity reads the real keyboard.
        /// </summary>
        public static bool GetKeyDown(KeyCode key) => key == KeyCode.Escape && PlayerLoop.back;
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> d = new();
        static readonly CultureInfo inv = CultureInfo.InvariantCulture;
        static T Get<T>(string k, T def) => d.TryGetValue(k, out var v) && v is T t ? t : def;

        public static int GetInt(string key, int defaultValue = 0) => Get(key, defaultValue);
        public static float GetFloat(string key, float defaultValue = 0) => Get(key, defaultValue);
        public static string GetString(string key, string defaultValue = "") => Get(key, defaultValue);
        public static void SetInt(string key, int value) => d[key] = value;
        public static void SetFloat(string key, float value) => d[key] = value;
        public static void SetString(string key, string value) => d[key] = value;
        public static bool HasKey(string key) => d.ContainsKey(key);
        public static void DeleteAll() => d.Clear();
        /// <summary>
        /// Does nothing in this stub, unlike Unity, which writes preferences to persistent storage;
        /// the host calls SaveFile and LoadFile instead.
        /// </summary>
        public static void Save() { }

        // 仅替身：一行一个键 “类型\t键\t值”（键值经 URI 转义）
        public static void LoadFile(string path)
        {
            d.Clear();
            if (!File.Exists(path)) return;
            foreach (var l in File.ReadAllLines(path))
            {
                var p = l.Split('\t');
                var v = Uri.UnescapeDataString(p[2]);
                d[Uri.UnescapeDataString(p[1])] = p[0] == "i" ? int.Parse(v, inv) : p[0] == "f" ? float.Parse(v, inv) : v;
            }
        }
        public static void SaveFile(string path) => File.WriteAllLines(path, d.Select(kv =>
            (kv.Value is int ? "i" : kv.Value is float ? "f" : "s") + "\t" + Uri.EscapeDataString(kv.Key) + "\t" + Uri.EscapeDataString(Convert.ToString(kv.Value, inv))));
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
    }

    public static class Resources
    {
        static readonly Dictionary<string, Object> reg = new();
        public static void Register(string path, Object obj) => reg[path] = obj;
        /// <summary>
        /// Finds only objects handed to Register under the exact same path; Unity loads assets from
        /// Resources folders.
        /// </summary>
        public static Object Load(string path) => reg.TryGetValue(path, out var o) ? o : null;
    }

    public class AsyncOperation
    {
        internal string scene;
        public bool isDone { get; internal set; }
        public float progress { get; internal set; }
    }

    public static class Application
    {
        public static AsyncOperation LoadLevelAsync(string name)
        {
            var o = new AsyncOperation { scene = name };
            SceneManager.pending.Add(o);
            return o;
        }
    }

    public abstract class PropertyAttribute : Attribute { }
}

namespace UnityEngine.SceneManagement
{
    // 只为让 `using UnityEngine.SceneManagement;` 成立；SceneManager 按约定放在 UnityEngine
    static class Namespace { }
}

namespace UnityEngine
{
    // 场景即构建函数：加载时销毁旧场景物体（DontDestroyOnLoad 的除外），构建完毕后再统一 Awake
    public static class SceneManager
    {
        static readonly Dictionary<string, Action> scenes = new();
        internal static readonly List<AsyncOperation> pending = new();
        internal static bool building;

        public static void Register(string name, Action build) => scenes[name] = build;

        public static void LoadScene(string name)
        {
            foreach (var r in PlayerLoop.roots.ToArray()) if (!r.go.ddol) Object.Destroy(r.go);
            building = true;
            try { scenes[name](); }
            finally { building = false; }
            foreach (var r in PlayerLoop.roots.ToArray()) r.go.Refresh();
        }

        internal static void Pending()
        {
            foreach (var o in pending.ToArray())
            {
                pending.Remove(o);
                LoadScene(o.scene);
                o.isDone = true;
                o.progress = 1;
            }
        }
    }
}
