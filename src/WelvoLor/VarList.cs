using System.Collections.Generic;
using System.Text;

namespace WelvoLor
{
    /// <summary>
    /// A pooled list of typed values: the arguments of a custom message or of a receiver callback.
    /// Take one with Alloc and give it back with Collect.
    /// </summary>
    public class VarList : ICacheObjectType
    {
        static readonly ObjectCacheManager s_Cache = new ObjectCacheManager("VarList", () => new VarList(), 32, 16);

        readonly List<Var> m_Vars = new List<Var>();

        public static VarList Alloc()
        {
            return (VarList)s_Cache.Alloc();
        }

        public void Collect()
        {
            m_Vars.Clear();
            s_Cache.Collect(this);
        }

        public void Add(Var v) { m_Vars.Add(v); }
        public void AddInt(int v) { Add(new Var((int)VarType.Int, v)); }
        public void AddInt64(long v) { Add(new Var((int)VarType.Int64, v)); }
        public void AddFloat(float v) { Add(new Var((int)VarType.Float, v)); }
        public void AddString(string v) { Add(new Var((int)VarType.String, v ?? string.Empty)); }
        public void AddObject(ObjectID v) { Add(new Var((int)VarType.Object, v)); }

        public int GetCount() { return m_Vars.Count; }

        /// <summary>Out of range gives an empty value.</summary>
        public Var GetVar(int i) { return i >= 0 && i < m_Vars.Count ? m_Vars[i] : new Var((int)VarType.None, null); }

        public int GetInt(int i) { return GetVar(i).GetInt(); }
        public long GetInt64(int i) { return GetVar(i).GetInt64(); }
        public float GetFloat(int i) { return GetVar(i).GetFloat(); }
        public string GetString(int i) { return GetVar(i).GetString(); }
        public ObjectID GetObject(int i) { return GetVar(i).GetObject(); }

        /// <summary>A pooled copy; Vars are immutable, so they are shared.</summary>
        public object Clone()
        {
            VarList copy = Alloc();
            copy.m_Vars.AddRange(m_Vars);
            return copy;
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder("[");
            for (int i = 0; i < m_Vars.Count; ++i)
            {
                sb.Append(i == 0 ? "" : ", ").Append(m_Vars[i]);
            }
            return sb.Append(']').ToString();
        }
    }
}
