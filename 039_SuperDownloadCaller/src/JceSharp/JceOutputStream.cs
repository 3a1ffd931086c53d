/*
 * Serializes values into a tagged binary format in a buffer rented from the shared array pool.
 * Each public Write emits a head combining field tag and type code via WriteHead, then the payload
 * through private helpers that call Reserve to grow the buffer. Integers are narrowed to the
 * smallest type that holds them, so equal values encode alike whatever C# type they come from.
 * Containers write a head, a count as an integer at tag 0, then each element; structs are wrapped
 * in begin and end markers around their own WriteTo. ToByteArray or ToReadOnlySpan reads the
 * result, and Dispose hands the buffer back to the pool.
 */
using System;
using System.Buffers;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.Collections;
using System.Text;
using JceSharp.Exceptions;

namespace JceSharp
{
    public partial class JceOutputStream : IDisposable
    {
        /// <summary>
        /// Rented array; it may be longer than _capacity, since the pool can hand out larger arrays
        /// than requested.
        /// </summary>
        private byte[] _buffer;
        /// <summary>
        /// Count of bytes written so far, and the length that ToReadOnlySpan exposes.
        /// </summary>
        private int _position;
        /// <summary>
        /// Size requested from the pool; Reserve treats it as the usable length.
        /// </summary>
        private int _capacity;

        /// <summary>
        /// Rents the initial buffer; writes beyond startingCapacity grow it through Reserve.
        /// </summary>
        public JceOutputStream(int startingCapacity = 128)
        {
            _buffer = ArrayPool<byte>.Shared.Rent(startingCapacity);
            _position = 0;
            _capacity = startingCapacity;
        }

        /// <summary>
        /// Returns the current buffer and rents a new one, dropping everything written, so a span
        /// taken earlier from ToReadOnlySpan no longer points at memory this stream owns.
        /// </summary>
        public void Reset(int capacity = 128)
        {
            ArrayPool<byte>.Shared.Return(_buffer);
            _buffer = ArrayPool<byte>.Shared.Rent(capacity);
            _position = 0;
            _capacity = capacity;
        }

        /// <summary>
        /// Zero is sent as a bare ZeroTag head with no payload byte; any other value takes a Byte
        /// head plus one byte.
        /// </summary>
        public void Write(sbyte b, int tag)
        {
            if (b == 0) {
                WriteHead(JceStructType.ZeroTag, tag);
                return;
            }
            WriteHead(JceStructType.Byte, tag);
            WriteSByte(b);
        }

        /// <summary>
        /// Widened to short because values 128 to 255 do not fit sbyte: 200 ends up as a Short head
        /// plus two bytes, while 100 still shrinks to one byte.
        /// </summary>
        public void Write(byte b, int tag)
        {
            Write((short)b, tag);
        }

        /// <summary>
        /// True becomes a one-byte 1; false becomes a bare ZeroTag head.
        /// </summary>
        public void Write(bool b, int tag)
        {
            sbyte value = (sbyte)(b ? 1 : 0);
            Write(value, tag);
        }

        /// <summary>
        /// Values from -128 to 127 drop to the sbyte form; 300, for example, stays a Short head
        /// with two big-endian bytes.
        /// </summary>
        public void Write(short s, int tag)
        {
            if (-128 <= s && s <= 127) {
                Write((sbyte)s, tag);
                return;
            }
            WriteHead(JceStructType.Short, tag);
            WriteShort(s);
        }

        /// <summary>
        /// Widened to int so values above 32767 stay positive.
        /// </summary>
        public void Write(ushort us, int tag)
        {
            Write((int)us, tag);
        }

        /// <summary>
        /// Inside the short range this falls back to the short form, which in turn may shrink to
        /// one byte or to ZeroTag.
        /// </summary>
        public void Write(int i, int tag)
        {
            if (-32768 <= i && i <= 32767) {
                Write((short)i, tag);
                return;
            }
            WriteHead(JceStructType.Int, tag);
            WriteInt32(i);
        }

        /// <summary>
        /// Widened to long so values above int.MaxValue keep their sign.
        /// </summary>
        public void Write(uint u, int tag)
        {
            Write((long)u, tag);
        }

        /// <summary>
        /// 5000000000 needs the Long head and eight bytes, while 5 goes down the chain to a
        /// one-byte Byte field.
        /// </summary>
        public void Write(long l, int tag)
        {
            if (-2147483648 <= l && l <= 2147483647) {
                Write((int)l, tag);
                return;
            }
            WriteHead(JceStructType.Long, tag);
            WriteInt64(l);
        }

        /// <summary>
        /// Floats and doubles are never narrowed; their IEEE bits are written big-endian.
        /// </summary>
        public void Write(float f, int tag)
        {
            WriteHead(JceStructType.Float, tag);
            WriteFloat(f);
        }

        public void Write(double d, int tag)
        {
            WriteHead(JceStructType.Double, tag);
            WriteDouble(d);
        }

