/*
 * Parses one message body laid out by StreamByteWriter, advancing a single position through a byte
 * array: little-endian numbers, length-prefixed strings, tagged values and counted lists.
 * ReadFrame works on a stream instead, pulling one u32-length-prefixed body that a reader can then
 * be built on. Each read checks the remaining bytes before consuming any and throws
 * EndOfStreamException rather than running past the end.
 */
using System;
using System.IO;
using System.Text;

namespace WelvoLor
{
    /// <summary>
    /// Reads one message body written by StreamByteWriter (same format). Reading past the end
    /// throws.
    /// </summary>
    public class StreamByteReader
    {
        readonly byte[] m_Buf;
        int m_Pos;

        public StreamByteReader(byte[] buf)
        {
            m_Buf = buf;
        }

        /// <summary>Reads the next u32-framed body, or null at the end of the stream.</summary>
        public static byte[] ReadFrame(Stream s)
        {
            byte[] head = new byte[4];
            // A stream that ends inside the four header bytes also gives null rather than a
            // partial frame.
            if (!Fill(s, head))
            {
                return null;
            }
            // The length is little-endian, so header bytes 10 00 00 00 make a 16-byte body, and a
            // stream that ends before all 16 arrive gives null.
            byte[] body = new byte[head[0] | head[1] << 8 | head[2] << 16 | head[3] << 24];
            return Fill(s, body) ? body : null;
        }

        static bool Fill(Stream s, byte[] buf)
        {
            for (int got = 0, n; got < buf.Length; got += n)
            {
                // Stream.Read may return fewer bytes than asked for, so the loop keeps reading
                // until the buffer is full. A return of 0 means the stream has ended.
                if ((n = s.Read(buf, got, buf.Length - got)) <= 0)
                {
                    return false;
                }
            }
            return true;
        }

        public int GetRemain() { return m_Buf.Length - m_Pos; }

        ulong Get(int bytes)
        {
            // The check comes before any byte is taken, so a failed read leaves the position where
            // it was.
            if (GetRemain() < bytes)
            {
                throw new EndOfStreamException();
            }
            ulong v = 0;
            for (int i = 0; i < bytes; ++i)
            {
                // Byte i fills bits 8i to 8i+7, least significant first: bytes 34 12 read as
                // 0x1234.
                v |= (ulong)m_Buf[m_Pos++] << (8 * i);
            }
            return v;
        }

        /// <summary>
        /// The byte is not sign-extended: FF reads as 255, unlike ReadInt16 where FF FF reads as
        /// -1.
        /// </summary>
        public int ReadInt8() { return (int)Get(1); }
        public short ReadInt16() { return (short)Get(2); }
        public ushort ReadUInt16() { return (ushort)Get(2); }
        public int ReadInt32() { return (int)Get(4); }
        public uint ReadUInt32() { return (uint)Get(4); }
        public long ReadInt64() { return (long)Get(8); }
        public float ReadFloat() { return BitConverter.Int32BitsToSingle((int)Get(4)); }
        public double ReadDouble() { return BitConverter.Int64BitsToDouble((long)Get(8)); }

        public string ReadString()
        {
            // The prefix counts UTF-8 bytes, not characters, and the body is bounds-checked
            // separately after the count is read.
            int len = ReadUInt16();
            if (GetRemain() < len)
            {
                throw new EndOfStreamException();
            }
            string s = Encoding.UTF8.GetString(m_Buf, m_Pos, len);
            m_Pos += len;
            return s;
        }

        public ObjectID ReadObject() { return new ObjectID(ReadUInt32(), ReadUInt32()); }

        public Var ReadVar()
        {
            // The tag byte decides which read follows. Any tag outside the switch, None included,
            // gives a None value and reads no further bytes.
            int type = ReadInt8();
            switch ((VarType)type)
            {
                case VarType.Bool: return new Var(type, ReadInt8() != 0);
                case VarType.Byte: return new Var(type, (byte)ReadInt8());
                case VarType.Word: return new Var(type, ReadInt16());
                case VarType.Int: return new Var(type, ReadInt32());
                case VarType.Int64: return new Var(type, ReadInt64());
                case VarType.Float: return new Var(type, ReadFloat());
                case VarType.Double: return new Var(type, ReadDouble());
                case VarType.String: return new Var(type, ReadString());
                case VarType.Object: return new Var(type, ReadObject());
                default: return new Var((int)VarType.None, null);
            }
        }

        /// <summary>Appends a u16-counted list of tagged values to args.</summary>
        public void ReadVarList(VarList args)
        {
            // The count is read once, and each value is appended after whatever args already
            // holds.
            for (int n = ReadUInt16(); n > 0; --n)
            {
                args.Add(ReadVar());
            }
        }
    }
}
