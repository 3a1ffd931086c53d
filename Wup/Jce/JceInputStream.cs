using System;
using System.Buffers.Binary;
using System.Collections;
using System.Collections.Generic;
using System.Text;

namespace Wup.Jce
{
    /// <summary>
    /// Reads what JceOutputStream writes. Fields come in rising tag order, so a read skips lower
    /// tags and stops at a higher one or at the end of the enclosing struct. The value passed in
    /// gives the type to read (its runtime type, or T when it is null) and is returned unchanged
    /// when an optional tag is absent.
    /// </summary>
    public class JceInputStream
    {
        private byte[] _buf;
        private int _pos;

        public JceInputStream() : this(Array.Empty<byte>())
        {
        }

        public JceInputStream(byte[] bs)
        {
            wrap(bs, 0);
        }

        public void wrap(byte[] bs, int pos)
        {
            _buf = bs ?? Array.Empty<byte>();
            _pos = pos;
        }

        public T Read<T>(T value, int tag, bool isRequire)
        {
            Type type = value != null ? value.GetType() : typeof(T);
            if (!SkipToTag(tag, out JceStructType wireType))
            {
                if (isRequire)
                {
                    throw new JceDecodeException("require field not exist, tag: " + tag);
                }
                return value;
            }
            if (type == typeof(object))
            {
                // A null object gives no type to decode into, so the field is passed over.
                SkipField(wireType);
                return value;
            }
            return (T)ReadValue(type, wireType, tag);
        }

        // Generated code names the required flag differently from file to file; the parameter
        // types only keep these signatures apart, and a positional call picks the bool one above.
        public T Read<T>(T value, int tag, bool? require)
        {
            return Read(value, tag, require ?? false);
        }

        public T Read<T>(T value, int tag, object required)
        {
            return Read(value, tag, required is bool b && b);
        }

        public T Read<T>(T value, int tag, IConvertible is_require)
        {
            return Read(value, tag, is_require != null && is_require.ToBoolean(null));
        }

        public string ReadString(int tag, bool isRequire)
        {
            return Read<string>(null, tag, isRequire);
        }

        public string ReadString(string s, int tag, bool isRequire)
        {
            return Read(s, tag, isRequire);
        }

        private object ReadValue(Type type, JceStructType wireType, int tag)
        {
            if (type == typeof(bool))
            {
                return ReadInteger(wireType, tag) != 0;
            }
            if (type.IsEnum)
            {
                return Enum.ToObject(type, ReadInteger(wireType, tag));
            }
            switch (Type.GetTypeCode(type))
            {
                case TypeCode.SByte: return unchecked((sbyte)ReadInteger(wireType, tag));
                case TypeCode.Byte: return unchecked((byte)ReadInteger(wireType, tag));
                case TypeCode.Int16: return unchecked((short)ReadInteger(wireType, tag));
                case TypeCode.UInt16: return unchecked((ushort)ReadInteger(wireType, tag));
                case TypeCode.Char: return unchecked((char)ReadInteger(wireType, tag));
                case TypeCode.Int32: return unchecked((int)ReadInteger(wireType, tag));
                case TypeCode.UInt32: return unchecked((uint)ReadInteger(wireType, tag));
                case TypeCode.Int64: return ReadInteger(wireType, tag);
                case TypeCode.UInt64: return unchecked((ulong)ReadInteger(wireType, tag));
                case TypeCode.Single: return (float)ReadReal(wireType, tag, false);
                case TypeCode.Double: return ReadReal(wireType, tag, true);
                case TypeCode.String: return ReadStringValue(wireType, tag);
            }
            if (typeof(JceStruct).IsAssignableFrom(type))
            {
                Expect(wireType, JceStructType.STRUCT_BEGIN, tag);
                if (type.IsAbstract)
                {
                    throw new JceDecodeException("cannot create struct " + type + ", tag: " + tag);
                }
                var st = (JceStruct)Activator.CreateInstance(type);
                st.ReadFrom(this);
                SkipToStructEnd();
                return st;
            }
            if (type == typeof(byte[]))
            {
                return ReadByteList(wireType, tag).ToArray();
            }
            if (typeof(IDictionary).IsAssignableFrom(type))
            {
                Expect(wireType, JceStructType.MAP, tag);
                Type[] args = GetGenericArguments(type, typeof(IDictionary<,>));
                var map = (IDictionary)Activator.CreateInstance(type);
                int count = ReadCount();
                for (int i = 0; i < count; i++)
                {
                    object key = ReadElement(args[0], 0);
                    map[key] = ReadElement(args[1], 1);
                }
                return map;
            }
            if (type.IsArray || typeof(IList).IsAssignableFrom(type))
            {
                Type elementType = type.IsArray ? type.GetElementType() : GetGenericArguments(type, typeof(IList<>))[0];
                IList items;
                if (elementType == typeof(byte))
                {
                    items = ReadByteList(wireType, tag);
                }
                else
                {
                    Expect(wireType, JceStructType.LIST, tag);
                    int count = ReadCount();
                    items = new List<object>(count);
                    for (int i = 0; i < count; i++)
                    {
                        items.Add(ReadElement(elementType, 0));
                    }
                }
                if (type.IsArray)
                {
                    Array array = Array.CreateInstance(elementType, items.Count);
                    items.CopyTo(array, 0);
                    return array;
                }
                var list = (IList)Activator.CreateInstance(type);
                foreach (object item in items)
                {
                    list.Add(item);
                }
                return list;
            }
            throw new JceDecodeException("read object error: unsupported type " + type + ", tag: " + tag);
        }

