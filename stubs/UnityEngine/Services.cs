// Stand-in for the Unity engine's static services: time, input (set by the host), the log,
// PlayerPrefs (kept in a file beside the program), level loading (recorded for the host) and WWW
// (a real HTTP GET).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public static class Time
    {
        internal static double now;

        public static float time { get { return (float)now; } }
        public static float deltaTime { get; internal set; }
    }

    public enum KeyCode { Space, LeftControl }

    public enum TouchPhase { Began, Moved }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    // The host sets what is held; mouseDown and touches last one frame.
    public static class Input
    {
        public static readonly HashSet<string> keys = new HashSet<string>();
        public static readonly HashSet<string> buttons = new HashSet<string>();
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        public static Vector3 mousePosition;
        public static bool mouseHeld, mouseDown;
        public static Touch[] touches = new Touch[0];
        static readonly string[] keyNames = { "space", "left ctrl" };

        public static bool GetKey(string name) { return keys.Contains(name); }
        public static bool GetKey(KeyCode key) { return keys.Contains(keyNames[(int)key]); }
        public static bool GetButton(string name) { return buttons.Contains(name); }
        public static float GetAxis(string name) { return axes.TryGetValue(name, out float value) ? value : 0; }
        public static bool GetMouseButton(int button) { return mouseHeld; }
        public static bool GetMouseButtonDown(int button) { return mouseDown; }

        internal static void Clear()
        {
            keys.Clear();
            buttons.Clear();
            axes.Clear();
            mousePosition = Vector3.zero;
            mouseHeld = mouseDown = false;
            touches = new Touch[0];
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class RequireComponent : Attribute
    {
        public RequireComponent(Type type) { }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.Error.WriteLine(message); }
    }

    public static class PlayerPrefs
    {
        static readonly string file = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
        static readonly Dictionary<string, object> prefs = Load();

        public static int GetInt(string key) { return prefs.TryGetValue(key, out object v) && v is int i ? i : 0; }
        public static string GetString(string key) { return prefs.TryGetValue(key, out object v) && v is string s ? s : ""; }
        public static void SetInt(string key, int value) { prefs[key] = value; }
        public static void SetString(string key, string value) { prefs[key] = value; }
        public static void DeleteAll() { prefs.Clear(); }

        // One line a key: its kind (i or s), the key and the value, tab-separated.
        public static void Save()
        {
            File.WriteAllLines(file, prefs.Select(p => (p.Value is int ? "i" : "s") + "\t" + p.Key + "\t" + p.Value));
        }

        static Dictionary<string, object> Load()
        {
            Dictionary<string, object> loaded = new Dictionary<string, object>();
            if (!File.Exists(file)) return loaded;
            foreach (string[] f in File.ReadAllLines(file).Select(l => l.Split('\t', 3)))
                loaded[f[1]] = f[0] == "i" ? int.Parse(f[2]) : f[2];
            return loaded;
        }
    }

    // Loading a level only records it; the host decides what to build.
    public static class Application
    {
        public static int loadedLevel;
        public static string loadedLevelName = "";

        public static void LoadLevel(int index) { loadedLevel = index; Host.LevelAsked = index; }
        public static void LoadLevel(string name) { loadedLevelName = name; Host.LevelAsked = name; }
    }

    // A GET of the url; a coroutine that yields it resumes once it is done.
    public class WWW : IDisposable
    {
        static readonly HttpClient client = new HttpClient();
        readonly Task<string> request;

        public WWW(string url) { request = Get(url); }

        public bool isDone { get { return request.IsCompleted; } }
        public string error { get { return request.IsCompleted ? request.Result : null; } }

        public static string EscapeURL(string s) { return WebUtility.UrlEncode(s); }

        // The stand-in keeps no response, so there is nothing to release.
        public void Dispose() { }

        static async Task<string> Get(string url)
        {
            try
            {
                (await client.GetAsync(url)).EnsureSuccessStatusCode();
                return null;
            }
            catch (Exception e)
            {
                return e.Message;
            }
        }
    }
}
