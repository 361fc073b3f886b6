// Stand-in for UnityEngine.Debug: the player's log, written to standard error.
using System;

namespace UnityEngine
{
    public static class Debug
    {
        /// <summary>Where the log goes; the host may point it elsewhere.</summary>
        public static System.IO.TextWriter log = Console.Error;

        public static void Log(object message) { Write("Log", message); }
        /// <summary>
        /// The context is dropped; Unity uses it only to link the message to that object in the
        /// editor.
        /// </summary>
        public static void Log(object message, Object context) { Write("Log", message); }
        public static void LogWarning(object message) { Write("Warning", message); }
        public static void LogWarning(object message, Object context) { Write("Warning", message); }
        public static void LogError(object message) { Write("Error", message); }
        public static void LogError(object message, Object context) { Write("Error", message); }
        public static void LogFormat(string format, params object[] args) { Write("Log", string.Format(format, args)); }
        public static void LogErrorFormat(string format, params object[] args) { Write("Error", string.Format(format, args)); }
        public static void LogWarningFormat(string format, params object[] args) { Write("Warning", string.Format(format, args)); }
        public static void LogException(Exception exception) { Write("Exception", exception); }
        /// <summary>Draws nothing: there is no scene view.</summary>
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }

        static void Write(string kind, object message)
        {
            lock (log) log.WriteLine("[" + kind + "] " + message);
        }
    }
}