        private object ReadElement(Type type, int tag)
        {
            if (!SkipToTag(tag, out JceStructType wireType))
            {
                throw new JceDecodeException("require field not exist, tag: " + tag);
            }
            return ReadValue(type, wireType, tag);
        }

        private int ReadCount()
        {
            int count = (int)ReadElement(typeof(int), 0);
            if (count < 0 || count > _buf.Length - _pos)
            {
                throw new JceDecodeException("size invalid: " + count);
            }
            return count;
        }

        private List<byte> ReadByteList(JceStructType wireType, int tag)
        {
            if (wireType == JceStructType.SIMPLE_LIST)
            {
                ReadHead(out JceStructType elementType, out _);
                Expect(elementType, JceStructType.BYTE, tag);
                int count = ReadCount();
                Ensure(count);
                var bytes = new List<byte>(new ArraySegment<byte>(_buf, _pos, count));
                _pos += count;
                return bytes;
            }
            Expect(wireType, JceStructType.LIST, tag);
            int n = ReadCount();
            var list = new List<byte>(n);
            for (int i = 0; i < n; i++)
            {
                list.Add((byte)ReadElement(typeof(byte), 0));
            }
            return list;
        }

        private long ReadInteger(JceStructType wireType, int tag)
        {
            switch (wireType)
            {
                case JceStructType.ZERO_TAG:
                    return 0;
                case JceStructType.BYTE:
                    Ensure(1);
                    return unchecked((sbyte)_buf[_pos++]);
                case JceStructType.SHORT:
                    Ensure(2);
                    _pos += 2;
                    return BinaryPrimitives.ReadInt16BigEndian(_buf.AsSpan(_pos - 2));
                case JceStructType.INT:
                    Ensure(4);
                    _pos += 4;
                    return BinaryPrimitives.ReadInt32BigEndian(_buf.AsSpan(_pos - 4));
                case JceStructType.LONG:
                    Ensure(8);
                    _pos += 8;
                    return BinaryPrimitives.ReadInt64BigEndian(_buf.AsSpan(_pos - 8));
            }
            throw TypeMismatch(wireType, tag);
        }

        private double ReadReal(JceStructType wireType, int tag, bool allowDouble)
        {
            switch (wireType)
            {
                case JceStructType.ZERO_TAG:
                    return 0;
                case JceStructType.FLOAT:
                    Ensure(4);
                    _pos += 4;
                    return BitConverter.Int32BitsToSingle(BinaryPrimitives.ReadInt32BigEndian(_buf.AsSpan(_pos - 4)));
                case JceStructType.DOUBLE when allowDouble:
                    Ensure(8);
                    _pos += 8;
                    return BitConverter.Int64BitsToDouble(BinaryPrimitives.ReadInt64BigEndian(_buf.AsSpan(_pos - 8)));
            }
            throw TypeMismatch(wireType, tag);
        }

