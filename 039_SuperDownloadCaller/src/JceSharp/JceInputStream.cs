using System;
using System.Buffers.Binary;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using JceSharp.Exceptions;

namespace JceSharp
{
    /// <summary>
    /// Reads what JceOutputStream writes. Fields come in rising tag order, so a read skips lower
    /// tags and stops at a higher one or at the end of the enclosing struct. The value passed in
    /// gives the type to read (its runtime type, or T when it is null) and comes back unchanged
    /// when an optional tag is absent.
    /// </summary>
    public class JceInputStream
    {
        private byte[] _buffer = Array.Empty<byte>();
        private int _position;
        private int _end;

        public JceInputStream(byte[] buffer)
        {
            ResetBuffer(buffer, 0);
        }

        /// <summary>
        /// Reads the segment in place, without copying it.
        /// </summary>
        public JceInputStream(ArraySegment<byte> segment)
        {
            _buffer = segment.Array ?? Array.Empty<byte>();
            _position = segment.Offset;
            _end = segment.Offset + segment.Count;
        }

        public void ResetBuffer(byte[] buffer, int position)
        {
            _buffer = buffer;
            _position = position;
            _end = buffer.Length;
        }

        public T Read<T>(T t, int tag, bool required)
        {
            var type = t is null ? typeof(T) : t.GetType();
            if (!SkipToTag(tag, out var wireType)) {
                if (required) {
                    throw new JceDecodeException("require field not exist, tag: " + tag);
                }
                return t;
            }
            return (T)ReadValue(type, wireType, tag);
        }

        public Dictionary<TK, TV> Read<TK, TV>(Dictionary<TK, TV> m, int tag, bool required) where TK : notnull
        {
            return Read<Dictionary<TK, TV>>(m, tag, required);
        }

        public T ReadJceFast<T>(T t, int tag, bool required) where T : JceStruct
        {
            return Read(t, tag, required);
        }

        private object ReadValue(Type type, JceStructType wireType, int tag)
        {
            if (type == typeof(bool)) {
                return ReadInteger(wireType, tag) != 0;
            }
            if (type.IsEnum) {
                return Enum.ToObject(type, ReadInteger(wireType, tag));
            }
            switch (Type.GetTypeCode(type)) {
                case TypeCode.SByte: return unchecked((sbyte)ReadInteger(wireType, tag));
                case TypeCode.Byte: return unchecked((byte)ReadInteger(wireType, tag));
                case TypeCode.Int16: return unchecked((short)ReadInteger(wireType, tag));
                case TypeCode.UInt16: return unchecked((ushort)ReadInteger(wireType, tag));
                case TypeCode.Int32: return unchecked((int)ReadInteger(wireType, tag));
                case TypeCode.UInt32: return unchecked((uint)ReadInteger(wireType, tag));
                case TypeCode.Int64: return ReadInteger(wireType, tag);
                case TypeCode.Single: return (float)ReadReal(wireType, tag, false);
                case TypeCode.Double: return ReadReal(wireType, tag, true);
                case TypeCode.String: return ReadString(wireType, tag);
            }
            if (typeof(JceStruct).IsAssignableFrom(type)) {
                Expect(wireType, JceStructType.StructBegin, tag);
                var jce = (JceStruct)Activator.CreateInstance(type)!;
                jce.ReadFrom(this);
                SkipToStructEnd();
                return jce;
            }
            if (type == typeof(byte[])) {
                return ReadBytes(wireType, tag).ToArray();
            }
            if (typeof(IDictionary).IsAssignableFrom(type)) {
                Expect(wireType, JceStructType.Map, tag);
                var arguments = type.GetGenericArguments();
                var map = (IDictionary)Activator.CreateInstance(type)!;
                int count = ReadCount();
                for (int i = 0; i < count; i++) {
                    object key = ReadElement(arguments[0], 0);
                    map[key] = ReadElement(arguments[1], 1);
                }
                return map;
            }
            if (type.IsArray || typeof(IList).IsAssignableFrom(type)) {
                var elementType = type.IsArray ? type.GetElementType()! : type.GetGenericArguments()[0];
                IList items;
                if (elementType == typeof(byte)) {
                    items = ReadBytes(wireType, tag);
                }
                else {
                    Expect(wireType, JceStructType.List, tag);
                    int count = ReadCount();
                    items = new List<object>(count);
                    for (int i = 0; i < count; i++) {
                        items.Add(ReadElement(elementType, 0));
                    }
                }
                var list = type.IsArray ? Array.CreateInstance(elementType, items.Count) : (IList)Activator.CreateInstance(type)!;
                for (int i = 0; i < items.Count; i++) {
                    if (type.IsArray) {
                        list[i] = items[i];
                    }
                    else {
                        list.Add(items[i]);
                    }
                }
                return list;
            }
            throw new UnSupportException(type.FullName + " is can not support");
        }

        private object ReadElement(Type type, int tag)
        {
            if (!SkipToTag(tag, out var wireType)) {
                throw new JceDecodeException("require field not exist, tag: " + tag);
            }
            return ReadValue(type, wireType, tag);
        }

        private int ReadCount()
        {
            int count = (int)ReadElement(typeof(int), 0);
            if (count < 0 || count > _end - _position) {
                throw new JceDecodeException("size invalid: " + count);
            }
            return count;
        }

