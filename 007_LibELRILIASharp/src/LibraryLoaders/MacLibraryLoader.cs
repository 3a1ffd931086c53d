using System.Runtime.InteropServices;

namespace LibELRILIASharp.LibraryLoaders;

/// <summary>
/// Loads the SDK library through the runtime's native loader (dlopen/dlsym).
/// A symbol that is not exported comes back as IntPtr.Zero.
/// </summary>
internal sealed class MacLibraryLoader : ILibraryLoader
{
   private IntPtr _handle;

   public bool LoadDynamicLibrary(string path)
   {
      return NativeLibrary.TryLoad(path, out _handle);
   }

   public IntPtr GetProcAddress(string name)
   {
      if (_handle == IntPtr.Zero)
         throw new InvalidOperationException("library is not loaded");
      return NativeLibrary.TryGetExport(_handle, name, out var address) ? address : IntPtr.Zero;
   }

   public void Dispose()
   {
      if (_handle == IntPtr.Zero)
         return;
      NativeLibrary.Free(_handle);
      _handle = IntPtr.Zero;
   }
}
