/*
 * Holds one value as a type tag and a boxed object. The getters convert whatever is stored into
 * the kind asked for: numbers go through long or double, strings are parsed, and an ObjectID
 * becomes its 64-bit key. Equals picks one comparison from the kinds of the two values, checking
 * for string first, then ObjectID, then floating point, and otherwise comparing as integers.
 */
using System;

namespace WelvoLor
{
    /// <summary>
    /// Type tags of a Var; on the wire each tagged value is this byte followed by the value.
    /// </summary>
    public enum VarType
    {
        None = 0,
        Bool = 1,
        Byte = 2,
        Word = 3,
        Int = 4,
        Int64 = 5,
        Float = 6,
        Double = 7,
        String = 8,
        Object = 9,
    }

    /// <summary>
    /// One typed value. The getters convert between the numeric types; a missing value reads as 0
    /// or "".
    /// </summary>
    public class Var
    {
        /// <summary>
        /// The tag is not checked against Value; the getters go by the boxed Value alone.
        /// </summary>
        public readonly int Type;
        public readonly object Value;

        public Var(int type, object value)
        {
            Type = type;
            Value = value;
        }

        public bool GetBool() { return GetInt64() != 0; }

        public int GetInt() { return (int)GetInt64(); }

        public long GetInt64()
        {
            switch (Value)
            {
                case null: return 0;
                case bool b: return b ? 1 : 0;
                // Floating values are truncated toward zero: 2.9 gives 2 and -2.9 gives -2.
                case float f: return (long)f;
                case double d: return (long)d;
                // A string that does not parse gives 0, because TryParse sets r to 0 on failure.
                case string s: long.TryParse(s, out long r); return r;
                case ObjectID o: return (long)o.ToULong();
                // Other boxed numbers, such as int, short or byte, go through Convert.ToInt64.
                default: return Convert.ToInt64(Value);
            }
        }

        public float GetFloat() { return (float)GetDouble(); }

        public double GetDouble()
        {
            switch (Value)
            {
                case null: return 0;
                case string s: double.TryParse(s, out double r); return r;
                case float f: return f;
                case double d: return d;
                default: return GetInt64();
            }
        }

        public string GetString() { return Value == null ? string.Empty : Value.ToString(); }

        public ObjectID GetObject()
        {
            if (Value is ObjectID) return (ObjectID)Value;
            return Value is string ? ObjectID.FromString((string)Value) : ObjectID.zero;
        }

        public bool Equals(Var other, bool ignoreCase)
        {
            if (other == null) return false;
            // A string on either side makes the comparison textual: Int 5 equals String "5", but
            // Int 5 and String "05" differ.
            if (Value is string || other.Value is string)
                return string.Equals(GetString(), other.GetString(), ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal);
            if (Value is ObjectID || other.Value is ObjectID) return GetObject() == other.GetObject();
            // A float or double on either side compares as doubles, so Int 2 equals Float 2.0.
            if (Value is float || Value is double || other.Value is float || other.Value is double) return GetDouble() == other.GetDouble();
            return GetInt64() == other.GetInt64();
        }

        public override string ToString() { return GetString(); }
    }
}
