// Stands in for Unity's UnityEngine.Application and RuntimePlatform: facts about the running player (a Linux player on this machine).
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, LinuxEditor = 16
    }

    public static class Application
    {
        static readonly Dictionary<LogType, StackTraceLogType> s_StackTraceLogTypes = new Dictionary<LogType, StackTraceLogType>();

        public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
        public static bool isEditor { get { return false; } }
        public static string version { get { return "1.0"; } }
        public static SystemLanguage systemLanguage { get { return SystemLanguage.English; } }

        // The Assets folder that holds Resources.
        public static string dataPath { get { return Path.GetDirectoryName(EngineHost.ResourcesRoot); } }

        // UNITY_PERSISTENT_PATH overrides the default folder of the user's (~/.local/share/unity3d/Game).
        public static string persistentDataPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_PATH");
                if (string.IsNullOrEmpty(path))
                    path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "unity3d", "Game");
                Directory.CreateDirectory(path);
                return path;
            }
        }

        // The player ends: the live behaviours hear OnApplicationQuit, then the process exits.
        public static void Quit()
        {
            EngineHost.SendQuit();
            Environment.Exit(0);
        }

        // The stand-in's console prints no stack traces unless a log type is set to ScriptOnly or Full.
        public static void SetStackTraceLogType(LogType logType, StackTraceLogType stackTraceType) { s_StackTraceLogTypes[logType] = stackTraceType; }
        internal static StackTraceLogType GetStackTraceLogType(LogType logType)
        {
            return s_StackTraceLogTypes.TryGetValue(logType, out StackTraceLogType t) ? t : StackTraceLogType.None;
        }
    }
}
