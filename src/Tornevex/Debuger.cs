/*
 * Wraps UnityEngine.Debug in static methods that forward each call only while one shared static
 * flag is set, so logging, drawing, breaking and console calls do nothing when the flag is off.
 * The flag starts false, so nothing is forwarded until IsDebug is set to true. The two queries,
 * DeveloperConsoleVisible() and IsDebugBuild(), read Unity's state whatever the flag holds.
 */
namespace Tornevex
{
    using UnityEngine;

    public sealed class Debuger
    {
        /// <summary>
        /// Shared by every gated method in the class and changed only through IsDebug; it is plain
        /// static state with no locking.
        /// </summary>
        private static bool mIsDebug = false;
        public static bool IsDebug { get { return mIsDebug; } set { mIsDebug = value; } }
        /// <summary>
        /// Not gated: reports Unity's console state even while the flag is false, whereas the
        /// setter overload below does nothing then.
        /// </summary>
        public static bool DeveloperConsoleVisible() { return UnityEngine.Debug.developerConsoleVisible; }
        public static void DeveloperConsoleVisible(bool visible) { if (mIsDebug) UnityEngine.Debug.developerConsoleVisible = visible; }
        public static bool IsDebugBuild() { return UnityEngine.Debug.isDebugBuild; }

        public static void Break() { if (mIsDebug) UnityEngine.Debug.Break(); }
        public static void ClearDeveloperConsole() { if (mIsDebug) UnityEngine.Debug.ClearDeveloperConsole(); }
        public static void DebugBreak() { if (mIsDebug) UnityEngine.Debug.DebugBreak(); }

        public static void DrawLine(Vector3 start, Vector3 end) { if (mIsDebug) UnityEngine.Debug.DrawLine(start, end); }
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { if (mIsDebug) UnityEngine.Debug.DrawLine(start, end, color); }
        public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration) { if (mIsDebug) UnityEngine.Debug.DrawLine(start, end, color, duration); }
        public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration, bool depthTest) { if (mIsDebug) UnityEngine.Debug.DrawLine(start, end, color, duration, depthTest); }

        public static void DrawRay(Vector3 start, Vector3 dir) { if (mIsDebug) UnityEngine.Debug.DrawRay(start, dir); }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { if (mIsDebug) UnityEngine.Debug.DrawRay(start, dir, color); }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration) { if (mIsDebug) UnityEngine.Debug.DrawRay(start, dir, color, duration); }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration, bool depthTest) { if (mIsDebug) UnityEngine.Debug.DrawRay(start, dir, color, duration, depthTest); }

        public static void Log(object message) { if (mIsDebug) UnityEngine.Debug.Log(message); }
        /// <summary>
        /// Object here resolves to UnityEngine.Object through the using inside the namespace,
        /// matching Unity's context parameter. A call whose second argument is a UnityEngine.Object
        /// binds to this overload rather than the params one below.
        /// </summary>
        public static void Log(object message, Object context) { if (mIsDebug) UnityEngine.Debug.Log(message, context); }
        /// <summary>
        /// Uses the message's text as a format string, so with args (5) the message "hp {0}" logs
        /// "hp 5".
        /// </summary>
        public static void Log(object message, params object[] args) { if (mIsDebug) UnityEngine.Debug.LogFormat(message.ToString(), args); }
        public static void LogError(object message) { if (mIsDebug) UnityEngine.Debug.LogError(message); }
        public static void LogError(object message, Object context) { if (mIsDebug) UnityEngine.Debug.LogError(message, context); }
        public static void LogException(System.Exception exception) { if (mIsDebug) UnityEngine.Debug.LogException(exception); }
        public static void LogException(System.Exception exception, Object context) { if (mIsDebug) UnityEngine.Debug.LogException(exception, context); }
        public static void LogWarning(object message) { if (mIsDebug) UnityEngine.Debug.LogWarning(message); }
        public static void LogWarning(object message, Object context) { if (mIsDebug) UnityEngine.Debug.LogWarning(message, context); }
        /// <summary>
        /// Unlike the params Log overload above, the format is taken directly as a string and is
        /// not converted from an object first.
        /// </summary>
        public static void LogFormat(string format, params object[] messages) { if (mIsDebug) UnityEngine.Debug.LogFormat(format, messages); }
        public static void LogErrorFormat(string format, params object[] messages) { if (mIsDebug) UnityEngine.Debug.LogErrorFormat(format, messages); }
        public static void LogWarningFormat(string format, params object[] messages) { if (mIsDebug) UnityEngine.Debug.LogWarningFormat(format, messages); }

    }
}
