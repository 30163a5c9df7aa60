// Stand-in for Unity's player services: Time, Application, Debug, PlayerPrefs (one file under the
// persistent data path), JsonUtility (System.Text.Json), Screen, QualitySettings, Cursor.
// Not Unity itself.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace UnityEngine
{
    public static class Time
    {
        internal static bool inFixedStep;
        static float frameDelta;
        public static float time { get; private set; }
        static float unscaledTime;
        public static float fixedTime { get; internal set; }
        public static float timeScale = 1;
        public static float fixedDeltaTime = 0.02f;
        /// <summary>Inside FixedUpdate this is the fixed step, as in Unity.</summary>
        public static float deltaTime { get { return inFixedStep ? fixedDeltaTime : frameDelta; } }
        /// <summary>
        /// This is the sum of the seconds passed to Advance, not the wall-clock time Unity
        /// measures.
        /// </summary>
        public static float realtimeSinceStartup { get { return unscaledTime; } }

        internal static void Advance(float seconds)
        {
            unscaledTime += seconds;
            frameDelta = seconds * timeScale;
            time += frameDelta;
        }

        internal static void Reset()
        {
            time = unscaledTime = fixedTime = frameDelta = 0;
            timeScale = 1; fixedDeltaTime = 0.02f; inFixedStep = false;
        }
    }

    public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, IPhonePlayer, Android, LinuxPlayer, LinuxEditor, WebGLPlayer }

    public static class Application
    {
        /// <summary>The environment variable that holds the persistent data folder.</summary>
        public const string DataPathVariable = "PROGRAM_DATA_PATH";
        static string dataPathOverride;

        /// <summary>The environment variable that names the build's platform, a RuntimePlatform name; unset, LinuxPlayer.</summary>
        public const string PlatformVariable = "PROGRAM_PLATFORM";

        /// <summary>LinuxPlayer unless the platform setting names another.</summary>
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
        public static bool isMobilePlatform;
        public static bool isEditor { get { return false; } }
        /// <summary>
        /// Always "1.0" here; Unity returns the version set in the project's player settings.
        /// </summary>
        public static string version { get { return "1.0"; } }
        public static int targetFrameRate = -1;

        public static string persistentDataPath
        {
            get
            {
                string path = dataPathOverride ?? Environment.GetEnvironmentVariable(DataPathVariable);
                if (string.IsNullOrEmpty(path))
                    path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".local", "share", "Program");
                Directory.CreateDirectory(path);
                return path;
            }
        }

        internal static void Reset(string dataPath)
        {
            dataPathOverride = dataPath;
            if (!Enum.TryParse(Environment.GetEnvironmentVariable(PlatformVariable), out platform)) platform = RuntimePlatform.LinuxPlayer;
            isMobilePlatform = platform == RuntimePlatform.IPhonePlayer || platform == RuntimePlatform.Android;
            targetFrameRate = -1;
        }

        /// <summary>
        /// Only writes the address to the console; Unity opens it with the system's default
        /// handler, such as a browser.
        /// </summary>
        public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }

        /// <summary>Ends the host's loop at the end of the frame.</summary>
        public static void Quit() { Engine.quitRequested = true; }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.WriteLine("Error: " + message); }
    }

    /// <summary>Ints and strings, read from and saved to one file under the persistent data path.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, object> values;

        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "playerprefs.json"); } }

        static Dictionary<string, object> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, object>();
                if (File.Exists(FilePath))
                {
                    var root = JsonNode.Parse(File.ReadAllText(FilePath)).AsObject();
                    foreach (var p in root["ints"].AsObject()) values[p.Key] = p.Value.GetValue<int>();
                    foreach (var p in root["strings"].AsObject()) values[p.Key] = p.Value.GetValue<string>();
                }
                return values;
            }
        }

        internal static void Reset() { values = null; }

        public static void SetInt(string key, int value) { Values[key] = value; }
        public static void SetString(string key, string value) { Values[key] = value; }
        public static int GetInt(string key, int defaultValue = 0) { return Values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
        public static string GetString(string key, string defaultValue = "") { return Values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static void DeleteKey(string key) { Values.Remove(key); }

        /// <summary>
        /// The file is written only when Save is called; Unity also writes PlayerPrefs when the
        /// application quits.
        /// </summary>
        public static void Save()
        {
            var root = new JsonObject { ["ints"] = new JsonObject(), ["strings"] = new JsonObject() };
            foreach (var p in Values)
                root[p.Value is int ? "ints" : "strings"][p.Key] = JsonUtility.Primitive(p.Value);
            File.WriteAllText(FilePath, root.ToJsonString());
        }
    }

    /// <summary>Public and [SerializeField] fields of a class, struct or behaviour, by name.</summary>
    public static class JsonUtility
    {
        static IEnumerable<FieldInfo> Fields(Type type)
        {
            var all = new List<FieldInfo>();
            for (Type t = type; t != null && t.Assembly != typeof(JsonUtility).Assembly && t != typeof(object) && t != typeof(ValueType); t = t.BaseType)
                all.InsertRange(0, t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(f => (f.IsPublic || f.GetCustomAttribute<SerializeField>() != null) && !f.IsNotSerialized && !typeof(Object).IsAssignableFrom(f.FieldType)));
            return all;
        }

        internal static JsonNode Primitive(object value)
        {
            switch (value)
            {
                case string s: return JsonValue.Create(s);
                case bool b: return JsonValue.Create(b);
                case float f: return JsonValue.Create(f);
                case double d: return JsonValue.Create(d);
                case long l: return JsonValue.Create(l);
                default: return JsonValue.Create(Convert.ToInt32(value));
            }
        }

        static JsonNode ToNode(object value)
        {
            if (value == null) return null;
            Type t = value.GetType();
            if (t.IsEnum) return JsonValue.Create(Convert.ToInt32(value));
            if (t.IsPrimitive || value is string) return Primitive(value);
            if (value is IList list)
            {
                var array = new JsonArray();
                foreach (object item in list) array.Add(ToNode(item));
                return array;
            }
            // Any class or struct is written field by field here; Unity writes a nested custom
            // type only when it is marked Serializable.
            var obj = new JsonObject();
            foreach (FieldInfo f in Fields(t)) obj[f.Name] = ToNode(f.GetValue(value));
            return obj;
        }

        static object FromNode(JsonNode node, Type t, object existing)
        {
            if (node == null) return t.IsValueType ? Activator.CreateInstance(t) : null;
            if (t.IsEnum) return Enum.ToObject(t, node.GetValue<int>());
            if (t == typeof(string)) return node.GetValue<string>();
            if (t.IsPrimitive) return node.Deserialize(t);
            if (t.IsArray)
            {
                var items = node.AsArray();
                Array a = Array.CreateInstance(t.GetElementType(), items.Count);
                for (int i = 0; i < items.Count; i++) a.SetValue(FromNode(items[i], t.GetElementType(), null), i);
                return a;
            }
            if (typeof(IList).IsAssignableFrom(t))
            {
                var list = (IList)Activator.CreateInstance(t);
                foreach (JsonNode item in node.AsArray()) list.Add(FromNode(item, t.GetGenericArguments()[0], null));
                return list;
            }
            object target = existing ?? Activator.CreateInstance(t, true);
            var members = node.AsObject();
            foreach (FieldInfo f in Fields(t))
                if (members.TryGetPropertyValue(f.Name, out JsonNode value))
                    f.SetValue(target, FromNode(value, f.FieldType, null));
            return target;
        }

        public static string ToJson(object obj)
        {
            if (obj == null) return "";
            return ToNode(obj).ToJsonString();
        }

        public static T FromJson<T>(string json) { return (T)FromNode(JsonNode.Parse(json), typeof(T), null); }

        /// <summary>Sets only the fields that the JSON holds.</summary>
        public static void FromJsonOverwrite(string json, object objectToOverwrite)
        {
            FromNode(JsonNode.Parse(json), objectToOverwrite.GetType(), objectToOverwrite);
        }
    }

    public enum FullScreenMode { ExclusiveFullScreen, FullScreenWindow, MaximizedWindow, Windowed }

    /// <summary>As Unity's player does, keeps the window's size and mode in PlayerPrefs under its own keys and starts from them.</summary>
    public static class Screen
    {
        public static int width = 1920;
        public static int height = 1080;
        static bool full = true;
        public static FullScreenMode fullScreenMode = FullScreenMode.FullScreenWindow;

        public static bool fullScreen
        {
            get { return full; }
            set { full = value; PlayerPrefs.SetInt("Screenmanager Is Fullscreen mode", value ? 1 : 0); }
        }

        public static void SetResolution(int w, int h, bool fullscreen)
        {
            // The new size applies at once here; in Unity a resolution change takes effect when
            // the current frame ends.
            width = w; height = h; fullScreen = fullscreen;
            PlayerPrefs.SetInt("Screenmanager Resolution Width", w);
            PlayerPrefs.SetInt("Screenmanager Resolution Height", h);
        }

        internal static void Reset()
        {
            width = PlayerPrefs.GetInt("Screenmanager Resolution Width", 1920);
            height = PlayerPrefs.GetInt("Screenmanager Resolution Height", 1080);
            full = PlayerPrefs.GetInt("Screenmanager Is Fullscreen mode", 1) == 1;
            fullScreenMode = full ? FullScreenMode.FullScreenWindow : FullScreenMode.Windowed;
        }
    }

    public static class QualitySettings
    {
        public static int vSyncCount = 1;
    }

    public static class Cursor
    {
        public static bool visible = true;
    }
}
