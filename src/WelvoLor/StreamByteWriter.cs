/*
 * Builds a message body in a growing byte buffer, where each Write method appends in the format
 * StreamByteReader reads back. Reset only rewinds the length, so one writer can build message
 * after message in the same buffer. WriteFrameTo then emits the u32 byte count and the bytes
 * written since the last Reset.
 */
using System;
using System.IO;
using System.Text;

namespace WelvoLor
{
    /// <summary>
    /// Builds one message body. Wire format: little-endian numbers, strings as a u16 byte count
    /// and UTF-8 bytes, ObjectID as u32 ident and u32 serial, tagged values as a VarType byte and
    /// the value, a VarList as a u16 count and tagged values. WriteFrameTo sends the body framed by
    /// a u32 byte count.
    /// </summary>
    public class StreamByteWriter
    {
        /// <summary>
        /// Starts at 256 bytes and grows on demand but never shrinks, not even on Reset.
        /// </summary>
        byte[] m_Buf = new byte[256];
        int m_Len;

        public void Reset() { m_Len = 0; }

        void Put(ulong v, int bytes)
        {
            if (m_Len + bytes > m_Buf.Length)
            {
                // The buffer doubles, or grows to the exact need if that is larger: 256 bytes with
                // 250 used and 8 more wanted becomes 512.
                Array.Resize(ref m_Buf, Math.Max(m_Buf.Length * 2, m_Len + bytes));
            }
            // Low byte first, so WriteUInt16(0x1234) stores 34 12. Negative values cast to ulong
            // keep their low bytes, so WriteInt8(-1) stores FF.
            for (int i = 0; i < bytes; ++i, v >>= 8)
            {
                m_Buf[m_Len++] = (byte)v;
            }
        }

        public void WriteInt8(int v) { Put((ulong)v, 1); }
        public void WriteInt16(short v) { Put((ulong)v, 2); }
        public void WriteUInt16(ushort v) { Put(v, 2); }
        public void WriteInt32(int v) { Put((ulong)v, 4); }
        public void WriteUInt32(uint v) { Put(v, 4); }
        public void WriteInt64(long v) { Put((ulong)v, 8); }
        public void WriteFloat(float v) { Put((uint)BitConverter.SingleToInt32Bits(v), 4); }
        public void WriteDouble(double v) { Put((ulong)BitConverter.DoubleToInt64Bits(v), 8); }

        public void WriteString(string v)
        {
            // A null string is written the same as an empty one, as a zero count and no bytes.
            byte[] bytes = Encoding.UTF8.GetBytes(v ?? string.Empty);
            WriteUInt16((ushort)bytes.Length);
            foreach (byte b in bytes)
            {
                Put(b, 1);
            }
        }

        public void WriteObject(ObjectID v)
        {
            WriteUInt32(v.m_nIdent);
            WriteUInt32(v.m_nSerial);
        }

        public void WriteVar(Var v)
        {
            // The tag byte is written even for a tag outside the switch, and no value follows it,
            // which is how ReadVar treats such tags.
            WriteInt8(v.Type);
            switch ((VarType)v.Type)
            {
                // Both tags go through GetInt and keep only the low byte, so true is written as
                // 01.
                case VarType.Bool: case VarType.Byte: WriteInt8(v.GetInt()); break;
                case VarType.Word: WriteInt16((short)v.GetInt()); break;
                case VarType.Int: WriteInt32(v.GetInt()); break;
                case VarType.Int64: WriteInt64(v.GetInt64()); break;
                case VarType.Float: WriteFloat(v.GetFloat()); break;
                case VarType.Double: WriteDouble(v.GetDouble()); break;
                case VarType.String: WriteString(v.GetString()); break;
                case VarType.Object: WriteObject(v.GetObject()); break;
            }
        }

        public void AddMsgVarList(ref VarList args)
        {
            // The u16 count is written first, then each value with its tag; the list itself is
            // only read.
            WriteUInt16((ushort)args.GetCount());
            for (int i = 0; i < args.GetCount(); ++i)
            {
                WriteVar(args.GetVar(i));
            }
        }

        public void WriteFrameTo(Stream s)
        {
            // BitConverter uses the machine's byte order, so the header is reversed on big-endian
            // hosts to keep the length little-endian, as ReadFrame expects.
            byte[] head = BitConverter.GetBytes((uint)m_Len);
            if (!BitConverter.IsLittleEndian) Array.Reverse(head);
            s.Write(head, 0, 4);
            s.Write(m_Buf, 0, m_Len);
        }
    }
}
