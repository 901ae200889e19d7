// Stands in for Unity's UnityEngine.Resources and TextAsset: assets read from the Assets/Resources folder (EngineHost.ResourcesRoot).
// A path names a file <path>.<extension>: .txt/.bytes/.json/.xml/.csv give a TextAsset, .prefab.json a GameObject template
// and .asset.json a ScriptableObject (see PrefabLoader.cs), an extension naming an Object type
// (e.g. Door.RuntimeAnimatorController) a blank asset of that type; a typed load of any other existing file gives a blank
// asset of the asked type. A missing file gives null, as in Unity.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        readonly byte[] m_Bytes;

        internal TextAsset(byte[] bytes) { m_Bytes = bytes; }

        public byte[] bytes { get { return m_Bytes; } }
        public string text { get { return Encoding.UTF8.GetString(m_Bytes).TrimStart('\uFEFF'); } }
    }

    public static class Resources
    {
        static readonly string[] s_TextExtensions = { "txt", "bytes", "json", "xml", "csv" };
        static readonly Dictionary<string, Object> s_Cache = new Dictionary<string, Object>();

        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }

        public static Object Load(string path, Type systemTypeInstance)
        {
            string name = path.Substring(path.LastIndexOf('/') + 1);
            foreach (string file in Files(path))
            {
                if (s_Cache.TryGetValue(file, out Object cached) && cached && systemTypeInstance.IsInstanceOfType(cached)) return cached;
                Object asset = Make(file, Path.GetFileName(file).Substring(name.Length + 1), systemTypeInstance);
                if (asset == null) continue;
                asset.name = name;
                return s_Cache[file] = asset;
            }
            return null;
        }

        public static void UnloadAsset(Object assetToUnload)
        {
            foreach (KeyValuePair<string, Object> pair in new List<KeyValuePair<string, Object>>(s_Cache))
                if (ReferenceEquals(pair.Value, assetToUnload)) s_Cache.Remove(pair.Key);
        }

        internal static void ClearCache() { s_Cache.Clear(); }

        // Files named <path>.<anything>, matching the path without regard to case.
        static List<string> Files(string path)
        {
            var found = new List<string>();
            string dir = EngineHost.ResourcesRoot;
            string[] parts = path.Split('/');
            for (int i = 0; dir != null && i < parts.Length - 1; i++)
                dir = Array.Find(Directory.GetDirectories(dir), d => string.Equals(Path.GetFileName(d), parts[i], StringComparison.OrdinalIgnoreCase));
            if (dir == null) return found;
            string prefix = parts[parts.Length - 1] + ".";
            foreach (string file in Directory.GetFiles(dir))
                if (Path.GetFileName(file).StartsWith(prefix, StringComparison.OrdinalIgnoreCase) && !file.EndsWith(".meta")) found.Add(file);
            found.Sort(StringComparer.Ordinal);
            return found;
        }

        static Object Make(string file, string extension, Type type)
        {
            string ext = extension.ToLowerInvariant();
            if (ext == "prefab.json") return type.IsAssignableFrom(typeof(GameObject)) ? PrefabLoader.Load(file) : null;
            if (ext == "asset.json") return PrefabLoader.LoadAsset(file, type);
            if (Array.IndexOf(s_TextExtensions, ext) >= 0) return type.IsAssignableFrom(typeof(TextAsset)) ? new TextAsset(File.ReadAllBytes(file)) : null;
            Type named = PrefabLoader.FindType(extension);
            if (named != null && typeof(Object).IsAssignableFrom(named) && type.IsAssignableFrom(named)) type = named;
            if (type.IsAbstract || type == typeof(Object) || type == typeof(GameObject) || type == typeof(TextAsset) || typeof(Component).IsAssignableFrom(type)) return null;
            return (Object)Serialized.CreateInstance(type);
        }
    }
}
