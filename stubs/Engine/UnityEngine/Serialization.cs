// Stands in for Unity's serialization rules, used by Instantiate, JsonUtility and the prefab loader: which fields are serialized and how values are copied and read.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text.Json;

namespace UnityEngine
{
    static class Serialized
    {
        const BindingFlags Declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        static readonly Dictionary<Type, FieldInfo[]> s_Fields = new Dictionary<Type, FieldInfo[]>();

        static bool IsEngineBase(Type t)
        {
            return t == null || t == typeof(object) || t == typeof(ValueType) || t == typeof(Object) || t == typeof(Component)
                || t == typeof(Behaviour) || t == typeof(MonoBehaviour) || t == typeof(ScriptableObject);
        }

        // Unity serializes public and [SerializeField] fields that are not static, readonly or [NonSerialized] and have a serializable type.
        internal static FieldInfo[] Fields(Type type)
        {
            if (s_Fields.TryGetValue(type, out FieldInfo[] found)) return found;
            var list = new List<FieldInfo>();
            for (Type t = type; !IsEngineBase(t); t = t.BaseType)
            {
                int at = 0;
                foreach (FieldInfo f in t.GetFields(Declared))
                    if ((f.IsPublic || f.IsDefined(typeof(SerializeField), true)) && !f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute), false) && IsSerializable(f.FieldType, true))
                        list.Insert(at++, f);
            }
            return s_Fields[type] = list.ToArray();
        }

        internal static Type ElementType(Type t)
        {
            if (t.IsArray) return t.GetArrayRank() == 1 ? t.GetElementType() : null;
            return t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) ? t.GetGenericArguments()[0] : null;
        }

        static bool IsSerializable(Type t, bool allowCollection)
        {
            // Any type marked [Serializable] counts through the last test below, including System
            // types such as decimal and DateTime, which Unity does not serialize.
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
            Type e = ElementType(t);
            if (e != null) return allowCollection && IsSerializable(e, false);
            if (t.IsAbstract || t.IsInterface || t.IsPointer || typeof(Delegate).IsAssignableFrom(t) || typeof(IEnumerable).IsAssignableFrom(t)) return false;
            return t.IsDefined(typeof(SerializableAttribute), false) || (t.Namespace == "UnityEngine" && (t.IsValueType || t == typeof(AnimationCurve)));
        }

        internal static object CreateInstance(Type t)
        {
            return t.IsValueType || t.GetConstructor(Declared & ~BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null) == null
                ? RuntimeHelpers.GetUninitializedObject(t) : Activator.CreateInstance(t, true);
        }

        internal static FieldInfo Field(Type type, string name)
        {
            return Array.Find(Fields(type), f => f.Name == name);
        }

        // Copies a serialized value as Instantiate does: objects of the copied tree are mapped to their copies, others stay shared.
        internal static object Copy(object v, Dictionary<Object, Object> map, int depth)
        {
            // A null field of a [Serializable] class type stays null in the copy, whereas Unity's
            // serializer keeps no null for such classes and gives a new instance.
            if (v == null || v is string || v.GetType().IsPrimitive || v.GetType().IsEnum) return v;
            if (v is Object o) return map.TryGetValue(o, out Object copy) ? copy : o;
            Type t = v.GetType();
            if (ElementType(t) is Type e)
            {
                var items = (IList)v;
                IList result = t.IsArray ? Array.CreateInstance(e, items.Count) : (IList)Activator.CreateInstance(t);
                for (int i = 0; i < items.Count; i++)
                {
                    if (t.IsArray) result[i] = Copy(items[i], map, depth);
                    else result.Add(Copy(items[i], map, depth));
                }
                return result;
            }
            if (depth >= 10) return null;
            object n = CreateInstance(t);
            foreach (FieldInfo f in Fields(t)) f.SetValue(n, Copy(f.GetValue(v), map, depth + 1));
            return n;
        }

        // Reads a JSON value into a field type; Object references are passed to the resolver (JsonUtility has none).
        internal static bool TryRead(JsonElement e, Type t, Func<string, Type, object> resolve, int depth, out object value)
        {
            value = null;
            try
            {
                if (typeof(Object).IsAssignableFrom(t))
                {
                    if (e.ValueKind == JsonValueKind.Null) return true;
                    if (resolve == null || e.ValueKind != JsonValueKind.String) return false;
                    value = resolve(e.GetString(), t);
                    return true;
                }
                switch (e.ValueKind)
                {
                    case JsonValueKind.Null: return !t.IsValueType;
                    case JsonValueKind.True:
                    case JsonValueKind.False:
                        if (t != typeof(bool)) return false;
                        value = e.GetBoolean();
                        return true;
                    case JsonValueKind.String:
                        if (t == typeof(string)) value = e.GetString();
                        else if (t.IsEnum) value = Enum.Parse(t, e.GetString(), true);
                        else return false;
                        return true;
                    case JsonValueKind.Number:
                        if (t.IsEnum) value = Enum.ToObject(t, e.GetInt64());
                        else if (t == typeof(float) || t == typeof(double)) value = Convert.ChangeType(e.GetDouble(), t);
                        else if (t.IsPrimitive) value = Convert.ChangeType(e.GetInt64(), t);
                        else return false;
                        return true;
                    case JsonValueKind.Array:
                        if (ElementType(t) is Type et)
                        {
                            var items = new List<object>();
                            foreach (JsonElement item in e.EnumerateArray())
                                if (TryRead(item, et, resolve, depth, out object v)) items.Add(v);
                            IList list = t.IsArray ? Array.CreateInstance(et, items.Count) : (IList)Activator.CreateInstance(t);
                            for (int i = 0; i < items.Count; i++)
                            {
                                if (t.IsArray) list[i] = items[i];
                                else list.Add(items[i]);
                            }
                            value = list;
                            return true;
                        }
                        // [x, y, z] for a vector, colour or rectangle; three numbers for a Quaternion are Euler angles.
                        var n = new List<float>();
                        foreach (JsonElement item in e.EnumerateArray()) n.Add(item.GetSingle());
                        if (t == typeof(Quaternion) && n.Count == 3) { value = Quaternion.Euler(n[0], n[1], n[2]); return true; }
                        ConstructorInfo ctor = Array.Find(t.GetConstructors(), c => c.GetParameters().Length == n.Count && Array.TrueForAll(c.GetParameters(), p => p.ParameterType == typeof(float)));
                        if (ctor == null) return false;
                        value = ctor.Invoke(n.ConvertAll(f => (object)f).ToArray());
                        return true;
                    case JsonValueKind.Object:
                        if (depth >= 10 || t.IsPrimitive || t == typeof(string) || t.IsAbstract || t.IsInterface) return false;
                        value = CreateInstance(t);
                        Populate(value, e, resolve, depth + 1);
                        return true;
                }
            }
            catch (Exception ex) when (ex is FormatException || ex is InvalidOperationException || ex is ArgumentException || ex is OverflowException) { }
            return false;
        }

        internal static void Populate(object target, JsonElement obj, Func<string, Type, object> resolve, int depth)
        {
            foreach (JsonProperty p in obj.EnumerateObject())
            {
                FieldInfo f = Field(target.GetType(), p.Name);
                if (f != null && TryRead(p.Value, f.FieldType, resolve, depth, out object v)) f.SetValue(target, v);
            }
        }
    }

    // Instantiate: copies a GameObject tree with its components, then wakes the copy as a new scene object.
    static class Cloner
    {
        static readonly MethodInfo s_MemberwiseClone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

        internal static Object Clone(Object original, Transform parent, bool worldPositionStays)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            if (source == null)
            {
                // A shallow copy: lists, arrays and class instances held in its fields stay shared
                // with the original, and non-serialized fields are copied too. Unity instead
                // copies an asset through serialization, so the clone gets new collections and
                // does not take over non-serialized field values.
                var asset = (Object)s_MemberwiseClone.Invoke(original, null);
                asset.name = original.name + "(Clone)";
                return asset;
            }
            var map = new Dictionary<Object, Object>();
            GameObject root;
            EngineHost.s_Building++;
            try { root = CopyTree(source, map); }
            finally { EngineHost.s_Building--; }
            foreach (KeyValuePair<Object, Object> pair in map)
                if (pair.Key is Component c && !(c is Transform)) CopyComponent(c, (Component)pair.Value, map);
            root.name = source.name + "(Clone)";
            Transform t = root.transform;
            if (parent != null)
            {
                t.m_Parent = parent;
                parent.m_Children.Add(t);
            }
            if (worldPositionStays)
            {
                t.position = source.transform.position;
                t.rotation = source.transform.rotation;
            }
            EngineHost.Promote(root, parent != null ? parent.gameObject.m_Scene : SceneManagement.SceneManager.ActiveData);
            return original is GameObject ? root : map[original];
        }

        static GameObject CopyTree(GameObject s, Dictionary<Object, Object> map)
        {
            var g = new GameObject(s.name) { tag = s.tag, layer = s.layer, m_ActiveSelf = s.m_ActiveSelf };
            map[s] = g;
            map[s.transform] = g.transform;
            g.transform.localPosition = s.transform.localPosition;
            g.transform.localRotation = s.transform.localRotation;
            g.transform.localScale = s.transform.localScale;
            foreach (Component c in s.m_Components)
            {
                if (c is Transform) continue;
                var n = (Component)Activator.CreateInstance(c.GetType(), true);
                n.m_GameObject = g;
                g.m_Components.Add(n);
                map[c] = n;
            }
            foreach (Transform child in s.transform.m_Children)
            {
                Transform ct = CopyTree(child.gameObject, map).transform;
                ct.m_Parent = g.transform;
                g.transform.m_Children.Add(ct);
            }
            return g;
        }

        static void CopyComponent(Component from, Component to, Dictionary<Object, Object> map)
        {
            if (from is Behaviour b) ((Behaviour)to).m_Enabled = b.m_Enabled;
            Type type = from.GetType();
            if (!(from is MonoBehaviour) && type.Assembly == typeof(Object).Assembly)
            {
                // The engine's own components hold their state in plain fields: all of them are copied.
                for (Type t = type; t != typeof(Component) && t != typeof(Behaviour); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        f.SetValue(to, CopyState(f.GetValue(from), map));
                return;
            }
            foreach (FieldInfo f in Serialized.Fields(type)) f.SetValue(to, Serialized.Copy(f.GetValue(from), map, 0));
        }

        static object CopyState(object v, Dictionary<Object, Object> map)
        {
            if (v == null || v is string || v is Delegate || v.GetType().IsPrimitive || v.GetType().IsEnum) return v;
            if (v is Object o) return map.TryGetValue(o, out Object copy) ? copy : o;
            if (v is Array a)
            {
                var c = (Array)a.Clone();
                for (int i = 0; i < c.Length; i++) c.SetValue(CopyState(a.GetValue(i), map), i);
                return c;
            }
            Type t = v.GetType();
            if (t.IsValueType)
            {
                object n = RuntimeHelpers.GetUninitializedObject(t);
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                    f.SetValue(n, CopyState(f.GetValue(v), map));
                return n;
            }
            // Collections are copied through their copy constructor; other objects stay shared.
            ConstructorInfo copier = Array.Find(t.GetConstructors(), c => c.GetParameters().Length == 1
                && c.GetParameters()[0].ParameterType.IsInterface && c.GetParameters()[0].ParameterType.IsAssignableFrom(t));
            return copier == null ? v : copier.Invoke(new[] { v });
        }
    }
}
