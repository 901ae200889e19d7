/*
 * Identifies a server object by two 32-bit numbers, ident and serial. It converts the pair to and
 * from the text "ident-serial" and to a 64-bit key, and equality, hashing and both operators
 * compare the two fields together.
 */
using System;

namespace WelvoLor
{
    /// <summary>
    /// Identity of a server object: its slot and a serial that tells reused slots apart. Text form
    /// "ident-serial".
    /// </summary>
    public struct ObjectID : IEquatable<ObjectID>
    {
        public uint m_nIdent;
        public uint m_nSerial;

        /// <summary>
        /// The default 0-0, returned by FromString for text it cannot split and by Var.GetObject
        /// for values that are neither ObjectID nor string.
        /// </summary>
        public static readonly ObjectID zero = new ObjectID();

        public ObjectID(uint ident, uint serial)
        {
            m_nIdent = ident;
            m_nSerial = serial;
        }

        /// <summary>Text that is not "a-b" gives zero.</summary>
        public static ObjectID FromString(string s)
        {
            ObjectID id = zero;
            // Only a dash after at least one character counts, so null, "" or "-5" give zero. A
            // half that fails to parse becomes 0, so "12-x" gives 12-0 and "1-2-3" gives 1-0.
            int dash = s == null ? -1 : s.IndexOf('-');
            if (dash > 0)
            {
                uint.TryParse(s.Substring(0, dash), out id.m_nIdent);
                uint.TryParse(s.Substring(dash + 1), out id.m_nSerial);
            }
            return id;
        }

        /// <summary>
        /// Ident fills the high 32 bits and serial the low 32, so 3-7 gives 0x0000000300000007 and
        /// different ids never share a key.
        /// </summary>
        public ulong ToULong() { return ((ulong)m_nIdent << 32) | m_nSerial; }

        public string ToStringNoCache() { return m_nIdent + "-" + m_nSerial; }

        public override string ToString() { return ToStringNoCache(); }

        public bool Equals(ObjectID other) { return m_nIdent == other.m_nIdent && m_nSerial == other.m_nSerial; }

        public override bool Equals(object obj) { return obj is ObjectID && Equals((ObjectID)obj); }

        public override int GetHashCode() { return ToULong().GetHashCode(); }

        public static bool operator ==(ObjectID a, ObjectID b) { return a.Equals(b); }

        public static bool operator !=(ObjectID a, ObjectID b) { return !a.Equals(b); }
    }
}