        /// <summary>
        /// A null string writes nothing, so the field is simply absent. Length is counted in UTF-8
        /// bytes, not characters: up to 255 bytes uses String1 with a one-byte length, longer uses
        /// String4 with a four-byte big-endian length.
        /// </summary>
        public void Write(string? s, int tag)
        {
            if (s is null) {
                return;
            }
            var bytes = Encoding.UTF8.GetBytes(s);
            if (bytes.Length > byte.MaxValue) {
                WriteHead(JceStructType.String4, tag);
                WriteInt32(bytes.Length);
            }
            else {
                WriteHead(JceStructType.String1, tag);
                WriteByte((byte)bytes.Length);
            }

            WriteBytes(bytes);
        }

        /// <summary>
        /// Wraps the struct's own fields between a StructBegin head at the given tag and a
        /// StructEnd head at tag 0; a null struct writes nothing.
        /// </summary>
        public void WriteJceFast(JceStruct? jce, int tag)
        {
            if (jce is null)
                return;
            WriteHead(JceStructType.StructBegin, tag);
            jce.WriteTo(this);
            WriteHead(JceStructType.StructEnd, 0);
        }

        /// <summary>
        /// Generic arrays take the List form: head, element count at tag 0, then each element under
        /// tag 0.
        /// </summary>
        public void Write<T>(T[]? t, int tag)
        {
            if (t is null)
                return;
            int count = t.Length;
            WriteHead(JceStructType.List, tag);
            Write(count, 0);
            for (int i = 0; i < count; i++) {
                Write(t[i], 0);
            }
        }

        /// <summary>
        /// Byte arrays use the compact SimpleList form: a Byte head at tag 0 marks the element
        /// type, the length follows as an integer at tag 0, then the raw bytes with no per-element
        /// heads.
        /// </summary>
        public void Write(byte[]? bytes, int tag)
        {
            if (bytes is null)
                return;
            WriteHead(JceStructType.SimpleList, tag);
            WriteHead(JceStructType.Byte, 0);
            Write(bytes.Length, 0);
            WriteBytes(bytes);
        }

        /// <summary>
        /// After the entry count, keys go under tag 0 and values under tag 1, in the dictionary's
        /// enumeration order.
        /// </summary>
        public void Write<TK, TV>(Dictionary<TK, TV>? m, int tag)
        {
            if (m is null)
                return;
            WriteHead(JceStructType.Map, tag);
            int count = m.Count;
            Write(count, 0);
            foreach (var (k, v) in m) {
                Write(k, 0);
                Write(v, 1);
            }
        }

        public void Write<T>(List<T>? l, int tag)
        {
            if (l is null)
                return;
            WriteHead(JceStructType.List, tag);
            int count = l.Count;
            Write(count, 0);
            for (int i = 0; i < count; i++) {
                Write(l[i], 0);
            }
        }

        /// <summary>
        /// Same SimpleList layout as the byte array overload, with the bytes copied straight from
        /// the list.
        /// </summary>
        public void Write(List<byte>? lb, int tag)
        {
            if (lb is null)
                return;
            WriteHead(JceStructType.SimpleList, tag);
            WriteHead(JceStructType.Byte, 0);
            Write(lb.Count, 0);
            WriteListBytes(lb);
        }

        /// <summary>
        /// The typed array overloads use the List form, each element going through the matching
        /// scalar Write and so narrowed the same way.
        /// </summary>
        public void Write(bool[]? ba, int tag)
        {
            if (ba is null)
                return;
            WriteHead(JceStructType.List, tag);
            Write(ba.Length, 0);
            foreach (bool b in ba) {
                Write(b, 0);
            }
        }

        public void Write(short[]? sa, int tag)
        {
            if (sa is null)
                return;
            WriteHead(JceStructType.List, tag);
            Write(sa.Length, 0);
            foreach (short s in sa) {
                Write(s, 0);
            }
        }

        public void Write(ushort[]? ua, int tag)
        {
            if (ua is null)
                return;
            WriteHead(JceStructType.List, tag);
            Write(ua.Length, 0);
            foreach (ushort u in ua) {
                Write(u, 0);
            }
        }

        public void Write(int[]? ia, int tag)
        {
            if (ia is null)
                return;
            WriteHead(JceStructType.List, tag);
            Write(ia.Length, 0);
            foreach (int i in ia) {
                Write(i, 0);
            }
        }

        public void Write(long[]? la, int tag)
        {
            if (la is null)
                return;
            WriteHead(JceStructType.List, tag);
            Write(la.Length, 0);
            foreach (long l in la) {
                Write(l, 0);
            }
        }

        public void Write(float[]? fa, int tag)
        {
            if (fa is null)
                return;
            WriteHead(JceStructType.List, tag);
            Write(fa.Length, 0);
            foreach (float f in fa) {
                Write(f, 0);
            }
        }

        public void Write(double[]? da, int tag)
        {
            if (da is null)
                return;
            WriteHead(JceStructType.List, tag);
            Write(da.Length, 0);
            foreach (double d in da) {
                Write(d, 0);
            }
        }

        public void Write(string[]? sa, int tag)
        {
            if (sa is null)
                return;
            WriteHead(JceStructType.List, tag);
            Write(sa.Length, 0);
            foreach (string s in sa) {
                Write(s, 0);
            }
        }

