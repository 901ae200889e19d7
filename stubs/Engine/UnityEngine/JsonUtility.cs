// Stands in for Unity's UnityEngine.JsonUtility: JSON of the serialized fields (public or [SerializeField]) of plain objects.
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace UnityEngine
{
    public static class JsonUtility
    {
        public static string ToJson(object obj)
        {
            if (obj == null) return "";
            var stream = new MemoryStream();
            using (var w = new Utf8JsonWriter(stream, new JsonWriterOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping }))
                Write(w, obj, obj.GetType(), 0);
            return System.Text.Encoding.UTF8.GetString(stream.ToArray());
        }

        public static T FromJson<T>(string json)
        {
            if (string.IsNullOrWhiteSpace(json)) return default(T);
            JsonDocument doc;
            try { doc = JsonDocument.Parse(json); }
            catch (JsonException e) { throw new ArgumentException("JSON parse error: " + e.Message); }
            using (doc)
            {
                if (doc.RootElement.ValueKind != JsonValueKind.Object) throw new ArgumentException("JSON must represent an object type.");
                object result = Serialized.CreateInstance(typeof(T));
                Serialized.Populate(result, doc.RootElement, null, 0);
                return (T)result;
            }
        }

        static void Write(Utf8JsonWriter w, object v, Type t, int depth)
        {
            if (typeof(Object).IsAssignableFrom(t))
            {
                w.WriteStartObject();
                // The id written is the object's runtime identity hash, not Unity's instance ID,
                // so it cannot be mapped back to an object.
                w.WriteNumber("instanceID", v == null ? 0 : RuntimeHelpers.GetHashCode(v));
                w.WriteEndObject();
            }
            else if (t == typeof(string)) w.WriteStringValue((string)v ?? "");
            else if (t == typeof(bool)) w.WriteBooleanValue((bool)v);
            else if (t == typeof(float)) w.WriteNumberValue((float)v);
            else if (t == typeof(double)) w.WriteNumberValue((double)v);
            else if (t == typeof(ulong)) w.WriteNumberValue((ulong)v);
            else if (t.IsPrimitive || t.IsEnum) w.WriteNumberValue(Convert.ToInt64(v));
            else if (Serialized.ElementType(t) is Type e)
            {
                w.WriteStartArray();
                if (v != null)
                    foreach (object item in (IList)v) Write(w, item, e, depth);
                w.WriteEndArray();
            }
            else
            {
                // As in Unity, a null serializable object is written with its default values, down to depth 10.
                w.WriteStartObject();
                if (depth < 10)
                {
                    v = v ?? Serialized.CreateInstance(t);
                    foreach (FieldInfo f in Serialized.Fields(t))
                    {
                        w.WritePropertyName(f.Name);
                        Write(w, f.GetValue(v), f.FieldType, depth + 1);
                    }
                }
                w.WriteEndObject();
            }
        }
    }
}