        /// <summary>
        /// Takes the packed SimpleList form that the byte[] and List&lt;byte&gt; writers use, and
        /// also a plain List of byte elements.
        /// </summary>
        private List<byte> ReadBytes(JceStructType wireType, int tag)
        {
            if (wireType == JceStructType.SimpleList) {
                ReadHead(out var elementType, out _);
                Expect(elementType, JceStructType.Byte, tag);
                int length = ReadCount();
                var bytes = new List<byte>(new ArraySegment<byte>(_buffer, _position, length));
                _position += length;
                return bytes;
            }
            Expect(wireType, JceStructType.List, tag);
            int count = ReadCount();
            var list = new List<byte>(count);
            for (int i = 0; i < count; i++) {
                list.Add((byte)ReadElement(typeof(byte), 0));
            }
            return list;
        }

        private long ReadInteger(JceStructType wireType, int tag)
        {
            switch (wireType) {
                case JceStructType.ZeroTag:
                    return 0;
                case JceStructType.Byte:
                    return unchecked((sbyte)Take(1)[0]);
                case JceStructType.Short:
                    return BinaryPrimitives.ReadInt16BigEndian(Take(2));
                case JceStructType.Int:
                    return BinaryPrimitives.ReadInt32BigEndian(Take(4));
                case JceStructType.Long:
                    return BinaryPrimitives.ReadInt64BigEndian(Take(8));
            }
            throw TypeMismatch(wireType, tag);
        }

        /// <summary>
        /// The writer stores the bit patterns as big-endian integers, so they are reinterpreted
        /// here rather than converted.
        /// </summary>
        private double ReadReal(JceStructType wireType, int tag, bool allowDouble)
        {
            switch (wireType) {
                case JceStructType.ZeroTag:
                    return 0;
                case JceStructType.Float:
                    return BitConverter.Int32BitsToSingle(BinaryPrimitives.ReadInt32BigEndian(Take(4)));
                case JceStructType.Double when allowDouble:
                    return BitConverter.Int64BitsToDouble(BinaryPrimitives.ReadInt64BigEndian(Take(8)));
            }
            throw TypeMismatch(wireType, tag);
        }

        private string ReadString(JceStructType wireType, int tag)
        {
            int length;
            if (wireType == JceStructType.String1) {
                length = Take(1)[0];
            }
            else if (wireType == JceStructType.String4) {
                length = BinaryPrimitives.ReadInt32BigEndian(Take(4));
            }
            else {
                throw TypeMismatch(wireType, tag);
            }
            return Encoding.UTF8.GetString(Take(length));
        }

        /// <summary>
        /// Leaves the stream after the head of the wanted tag. A higher tag or a StructEnd is not
        /// consumed, so the next read or the enclosing struct still sees it.
        /// </summary>
        private bool SkipToTag(int tag, out JceStructType wireType)
        {
            wireType = JceStructType.ZeroTag;
            while (_position < _end) {
                int start = _position;
                ReadHead(out var type, out int fieldTag);
                if (type == JceStructType.StructEnd || fieldTag > tag) {
                    _position = start;
                    return false;
                }
                if (fieldTag == tag) {
                    wireType = type;
                    return true;
                }
                SkipField(type);
            }
            return false;
        }

        private void SkipToStructEnd()
        {
            while (true) {
                ReadHead(out var type, out _);
                if (type == JceStructType.StructEnd) {
                    return;
                }
                SkipField(type);
            }
        }

        private void SkipField(JceStructType type)
        {
            switch (type) {
                case JceStructType.Byte:
                case JceStructType.Short:
                case JceStructType.Int:
                case JceStructType.Long:
                case JceStructType.ZeroTag:
                    ReadInteger(type, 0);
                    break;
                case JceStructType.Float:
                case JceStructType.Double:
                    ReadReal(type, 0, true);
                    break;
                case JceStructType.String1:
                case JceStructType.String4:
                    ReadString(type, 0);
                    break;
                case JceStructType.Map:
                case JceStructType.List:
                    int count = ReadCount() * (type == JceStructType.Map ? 2 : 1);
                    for (int i = 0; i < count; i++) {
                        ReadHead(out var itemType, out _);
                        SkipField(itemType);
                    }
                    break;
                case JceStructType.SimpleList:
                    ReadBytes(type, 0);
                    break;
                case JceStructType.StructBegin:
                    SkipToStructEnd();
                    break;
                case JceStructType.StructEnd:
                    break;
                default:
                    throw new JceDecodeException("invalid type: " + (int)type);
            }
        }

        /// <summary>
        /// A high nibble of 15 means the tag is in the next byte.
        /// </summary>
        private void ReadHead(out JceStructType type, out int tag)
        {
            byte head = Take(1)[0];
            type = (JceStructType)(head & 0x0F);
            tag = head >> 4;
            if (tag == 15) {
                tag = Take(1)[0];
            }
        }

        private ReadOnlySpan<byte> Take(int length)
        {
            if (length < 0 || _position + length > _end) {
                throw new JceDecodeException("read past end of buffer at " + _position);
            }
            _position += length;
            return new ReadOnlySpan<byte>(_buffer, _position - length, length);
        }

        private static void Expect(JceStructType wireType, JceStructType expected, int tag)
        {
            if (wireType != expected) {
                throw TypeMismatch(wireType, tag);
            }
        }

        private static JceDecodeException TypeMismatch(JceStructType wireType, int tag)
        {
            return new JceDecodeException("type mismatch, tag: " + tag + ", type: " + wireType);
        }
    }
}
