/*
 * Holds a string as pinned, null-terminated UTF-8 in a pooled array, so its address can be passed
 * straight to native code. The constructor encodes, terminates and pins the bytes, and the
 * implicit IntPtr conversion returns the pinned address. Dispose unpins the array and returns it
 * to the pool, after which that address must not be used. Each instance has to be disposed, for
 * example with using, because no finalizer releases the pin.
 */
using System.Buffers;
using System.Runtime.InteropServices;
using System.Text;

namespace LibELRILIASharp.Helpers;

public class Utf8CString : IDisposable
{
   private readonly byte[] _buffer;

   private GCHandle _gcHandle;

   private bool _disposed;

   public Utf8CString(string value)
   {
      if (value == null) throw new ArgumentNullException(nameof(value));
      var byteCount = Encoding.UTF8.GetByteCount(value);
      StrLen = byteCount;
      // The pool may hand back an array larger than byteCount + 1, so BufferLength can exceed
      // StrLen + 1; for example, "héllo" encodes to 6 bytes, StrLen is 6, and at least 7 bytes are
      // rented.
      _buffer = ArrayPool<byte>.Shared.Rent(byteCount + 1);
      // Pooled arrays can hold earlier contents, so the whole array is zeroed, not just the part
      // in use.
      Array.Clear(_buffer, 0, _buffer.Length);
      Encoding.UTF8.GetBytes(value.AsSpan(), _buffer.AsSpan(0, byteCount));
      _buffer.AsSpan()[byteCount] = 0;
      // Pinning stops the garbage collector from moving the array, so the address handed to native
      // code stays valid until Dispose.
      _gcHandle = GCHandle.Alloc(_buffer, GCHandleType.Pinned);
   }

   public int BufferLength => _buffer.Length;

   public int StrLen { get; }

   public static implicit operator IntPtr(Utf8CString utf8CString)
   {
      // After Dispose has freed the handle, AddrOfPinnedObject throws InvalidOperationException
      // instead of returning a stale address.
      return utf8CString._gcHandle.AddrOfPinnedObject();
   }

   public void Dispose()
   {
      Dispose(true);
   }

   private void Dispose(bool disposing)
   {
      // The flag makes repeated Dispose calls harmless, and freeing the handle before returning
      // the array means the pool never receives a still-pinned array.
      if (!disposing || _disposed) return;
      _disposed = true;
      _gcHandle.Free();
      ArrayPool<byte>.Shared.Return(_buffer);
   }
}
