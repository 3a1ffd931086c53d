/*
 * Encodes a string as zero-terminated UTF-8 in a rented array and pins it, so the implicit IntPtr
 * conversion gives an address native code can read until Dispose unpins it and returns the array
 * to the pool.
 */
using System;
using System.Buffers;
using System.Runtime.InteropServices;
using System.Text;

namespace TestAMSPCSdk.AMSPcSdk;

internal class Utf8CString : IDisposable
{
    private bool _disposed;
    private readonly byte[] _buffer;
    private GCHandle _gcHandle;

    public Utf8CString(string value)
    {
        if (value == null)
        {
            throw new ArgumentNullException(nameof(value));
        }

        var byteCount = Encoding.UTF8.GetByteCount(value);
        StrLen = byteCount;
        // Rent may hand back a longer array, so BufferLength can exceed StrLen + 1, and the clear
        // below zeroes those extra bytes.
        _buffer = ArrayPool<byte>.Shared.Rent(byteCount + 1);
        Array.Clear(_buffer, 0, _buffer.Length);
        Encoding.UTF8.GetBytes(value.AsSpan(), _buffer.AsSpan(0, byteCount));
        _buffer.AsSpan()[byteCount] = 0;
        _gcHandle = GCHandle.Alloc(_buffer, GCHandleType.Pinned);
    }

    public int BufferLength => _buffer.Length;

    public int StrLen { get; }

    public static implicit operator IntPtr(Utf8CString utf8CString)
    {
        return utf8CString._gcHandle.AddrOfPinnedObject();
    }

    public void Dispose()
    {
        Dispose(true);
    }

    private void Dispose(bool disposing)
    {
        if (disposing && !_disposed)
        {
            _disposed = true;
            _gcHandle.Free();
            ArrayPool<byte>.Shared.Return(_buffer);
        }
    }
}
