// Stands in for Unity's prefab assets: builds the GameObject template of a prefab description for Resources.Load.
// Format of Assets/Resources/<path>.prefab.json (every key optional):
//   {"name": "X" (default: the file name), "active": true, "tag": "Untagged", "layer": 0,
//    "position": [x,y,z], "rotation": [x,y,z] (Euler degrees), "scale": [x,y,z]   (local values),
//    "components": [{"type": "Namespace.TypeName" (or a unique short name), "enabled": true, "fields": {"name": value}}],
//    "children": [ {...the same...} ]}
// Field values: numbers, strings, bools, null; arrays for arrays and List<T>; [x,y,z] / [x,y,z,w] / [r,g,b,a] for vectors,
// colours and rects ([x,y,z] for a Quaternion is Euler angles); objects for [Serializable] classes; an AnimationCurve is
// {"m_Keys": [[time,value] or [time,value,inTangent,outTangent], ...]} in time order; for a GameObject,
// Transform or Component field "@path/of/child" within the prefab ("@" alone is the root), any other string a Resources path.
// "fields" set serialized fields (public or [SerializeField]) of scripts and public properties of engine components.
// The template is not part of any scene and gets no messages; Instantiate copies it.
// An asset description, Assets/Resources/<path>.asset.json, is one ScriptableObject: {"type": "TypeName", "fields": {...}}
// with the same field values (any string for an Object field a Resources path).
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    static class PrefabLoader
    {
        static readonly Dictionary<string, Type> s_Types = new Dictionary<string, Type>();

        internal static GameObject Load(string file)
        {
            using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(file)))
            {
                EngineHost.s_Building++;
                try
                {
                    var pending = new List<KeyValuePair<Component, JsonElement>>();
                    string name = Path.GetFileName(file);
                    GameObject root = Build(doc.RootElement, name.Substring(0, name.Length - ".prefab.json".Length), pending);
                    Func<string, Type, object> resolve = (s, t) => s.StartsWith("@") ? Reference(root, s.Substring(1), t) : Resources.Load(s, t);
                    foreach (KeyValuePair<Component, JsonElement> p in pending) SetFields(p.Key, p.Value, resolve);
                    return root;
                }
                finally { EngineHost.s_Building--; }
            }
        }

        internal static Object LoadAsset(string file, Type type)
        {
            using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(file)))
            {
                string typeName = doc.RootElement.GetProperty("type").GetString();
                Type assetType = FindType(typeName) ?? throw new ArgumentException("Asset type not found: " + typeName);
                if (!type.IsAssignableFrom(assetType)) return null;
                var asset = (Object)Serialized.CreateInstance(assetType);
                if (doc.RootElement.TryGetProperty("fields", out JsonElement fields)) SetFields(asset, fields, (s, t) => Resources.Load(s, t));
                return asset;
            }
        }

        static GameObject Build(JsonElement e, string defaultName, List<KeyValuePair<Component, JsonElement>> pending)
        {
            var go = new GameObject(e.TryGetProperty("name", out JsonElement n) ? n.GetString() : defaultName);
            if (e.TryGetProperty("active", out JsonElement a)) go.m_ActiveSelf = a.GetBoolean();
            if (e.TryGetProperty("tag", out JsonElement tag)) go.tag = tag.GetString();
            if (e.TryGetProperty("layer", out JsonElement layer)) go.layer = layer.GetInt32();
            if (e.TryGetProperty("position", out JsonElement pos)) go.transform.localPosition = Vector(pos);
            if (e.TryGetProperty("rotation", out JsonElement rot)) go.transform.localRotation = Quaternion.Euler(Vector(rot));
            if (e.TryGetProperty("scale", out JsonElement scale)) go.transform.localScale = Vector(scale);
            var claimed = new HashSet<Component>();
            if (e.TryGetProperty("components", out JsonElement components))
            {
                foreach (JsonElement c in components.EnumerateArray())
                {
                    string typeName = c.GetProperty("type").GetString();
                    Type type = FindType(typeName) ?? throw new ArgumentException("Prefab component type not found: " + typeName);
                    // A component that RequireComponent already added is taken for the entry of its type.
                    Component comp = go.GetComponent(type);
                    if (comp == null || comp.GetType() != type || claimed.Contains(comp)) comp = go.AddComponent(type);
                    claimed.Add(comp);
                    if (c.TryGetProperty("enabled", out JsonElement en) && comp is Behaviour b) b.m_Enabled = en.GetBoolean();
                    if (c.TryGetProperty("fields", out JsonElement fields)) pending.Add(new KeyValuePair<Component, JsonElement>(comp, fields));
                }
            }
            if (e.TryGetProperty("children", out JsonElement children))
            {
                foreach (JsonElement c in children.EnumerateArray())
                {
                    Transform child = Build(c, "GameObject", pending).transform;
                    child.m_Parent = go.transform;
                    go.transform.m_Children.Add(child);
                }
            }
            return go;
        }

        static Vector3 Vector(JsonElement e) { return new Vector3(e[0].GetSingle(), e[1].GetSingle(), e[2].GetSingle()); }

        static void SetFields(Object target, JsonElement fields, Func<string, Type, object> resolve)
        {
            Type type = target.GetType();
            foreach (JsonProperty p in fields.EnumerateObject())
            {
                FieldInfo f = Serialized.Field(type, p.Name);
                PropertyInfo prop = f == null ? type.GetProperty(p.Name, BindingFlags.Public | BindingFlags.Instance) : null;
                Type valueType = f?.FieldType ?? (prop != null && prop.CanWrite ? prop.PropertyType : null);
                if (valueType == null || !Serialized.TryRead(p.Value, valueType, resolve, 0, out object value))
                {
                    Debug.LogWarning("Prefab value " + p.Name + " cannot be set on " + type.FullName);
                    continue;
                }
                if (f != null) f.SetValue(target, value);
                else prop.SetValue(target, value);
            }
        }

        static object Reference(GameObject root, string path, Type type)
        {
            Transform t = path.Length == 0 ? root.transform : root.transform.Find(path);
            if (t == null)
            {
                Debug.LogWarning("Prefab reference not found: @" + path);
                return null;
            }
            if (type.IsAssignableFrom(typeof(GameObject))) return t.gameObject;
            return t.gameObject.GetComponent(type);
        }

        // A type by full name, else by unique short name, across the loaded assemblies.
        internal static Type FindType(string name)
        {
            if (s_Types.TryGetValue(name, out Type found)) return found;
            var byShortName = new List<Type>();
            foreach (Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type t = asm.GetType(name, false);
                if (t != null) return s_Types[name] = t;
                if (name.Contains(".")) continue;
                try { byShortName.AddRange(Array.FindAll(asm.GetTypes(), x => x.Name == name)); }
                catch (ReflectionTypeLoadException) { }
            }
            found = byShortName.Count == 1 ? byShortName[0] : byShortName.Find(x => x.Namespace == "UnityEngine");
            if (found != null) s_Types[name] = found;
            return found;
        }
    }
}