        /// <summary>
        /// Copies the written bytes into a new array that outlives the stream and its pooled
        /// buffer.
        /// </summary>
        public byte[] ToByteArray()
        {
            return ToReadOnlySpan().ToArray();
        }

        /// <summary>
        /// Views the pooled buffer without copying; the view holds only until a write that grows
        /// the buffer, Reset or Dispose.
        /// </summary>
        public ReadOnlySpan<byte> ToReadOnlySpan()
        {
            return new ReadOnlySpan<byte>(_buffer, 0, _position);
        }

        /// <summary>
        /// Tags 0 to 14 share one byte with the type code in the low four bits. Tags 15 to 255 put
        /// 15 in the high nibble and the tag in a second byte; tag 20, for example, becomes two
        /// bytes, the second being 20.
        /// </summary>
        private void WriteHead(JceStructType type, int tag)
        {
            if (tag < 15) {
                byte value = (byte)(tag << 4 | (byte)type);
                WriteByte(value);
            }
            else if (tag < 256) {
                byte value = (byte)(15 << 4 | (byte)type);
                WriteByte(value);
                WriteByte((byte)tag);
            }
            else {
                throw new JceEncodeException("tag is too large: " + tag);
            }
        }

        /// <summary>
        /// Grows only when fewer than length bytes remain. The new size is 1.5 times the old
        /// capacity plus the request: with capacity 128, position 126 and a 4-byte write it becomes
        /// (128 + 4) * 1.5 = 198. Written bytes are copied over before the old array goes back to
        /// the pool.
        /// </summary>
        private void Reserve(int length)
        {
            if (_capacity - _position >= length) {
                return;
            }
            _capacity = (int)((_capacity + length) * 1.5);
            var newBuffer = ArrayPool<byte>.Shared.Rent(_capacity);
            Buffer.BlockCopy(_buffer, 0, newBuffer, 0, _position);
            ArrayPool<byte>.Shared.Return(_buffer);
            _buffer = newBuffer;
        }

        private void WriteSByte(sbyte value)
        {
            Reserve(1);
            _buffer[_position] = unchecked((byte)value);
            ++_position;
        }

        private void WriteByte(byte value)
        {
            Reserve(1);
            _buffer[_position] = value;
            ++_position;
        }

        private void WriteShort(short value)
        {
            Reserve(2);
            BinaryPrimitives.WriteInt16BigEndian(new Span<byte>(_buffer, _position, 2), value);
            _position += 2;
        }

        private void WriteInt32(int value)
        {
            Reserve(4);
            BinaryPrimitives.WriteInt32BigEndian(new Span<byte>(_buffer, _position, 4), value);
            _position += 4;
        }

        private void WriteInt64(long value)
        {
            Reserve(8);
            BinaryPrimitives.WriteInt64BigEndian(new Span<byte>(_buffer, _position, 8), value);
            _position += 8;
        }

        private void WriteFloat(float value)
        {
            Reserve(4);
            var span = new Span<byte>(_buffer, _position, 4);
            var val = BitConverter.SingleToInt32Bits(value);
            BinaryPrimitives.WriteInt32BigEndian(span, val);
            _position += 4;
        }

        private void WriteDouble(double value)
        {
            Reserve(8);
            var span = new Span<byte>(_buffer, _position, 8);
            var val = BitConverter.DoubleToInt64Bits(value);
            BinaryPrimitives.WriteInt64BigEndian(span, val);
            _position += 8;
        }

        /// <summary>
        /// Reserve runs before the copy so the destination has room for the whole array.
        /// </summary>
        private void WriteBytes(byte[] bytes)
        {
            Reserve(bytes.Length);
            Buffer.BlockCopy(bytes, 0, _buffer, _position, bytes.Length);
            _position += bytes.Length;
        }

        /// <summary>
        /// Reserves room, then copies the collection's bytes in order at the current position.
        /// </summary>
        private void WriteListBytes(ICollection<byte> l)
        {
            Reserve(l.Count);
            l.CopyTo(_buffer, _position);
            _position += l.Count;
        }

        /// <summary>
        /// Non-generic list form: head, count, then each element as object at tag 0.
        /// </summary>
        private void WriteIList(IList li, int tag)
        {
            WriteHead(JceStructType.List, tag);
            int count = li.Count;
            Write(count, 0);
            for (int i = 0; i < count; i++) {
                Write<object?>(li[i], 0);
            }
        }

        /// <summary>
        /// Non-generic map form, with keys at tag 0 and values at tag 1.
        /// </summary>
        private void WriteIDictionary(IDictionary m, int tag)
        {
            WriteHead(JceStructType.Map, tag);
            Write(m.Count, 0);
            foreach (object k in m.Keys) {
                Write<object?>(k, 0);
                Write<object?>(m[k], 1);
            }
        }

        /// <summary>
        /// Returns the buffer to the pool; the stream must not be written or read afterwards.
        /// </summary>
        public void Dispose()
        {
            ArrayPool<byte>.Shared.Return(_buffer);
        }
    }
}
