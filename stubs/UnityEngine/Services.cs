// Stand-in for the game engine's services: Application, Time, Input, Screen, PlayerPrefs, Debug,
// Handheld, WWW, WaitForSeconds, the attributes and enums the scripts use. What a device would show
// or do (a URL, a vibration, a log line) is handed to the host through Engine.Print.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>
    /// Fakes the engine services the game scripts call so they run off-device: clock and input
    /// values are internal fields for the host to fill, device actions become printed lines, and
    /// player prefs live in a typed dictionary saved as JSON. The attributes only mark code;
    /// RequireComponent adds no component here, unlike Unity, which adds the named one.
    /// </summary>
    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
    public enum KeyCode { None, Escape, Space, Return, Backspace, Menu }

    [AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute { public RequireComponent(Type type) { } }
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }

    public static class Application
    {
        public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static int targetFrameRate;
        internal static readonly List<string> openedUrls = new List<string>();

        public static string loadedLevelName { get { return Engine.SceneName; } }
        public static void LoadLevel(string name) { Engine.RequestLoad(name); }
        public static void LoadLevel(int index) { Engine.RequestLoad(index); }

        public static void OpenURL(string url)
        {
            openedUrls.Add(url);
            Engine.Print("url: " + url);
        }

        public static void Quit()
        {
            PlayerPrefs.Save();
            Engine.QuitRequested = true;
            Engine.Print("quit");
        }
    }

    public static class Time
    {
        internal static double now, unscaledNow, sinceLoad;
        internal static float frameDelta;
        public static float timeScale = 1;

        public static float time { get { return (float)now; } }
        public static float unscaledTime { get { return (float)unscaledNow; } }
        public static float unscaledDeltaTime { get { return Engine.FrameTime; } }
        public static float timeSinceLevelLoad { get { return (float)sinceLoad; } }
        public static float deltaTime { get { return frameDelta; } }
        /// <summary>
        /// Not smoothed in this stub: it gives the same value as deltaTime, whereas Unity smooths
        /// it over recent frames.
        /// </summary>
        public static float smoothDeltaTime { get { return frameDelta; } }
    }

    public static class Screen
    {
        /// <summary>
        /// A fixed 480 by 800 size in this stub, where Unity reports the actual screen.
        /// </summary>
        public static int width = 480;
        public static int height = 800;
    }

    public static class Input
    {
        internal static bool mouseDown;
        internal static Vector3 mousePoint;
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

        public static Vector3 mousePosition { get { return mousePoint; } }
        public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
        public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
        /// <summary>
        /// An unknown key name gives false in this stub, whereas Unity throws an ArgumentException.
        /// </summary>
        public static bool GetKeyDown(string name)
        {
            KeyCode key;
            return Enum.TryParse(name, true, out key) && keysDown.Contains(key);
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Engine.Print("log: " + message); }
        public static void LogWarning(object message) { Engine.Print("log: warning: " + message); }
        public static void LogError(object message) { Engine.Print("log: error: " + message); }
    }

    public static class Handheld
    {
        internal static int vibrations;
        public static void Vibrate() { vibrations++; Engine.Print("vibrate"); }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>No network here: a download is done on the next frame with a blank texture.</summary>
    public sealed class WWW
    {
        readonly int startFrame = Engine.FrameCount;
        public readonly string url;
        public WWW(string url) { this.url = url; }
        public bool isDone { get { return Engine.FrameCount > startFrame; } }
        public float progress { get { return isDone ? 1 : 0; } }
        public Texture2D texture { get { return isDone ? new Texture2D(1, 1) : null; } }
        public string text { get { return ""; } }
        public string error { get { return null; } }
        public override string ToString() { return "WWW " + url; }
    }

    /// <summary>Kept in memory; loaded from and saved to the file PLAYERPREFS_FILE names, when it is set.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        static string FilePath { get { return Environment.GetEnvironmentVariable("PLAYERPREFS_FILE"); } }

        // The file holds one object a type: {"int": {...}, "float": {...}, "string": {...}}.
        internal static void Load()
        {
            values.Clear();
            var path = FilePath;
            if (string.IsNullOrEmpty(path) || !File.Exists(path)) return;
            using (var doc = JsonDocument.Parse(File.ReadAllText(path)))
                foreach (var section in doc.RootElement.EnumerateObject())
                    foreach (var p in section.Value.EnumerateObject())
                        values[p.Name] = section.Name == "int" ? p.Value.GetInt32()
                            : section.Name == "float" ? (object)(float)p.Value.GetDouble() : p.Value.GetString();
        }

        public static void Save()
        {
            var path = FilePath;
            if (string.IsNullOrEmpty(path)) return;
            var file = new Dictionary<string, Dictionary<string, object>>
            {
                { "int", values.Where(v => v.Value is int).ToDictionary(v => v.Key, v => v.Value) },
                { "float", values.Where(v => v.Value is float).ToDictionary(v => v.Key, v => v.Value) },
                { "string", values.Where(v => v.Value is string).ToDictionary(v => v.Key, v => v.Value) },
            };
            File.WriteAllText(path, JsonSerializer.Serialize(file, new JsonSerializerOptions { WriteIndented = true }));
        }

        public static void DeleteAll() { values.Clear(); }
        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static void SetFloat(string key, float value) { values[key] = value; }
        public static void SetString(string key, string value) { values[key] = value; }
        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { object v; return values.TryGetValue(key, out v) && v is int i ? i : defaultValue; }
        public static float GetFloat(string key) { return GetFloat(key, 0); }
        public static float GetFloat(string key, float defaultValue) { object v; return values.TryGetValue(key, out v) && v is float f ? f : defaultValue; }
        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue) { object v; return values.TryGetValue(key, out v) && v is string s ? s : defaultValue; }

        /// <summary>Every key with its value, for the host's listing.</summary>
        public static IEnumerable<KeyValuePair<string, object>> All() { return values.OrderBy(v => v.Key, StringComparer.Ordinal); }
    }
}
