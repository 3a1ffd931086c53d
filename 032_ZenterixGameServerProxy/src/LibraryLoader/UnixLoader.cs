using System;
using System.Runtime.InteropServices;

namespace Zenterix.GameServerProxy.LibraryLoader
{
    /// <summary>
    /// dlopen-style loader for Linux and macOS, through the runtime's NativeLibrary.
    /// </summary>
    internal class UnixLoader : IDynamicLibraryLoader
    {
        public IntPtr LoadLibrary(string dll)
        {
            if (!NativeLibrary.TryLoad(dll, out var handle))
            {
                throw new DynamicLibraryLoaderException("Error load " + dll);
            }
            return handle;
        }

        public IntPtr GetProcAddress(IntPtr dll, string proc, bool optional)
        {
            if (!NativeLibrary.TryGetExport(dll, proc, out var address) && !optional)
            {
                throw new DynamicLibraryLoaderException("Error " + proc);
            }
            return address;
        }

        public void FreeLibrary(IntPtr dll)
        {
            if (dll == IntPtr.Zero)
                return;
            NativeLibrary.Free(dll);
        }
    }
}
