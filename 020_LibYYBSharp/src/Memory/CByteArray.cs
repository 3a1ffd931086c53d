/*
 * Pins a caller-owned byte array so native code can write into it through a raw address, which
 * stays valid from construction until Dispose unpins the array.
 */
using System.Runtime.InteropServices;

namespace LibYYBSharp.Memory;

internal class CByteArray : IDisposable
{
    private bool _disposed;
    
    private readonly byte[] _buffer;
 
    // 固定内存地址供native代码使用
    private GCHandle _gcHandle;


    /// <summary>
    /// The array is pinned where it is, not copied, so native writes land in the caller's own
    /// array.
    /// </summary>
    public CByteArray(byte[] buffer)
    {
        _buffer = buffer;
        _gcHandle = GCHandle.Alloc(_buffer, GCHandleType.Pinned);
    }

    public static implicit operator nint(CByteArray cByteArray)
    {
        return cByteArray._gcHandle.AddrOfPinnedObject();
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
        // The flag means repeated Dispose calls free the handle only once; there is no finalizer,
        // so the array stays pinned until Dispose runs.
        _gcHandle.Free();
    }
}
