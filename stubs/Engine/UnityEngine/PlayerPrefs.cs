// Stands in for Unity's UnityEngine.PlayerPrefs: integer settings kept in PlayerPrefs.json under Application.persistentDataPath.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static Dictionary<string, int> s_Values;

        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

        static Dictionary<string, int> Values
        {
            get
            {
                if (s_Values == null)
                    s_Values = File.Exists(FilePath) ? JsonSerializer.Deserialize<Dictionary<string, int>>(File.ReadAllText(FilePath)) : new Dictionary<string, int>();
                return s_Values;
            }
        }

        internal static void Reset() { s_Values = null; }

        public static int GetInt(string key, int defaultValue = 0) { return Values.TryGetValue(key, out int v) ? v : defaultValue; }

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
            // Writes the whole file on every SetInt, whereas Unity keeps changes in memory until
            // PlayerPrefs.Save or the application quits.
            File.WriteAllText(FilePath, JsonSerializer.Serialize(s_Values));
        }
    }
}
