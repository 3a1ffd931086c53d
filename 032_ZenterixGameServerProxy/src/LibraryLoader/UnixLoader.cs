using System;
using System.Runtime.InteropServices;

namespace Zenterix.GameServerProxy.LibraryLoader
{
    /// <summary>
    /// The loader Functions takes on Linux and macOS, through the runtime's dlopen/dlsym/dlclose.
    /// </summary>
    internal class UnixLoader : IDynamicLibraryLoader
    {
        public IntPtr LoadLibrary(string dll)
        {
            try
            {
                return NativeLibrary.Load(dll);
            }
            catch (DllNotFoundException e)
            {
                throw new DynamicLibraryLoaderException(e.Message);
            }
        }

        public IntPtr GetProcAddress(IntPtr dll, string proc, bool optional)
        {
            if (NativeLibrary.TryGetExport(dll, proc, out var address) || optional)
            {
                return address;
            }
            throw new DynamicLibraryLoaderException("Error no export " + proc);
        }

        public void FreeLibrary(IntPtr dll)
        {
            if (dll == IntPtr.Zero)
                return;
            NativeLibrary.Free(dll);
        }
    }
}
