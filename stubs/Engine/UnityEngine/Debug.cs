// Stands in for Unity's UnityEngine.Debug, ILogger, LogType and StackTraceLogType: log lines go to the console's error stream; drawing does nothing.
using System;
using System.Diagnostics;

namespace UnityEngine
{
    public enum LogType { Error = 0, Assert = 1, Warning = 2, Log = 3, Exception = 4 }

    public enum StackTraceLogType { None, ScriptOnly, Full }

    public interface ILogger
    {
        bool logEnabled { get; set; }
        LogType filterLogType { get; set; }
        bool IsLogTypeAllowed(LogType logType);
    }

    sealed class Logger : ILogger
    {
        public bool logEnabled { get; set; } = true;
        public LogType filterLogType { get; set; } = LogType.Log;

        public bool IsLogTypeAllowed(LogType logType)
        {
            return logEnabled && (logType == LogType.Exception || filterLogType == LogType.Exception || logType <= filterLogType);
        }
    }

    public static class Debug
    {
        public static ILogger unityLogger { get; private set; } = new Logger();

        internal static void ResetLogger() { unityLogger = new Logger(); }

        static void Write(LogType type, string text)
        {
            if (!unityLogger.IsLogTypeAllowed(type)) return;
            if (Application.GetStackTraceLogType(type) != StackTraceLogType.None) text += "\n" + new StackTrace(2, true);
            Console.Error.WriteLine(type == LogType.Log ? text : type + ": " + text);
        }

        static string Text(object message) { return message == null ? "Null" : message.ToString(); }

        /// <summary>
        /// Unity also offers forms that take an Object context; here each log method takes only the
        /// message or the format.
        /// </summary>
        public static void Log(object message) { Write(LogType.Log, Text(message)); }
        public static void LogFormat(string format, params object[] args) { Write(LogType.Log, string.Format(format, args)); }
        public static void LogWarning(object message) { Write(LogType.Warning, Text(message)); }
        public static void LogWarningFormat(string format, params object[] args) { Write(LogType.Warning, string.Format(format, args)); }
        public static void LogError(object message) { Write(LogType.Error, Text(message)); }
        public static void LogErrorFormat(string format, params object[] args) { Write(LogType.Error, string.Format(format, args)); }
        public static void LogException(Exception exception) { Write(LogType.Exception, exception.ToString()); }

        public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration = 0f) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration = 0f) { }
    }
}
