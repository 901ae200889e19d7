/*
 * Central logging facade plus scene object tracing hooks. The log methods have empty bodies, so
 * calls to them return without output. The ObjectID trace overloads forward to their string
 * counterparts, and the string dump overload routes into LogErrorFormat. A startup hook turns off
 * stack traces for plain log messages.
 */
namespace WelvoLor
{
    using System.Diagnostics;
    using UnityEngine;

    public static class LogManager
    {

        private delegate string FuncStringBuilder(params object[] args);

        private static FuncStringBuilder funcStringBuilder = GameTools.StringBuilderTimePrefix;

        public static void LogError(params object[] args)
        {
        }

        public static void LogErrorFormat(string format, params object[] args)
        {
        }

        public static void LogWarning(params object[] args)
        {
        }

        public static void LogWarningFormat(string format, params object[] args)
        {
        }

        public static void LogDebug(params object[] args)
        {
        }

        public static void LogDebugFormat(string format, params object[] args)
        {
        }

        public static void LogForce(params object[] args)
        {
        }

        /// <summary>
        /// Conditional on UNITY_EDITOR, so calls are compiled out of builds without that symbol,
        /// and otherwise run only while the Unity logger is enabled; ident.ToString() selects the
        /// string overload, so this does not recurse.
        /// </summary>
        [Conditional("UNITY_EDITOR")]
        public static void TraceSceneObjectLife(ObjectID ident, int idConfig, bool add, bool suzhou)
        {
            if (UnityEngine.Debug.unityLogger.logEnabled)
            {
                TraceSceneObjectLife(ident.ToString(), idConfig, add, suzhou);
            }
        }

        public static void TraceSceneObjectLife(string ident, int idConfig, bool add, bool suzhou)
        {
        }

        [Conditional("UNITY_EDITOR")]
        public static void TraceSceneObjectDump(ObjectID ident, string format, params object[] args)
        {
            if (UnityEngine.Debug.unityLogger.logEnabled)
            {
                TraceSceneObjectDump(ident.ToString(), format, args);
            }
        }

        public static void TraceSceneObjectDump(string ident, string format, params object[] args)
        {
            LogErrorFormat(format, args);
        }

        public static void TraceSceneObjectDump()
        {
    
        }

        public static void TraceSceneObjectClear()
        {
    
        }

        /// <summary>
        /// Runs automatically before the first scene loads; its message is emitted before the stack
        /// trace setting changes.
        /// </summary>
        [RuntimeInitializeOnLoadMethodAttribute(RuntimeInitializeLoadType.BeforeSceneLoad)]
        static void Init()
        {
            UnityEngine.Debug.Log("Set stacktrace of level LOG to none");
            Application.SetStackTraceLogType(LogType.Log, StackTraceLogType.None);
        }
    }
}
