using System;
using System.Buffers;

namespace SuperDownload.Common
{
    /// <summary>
    /// A byte buffer rented from the shared pool and returned on Dispose. BufferSegment covers the
    /// length asked for; the rented Buffer may be longer.
    /// </summary>
    internal sealed class PooledBytes : IDisposable
    {
        public byte[] Buffer { get; private set; }

        public ArraySegment<byte> BufferSegment { get; private set; }

        public PooledBytes(int length)
        {
            Buffer = ArrayPool<byte>.Shared.Rent(length);
            BufferSegment = new ArraySegment<byte>(Buffer, 0, length);
        }

        /// <summary>
        /// Lengthens the segment by more bytes, keeping what it already holds.
        /// </summary>
        public void Extend(int more)
        {
            int length = BufferSegment.Count + more;
            if (length > Buffer.Length)
            {
                var larger = ArrayPool<byte>.Shared.Rent(length);
                System.Buffer.BlockCopy(Buffer, 0, larger, 0, BufferSegment.Count);
                ArrayPool<byte>.Shared.Return(Buffer);
                Buffer = larger;
            }
            BufferSegment = new ArraySegment<byte>(Buffer, 0, length);
        }

        public void Dispose()
        {
            if (Buffer != null)
            {
                ArrayPool<byte>.Shared.Return(Buffer);
                Buffer = null;
                BufferSegment = default;
            }
        }
    }
}
