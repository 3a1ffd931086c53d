using System;
using System.Buffers.Binary;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Wup.Jce
{
    /// <summary>
    /// Writes fields as a head (tag in the high nibble, JceStructType in the low one; tag 15 and
    /// above take a second byte) followed by the value. The bytes match JceSharp's encoder for the
    /// same values: integers shrink to the smallest width, 0 is a bare ZERO_TAG head, and null
    /// reference values write nothing.
    /// </summary>
    public class JceOutputStream
    {
        private readonly MemoryStream _stream = new MemoryStream(128);

        public byte[] toByteArray()
        {
            return _stream.ToArray();
        }

        public void Write(bool b, int tag)
        {
            Write((sbyte)(b ? 1 : 0), tag);
        }

        public void Write(sbyte b, int tag)
        {
            if (b == 0)
            {
                WriteHead(JceStructType.ZERO_TAG, tag);
                return;
            }
            WriteHead(JceStructType.BYTE, tag);
            _stream.WriteByte(unchecked((byte)b));
        }

        // A byte above 127 does not fit the signed wire byte, so it widens like JceSharp's does.
        public void Write(byte b, int tag)
        {
            Write((short)b, tag);
        }

        public void Write(short n, int tag)
        {
            if (n >= sbyte.MinValue && n <= sbyte.MaxValue)
            {
                Write((sbyte)n, tag);
                return;
            }
            WriteHead(JceStructType.SHORT, tag);
            Span<byte> buf = stackalloc byte[2];
            BinaryPrimitives.WriteInt16BigEndian(buf, n);
            _stream.Write(buf);
        }

        public void Write(ushort n, int tag)
        {
            Write((int)n, tag);
        }

        public void Write(int n, int tag)
        {
            if (n >= short.MinValue && n <= short.MaxValue)
            {
                Write((short)n, tag);
                return;
            }
            WriteHead(JceStructType.INT, tag);
            WriteInt32(n);
        }

        public void Write(uint n, int tag)
        {
            Write((long)n, tag);
        }

        public void Write(long n, int tag)
        {
            if (n >= int.MinValue && n <= int.MaxValue)
            {
                Write((int)n, tag);
                return;
            }
            WriteHead(JceStructType.LONG, tag);
            Span<byte> buf = stackalloc byte[8];
            BinaryPrimitives.WriteInt64BigEndian(buf, n);
            _stream.Write(buf);
        }

        public void Write(float n, int tag)
        {
            WriteHead(JceStructType.FLOAT, tag);
            WriteInt32(BitConverter.SingleToInt32Bits(n));
        }

        public void Write(double n, int tag)
        {
            WriteHead(JceStructType.DOUBLE, tag);
            Span<byte> buf = stackalloc byte[8];
            BinaryPrimitives.WriteInt64BigEndian(buf, BitConverter.DoubleToInt64Bits(n));
            _stream.Write(buf);
        }

        public void Write(string s, int tag)
        {
            if (s == null)
            {
                return;
            }
            byte[] bytes = Encoding.UTF8.GetBytes(s);
            if (bytes.Length > byte.MaxValue)
            {
                WriteHead(JceStructType.STRING4, tag);
                WriteInt32(bytes.Length);
            }
            else
            {
                WriteHead(JceStructType.STRING1, tag);
                _stream.WriteByte((byte)bytes.Length);
            }
            _stream.Write(bytes, 0, bytes.Length);
        }

        public void Write(byte[] bytes, int tag)
        {
            if (bytes == null)
            {
                return;
            }
            WriteHead(JceStructType.SIMPLE_LIST, tag);
            WriteHead(JceStructType.BYTE, 0);
            Write(bytes.Length, 0);
            _stream.Write(bytes, 0, bytes.Length);
        }

        public void Write(JceStruct o, int tag)
        {
            if (o == null)
            {
                return;
            }
            WriteHead(JceStructType.STRUCT_BEGIN, tag);
            o.WriteTo(this);
            WriteHead(JceStructType.STRUCT_END, 0);
        }

        /// <summary>
        /// Lists, maps, enums and values passed as object are written by their runtime type.
        /// </summary>
        public void Write<T>(T o, int tag)
        {
            WriteObject(o, tag);
        }

        /// <summary>
        /// A null value that is not required leaves the field out; a required one is written empty
        /// (string "" or a default instance), so a reader that requires the tag still finds it.
        /// </summary>
        public void Write<T>(T o, int tag, bool require)
        {
            if (o == null && require)
            {
                WriteObject(typeof(T) == typeof(string) ? "" : CreateDefault(typeof(T)), tag);
                return;
            }
            WriteObject(o, tag);
        }

        // Generated code names the required flag differently from file to file; the parameter
        // types only keep these signatures apart, and a positional call picks the bool one above.
        public void Write<T>(T o, int tag, bool? tag_require)
        {
            Write(o, tag, tag_require ?? false);
        }

        public void Write<T>(T o, int tag, object required)
        {
            Write(o, tag, required is bool b && b);
        }

        /// <summary>
        /// nullable is the opposite of require: a null value may be left out.
        /// </summary>
        public void Write<T>(T o, int tag, IConvertible nullable)
        {
            Write(o, tag, nullable == null || !nullable.ToBoolean(null));
        }

        public void write<TK, TV>(Dictionary<TK, TV> m, int tag)
        {
            WriteObject(m, tag);
        }

        private void WriteObject(object o, int tag)
        {
            switch (o)
            {
                case null:
                    return;
                case bool v: Write(v, tag); return;
                case sbyte v: Write(v, tag); return;
                case byte v: Write(v, tag); return;
                case short v: Write(v, tag); return;
                case ushort v: Write(v, tag); return;
                case int v: Write(v, tag); return;
                case uint v: Write(v, tag); return;
                case long v: Write(v, tag); return;
                case ulong v: Write(unchecked((long)v), tag); return;
                case char v: Write((int)v, tag); return;
                case float v: Write(v, tag); return;
                case double v: Write(v, tag); return;
                case string v: Write(v, tag); return;
                case byte[] v: Write(v, tag); return;
                case JceStruct v: Write(v, tag); return;
                case Enum v: Write(Convert.ToInt64(v), tag); return;
                case IList<byte> v:
                    WriteHead(JceStructType.SIMPLE_LIST, tag);
                    WriteHead(JceStructType.BYTE, 0);
                    Write(v.Count, 0);
                    foreach (byte b in v)
                    {
                        _stream.WriteByte(b);
                    }
                    return;
                case IDictionary v:
                    WriteHead(JceStructType.MAP, tag);
                    Write(v.Count, 0);
                    foreach (DictionaryEntry e in v)
                    {
                        WriteObject(e.Key, 0);
                        WriteObject(e.Value, 1);
                    }
                    return;
                case ICollection v:
                    WriteHead(JceStructType.LIST, tag);
                    Write(v.Count, 0);
                    foreach (object e in v)
                    {
                        WriteObject(e, 0);
                    }
                    return;
                default:
                    throw new JceEncodeException("write object error: unsupported type " + o.GetType());
            }
        }

        internal static object CreateDefault(Type t)
        {
            if (t.IsAbstract || t.IsInterface || t == typeof(object))
            {
                return null;
            }
            return t.IsArray ? Array.CreateInstance(t.GetElementType(), 0) : Activator.CreateInstance(t);
        }

        private void WriteHead(JceStructType type, int tag)
        {
            if (tag < 15)
            {
                _stream.WriteByte((byte)(tag << 4 | (int)type));
            }
            else if (tag < 256)
            {
                _stream.WriteByte((byte)(15 << 4 | (int)type));
                _stream.WriteByte((byte)tag);
            }
            else
            {
                throw new JceEncodeException("tag is too large: " + tag);
            }
        }

        private void WriteInt32(int n)
        {
            Span<byte> buf = stackalloc byte[4];
            BinaryPrimitives.WriteInt32BigEndian(buf, n);
            _stream.Write(buf);
        }
    }
}