        private string ReadStringValue(JceStructType wireType, int tag)
        {
            int len;
            if (wireType == JceStructType.STRING1)
            {
                Ensure(1);
                len = _buf[_pos++];
            }
            else if (wireType == JceStructType.STRING4)
            {
                len = (int)ReadInteger(JceStructType.INT, tag);
                if (len < 0 || len > JceStruct.JCE_MAX_STRING_LENGTH)
                {
                    throw new JceDecodeException("string too long: " + len);
                }
            }
            else
            {
                throw TypeMismatch(wireType, tag);
            }
            Ensure(len);
            string s = Encoding.UTF8.GetString(_buf, _pos, len);
            _pos += len;
            return s;
        }

        /// <summary>
        /// Leaves the stream after the head of the wanted tag. A higher tag or a struct end is not
        /// consumed, so the next read or the enclosing struct still sees it.
        /// </summary>
        private bool SkipToTag(int tag, out JceStructType wireType)
        {
            wireType = JceStructType.ZERO_TAG;
            while (_pos < _buf.Length)
            {
                int start = _pos;
                ReadHead(out JceStructType type, out int fieldTag);
                if (type == JceStructType.STRUCT_END || fieldTag > tag)
                {
                    _pos = start;
                    return false;
                }
                if (fieldTag == tag)
                {
                    wireType = type;
                    return true;
                }
                SkipField(type);
            }
            return false;
        }

        private void SkipToStructEnd()
        {
            while (true)
            {
                ReadHead(out JceStructType type, out _);
                if (type == JceStructType.STRUCT_END)
                {
                    return;
                }
                SkipField(type);
            }
        }

        private void SkipField(JceStructType type)
        {
            switch (type)
            {
                case JceStructType.BYTE:
                case JceStructType.SHORT:
                case JceStructType.INT:
                case JceStructType.LONG:
                case JceStructType.ZERO_TAG:
                    ReadInteger(type, 0);
                    break;
                case JceStructType.FLOAT:
                case JceStructType.DOUBLE:
                    ReadReal(type, 0, true);
                    break;
                case JceStructType.STRING1:
                case JceStructType.STRING4:
                    ReadStringValue(type, 0);
                    break;
                case JceStructType.MAP:
                case JceStructType.LIST:
                    int count = ReadCount() * (type == JceStructType.MAP ? 2 : 1);
                    for (int i = 0; i < count; i++)
                    {
                        ReadHead(out JceStructType itemType, out _);
                        SkipField(itemType);
                    }
                    break;
                case JceStructType.SIMPLE_LIST:
                    ReadByteList(type, 0);
                    break;
                case JceStructType.STRUCT_BEGIN:
                    SkipToStructEnd();
                    break;
                case JceStructType.STRUCT_END:
                    break;
                default:
                    throw new JceDecodeException("invalid type: " + (int)type);
            }
        }

        private void ReadHead(out JceStructType type, out int tag)
        {
            Ensure(1);
            byte b = _buf[_pos++];
            type = (JceStructType)(b & 0x0F);
            tag = b >> 4;
            if (tag == 15)
            {
                Ensure(1);
                tag = _buf[_pos++];
            }
        }

        private void Ensure(int count)
        {
            if (count < 0 || _pos + count > _buf.Length)
            {
                throw new JceDecodeException("read past end of buffer at " + _pos);
            }
        }

        private static void Expect(JceStructType wireType, JceStructType expected, int tag)
        {
            if (wireType != expected)
            {
                throw TypeMismatch(wireType, tag);
            }
        }

        private static JceDecodeException TypeMismatch(JceStructType wireType, int tag)
        {
            return new JceDecodeException("type mismatch, tag: " + tag + ", type: " + wireType);
        }

        private static Type[] GetGenericArguments(Type type, Type genericInterface)
        {
            if (type.IsGenericType && type.GetGenericTypeDefinition() == genericInterface)
            {
                return type.GetGenericArguments();
            }
            foreach (Type i in type.GetInterfaces())
            {
                if (i.IsGenericType && i.GetGenericTypeDefinition() == genericInterface)
                {
                    return i.GetGenericArguments();
                }
            }
            throw new JceDecodeException("cannot find element type of " + type);
        }
    }
}
