// Stand-in of the Unity engine (not Unity's code): Debug, Application, PlayerPrefs, Screen, Input,
// Random, JsonUtility, device queries and the attributes and enums that the game names.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public enum LogType { Error, Assert, Warning, Log, Exception }

    public interface ILogger
    {
        bool logEnabled { get; set; }
    }

    class Logger : ILogger
    {
        public bool logEnabled { get; set; } = true;
    }

    // The player's log goes to stderr, so that the screen (stdout) stays readable.
    public static class Debug
    {
        static readonly Logger logger = new Logger();

        public static ILogger unityLogger { get { return logger; } }
        public static bool isDebugBuild { get { return true; } }
        public static bool developerConsoleVisible { get; set; }

        static void Write(LogType type, object message)
        {
            if (!logger.logEnabled) return;
            string text = message == null ? "Null" : message.ToString();
            Console.Error.WriteLine((type == LogType.Log ? "" : type + ": ") + text);
            Application.Report(text, type);
        }

        public static void Log(object message) { Write(LogType.Log, message); }
        public static void Log(object message, Object context) { Write(LogType.Log, message); }
        public static void LogFormat(string format, params object[] args) { Write(LogType.Log, string.Format(format, args)); }
        public static void LogWarning(object message) { Write(LogType.Warning, message); }
        public static void LogWarning(object message, Object context) { Write(LogType.Warning, message); }
        public static void LogWarningFormat(string format, params object[] args) { Write(LogType.Warning, string.Format(format, args)); }
        public static void LogError(object message) { Write(LogType.Error, message); }
        public static void LogError(object message, Object context) { Write(LogType.Error, message); }
        public static void LogErrorFormat(string format, params object[] args) { Write(LogType.Error, string.Format(format, args)); }
        public static void LogException(Exception exception) { Write(LogType.Exception, exception); }
        public static void LogException(Exception exception, Object context) { Write(LogType.Exception, exception); }
        public static void DrawLine(Vector3 start, Vector3 end) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration, bool depthTest) { }
        public static void DrawRay(Vector3 start, Vector3 dir) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration, bool depthTest) { }
        public static void Break() { }
        public static void DebugBreak() { }
        public static void ClearDeveloperConsole() { }
    }

    public enum RuntimePlatform { OSXPlayer = 1, WindowsPlayer = 2, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, WebGLPlayer = 17 }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        public static event LogCallback logMessageReceived;

        internal static void Report(string text, LogType type)
        {
            LogCallback cb = logMessageReceived;
            if (cb != null) cb(text, type == LogType.Exception ? text : "", type);
        }

        public static string persistentDataPath
        {
            get
            {
                string path = Path.Combine(Path.GetTempPath(), "Tornevex");
                Directory.CreateDirectory(path);
                return path;
            }
        }

        public static string streamingAssetsPath { get { return Path.Combine(AppContext.BaseDirectory, "StreamingAssets"); } }
        public static bool isPlaying { get { return true; } }
        // The game is its Android build (its SDK calls go to the Java side).
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
        public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }
        public static string version { get { return "1.0.0"; } }
        public static int targetFrameRate { get; set; } = -1;
        public static bool quitRequested;

        // A headless player opens no browser: it says where it would go.
        public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }

        public static void Quit() { quitRequested = true; }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { object v; return values.TryGetValue(key, out v) && v is int i ? i : defaultValue; }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue) { object v; return values.TryGetValue(key, out v) && v is string s ? s : defaultValue; }
        public static void SetString(string key, string value) { values[key] = value; }
        public static bool HasKey(string key) { return values.ContainsKey(key); }
    }

    public static class Screen
    {
        public static int width { get { return 640; } }
        public static int height { get { return 1136; } }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position;
        public Vector2 deltaPosition;
        public TouchPhase phase;
    }

    public enum KeyCode { None = 0, D = 100, G = 103, LeftControl = 306, LeftAlt = 308, Escape = 27 }

    // No touch screen here: the player's typed commands reach the UI through its events instead.
    public static class Input
    {
        public static bool multiTouchEnabled { get; set; }
        public static int touchCount { get { return 0; } }
        public static Touch[] touches { get { return new Touch[0]; } }
        public static Vector3 mousePosition { get { return Vector3.zero; } }
        public static Touch GetTouch(int index) { throw new ArgumentException("Index out of bounds."); }
        public static bool GetKey(KeyCode key) { return false; }
        public static bool GetKeyDown(KeyCode key) { return false; }
        public static bool GetMouseButtonDown(int button) { return false; }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
        public static int Range(int min, int max) { return max <= min ? min : random.Next(min, max); }
        public static float value { get { return (float)random.NextDouble(); } }
    }

    public static class SystemInfo
    {
        public static int systemMemorySize { get { return (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024)); } }
    }

    public static class QualitySettings
    {
        static int level = 2;

        public static int GetQualityLevel() { return level; }
        public static void SetQualityLevel(int index, bool applyExpensiveChanges) { level = index; }
    }

    // JsonUtility reads and writes an object's public and [SerializeField] fields.
    public static class JsonUtility
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

        public static T FromJson<T>(string json) { return JsonSerializer.Deserialize<T>(json, options); }
        public static object FromJson(string json, Type type) { return JsonSerializer.Deserialize(json, type, options); }
        public static string ToJson(object obj) { return JsonSerializer.Serialize(obj, obj.GetType(), options); }
        public static string ToJson(object obj, bool prettyPrint)
        {
            return JsonSerializer.Serialize(obj, obj.GetType(), new JsonSerializerOptions { IncludeFields = true, WriteIndented = prettyPrint });
        }
    }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
    public enum Space { World, Self }
    public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class TooltipAttribute : Attribute
    {
        public TooltipAttribute(string tooltip) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
        public AddComponentMenu(string menuName, int order) { }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExecuteInEditMode : Attribute { }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class DisallowMultipleComponent : Attribute { }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public readonly Type type;
        public RequireComponent(Type type) { this.type = type; }
    }

    // Android's Java side is a device that this machine lacks: no Java class answers here.
    public class AndroidJavaObject : IDisposable
    {
        readonly string className;

        public AndroidJavaObject(string className, params object[] args) { this.className = className; }

        public void CallStatic(string methodName, params object[] args) { Debug.Log("No Java class here: " + className + "." + methodName); }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            Debug.Log("No Java class here: " + className + "." + methodName);
            return default(T);
        }

        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
