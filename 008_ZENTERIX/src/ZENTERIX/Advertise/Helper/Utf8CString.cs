using System;
using System.Buffers;
using System.Runtime.InteropServices;
using System.Text;

namespace Zenterix.Advertise.Helper
{
    /// <summary>
    /// Rent UTF8 encoding string buffer.
    /// Runtime will call Dispose() when exit using-block.
    /// Wrapper will free reference when Dispose() called.
    /// Use only within using-block.
    /// </summary>
    class Utf8CString : IDisposable
    {
        private bool _disposed;
        private readonly byte[] _buffer;
        private GCHandle _gcHandle;

        /// <summary>
        /// UTF8 encoding string.
        /// </summary>
        /// <param name="value"></param>
        /// <exception cref="ArgumentNullException">Input string is null.</exception>
        public Utf8CString(string value)
        {
            // UTF-8 copy with a trailing zero byte, pinned so its address can be passed as a C
            // string; StrLen excludes the terminator.
            if (value == null)
                throw new ArgumentNullException(nameof(value));

            // Get the number of bytes required to store text string
            int byteCount = Encoding.UTF8.GetByteCount(value);

            // Save string length
            StrLen = byteCount;

            // Rent buffer from shared pool
            _buffer = ArrayPool<byte>.Shared.Rent(byteCount + 1);

            // Clear buffer
            Array.Clear(_buffer, 0, _buffer.Length);

            // Copy string to buffer
            Encoding.UTF8.GetBytes(value.AsSpan(), _buffer.AsSpan(0, byteCount));
            // Rent may return a larger array, so the terminator is written right after the encoded
            // bytes. For "abc", byteCount is 3 and index 3 holds 0.
            _buffer.AsSpan()[byteCount] = 0;

            // Pinned reference
            _gcHandle = GCHandle.Alloc(_buffer, GCHandleType.Pinned);
        }

        /// <summary>
        /// Buffer length.
        /// </summary>
        public int BufferLength => _buffer.Length;

        /// <summary>
        /// String length.
        /// </summary>
        public int StrLen { get; }

        /// <summary>
        /// Get object's pinned reference.
        /// </summary>
        /// <param name="utf8CString"></param>
        public static implicit operator nint(Utf8CString utf8CString)
        {
            // The address is valid only until Dispose unpins the buffer and gives it back to the
            // pool.
            return utf8CString._gcHandle.AddrOfPinnedObject();
        }
        
        public void Dispose() => Dispose(true);

        private void Dispose(bool disposing)
        {
            // Guarded by _disposed so a second Dispose neither frees the handle twice nor returns
            // the buffer to the pool twice.
            if (disposing && !_disposed)
            {
                _disposed = true;
                _gcHandle.Free();
                ArrayPool<byte>.Shared.Return(_buffer);
            }
        }
    }
}
