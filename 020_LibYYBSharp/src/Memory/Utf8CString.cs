/*
 * Copies a string into a pooled array as NUL-terminated UTF-8 and pins it, so the implicit nint
 * conversion yields an address native code can read together with StrLen. Dispose unpins the array
 * and returns it to the shared pool, after which the address must not be used.
 */
using System.Buffers;
using System.Runtime.InteropServices;

namespace LibYYBSharp.Memory;

internal class Utf8CString : IDisposable
{
    private bool _disposed;
    
    private readonly byte[] _buffer;

    public int BufferLength => _buffer.Length;

    public int StrLen { get; }

    // 固定内存地址供native代码使用
    private GCHandle _gcHandle;


    public Utf8CString(string value)
    {
        if (value == null)
            throw new ArgumentNullException(nameof(value));

        // StrLen is the encoded byte count without the terminator, e.g. 3 for "abc" and 6 for
        // "中文".
        var length = System.Text.Encoding.UTF8.GetByteCount(value);
        StrLen = length;
        // Rent may hand back a longer array, so BufferLength can exceed StrLen + 1; clearing the
        // whole array keeps earlier pool contents out of the unused tail.
        _buffer = ArrayPool<byte>.Shared.Rent(length + 1); 
        Array.Clear(_buffer, 0, _buffer.Length);
        System.Text.Encoding.UTF8.GetBytes(value.AsSpan(), _buffer.AsSpan()[..length]);
        _buffer[length] = 0;
        _gcHandle = GCHandle.Alloc(_buffer, GCHandleType.Pinned);
    }

    public static implicit operator nint(Utf8CString utf8CString)
    {
        return utf8CString._gcHandle.AddrOfPinnedObject();
    }

    public void Dispose()
    {
        Dispose(true);
    }

    private void Dispose(bool disposing)
    {
        if (!disposing || _disposed)
            return;

        _disposed = true;
        _gcHandle.Free();
        ArrayPool<byte>.Shared.Return(_buffer);
    }
}
