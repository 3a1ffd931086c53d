using System;
using System.Runtime.InteropServices;

namespace Zenterix.GameServerProxy.LibraryLoader
{
    internal partial class Win32Loader
    {
        nint IDynamicLibraryLoader.LoadLibrary(string dll)
        {
            var handle = LoadLibrary(dll);
            if (handle == IntPtr.Zero)
            {
                throw new DynamicLibraryLoaderException("Error " + Marshal.GetLastWin32Error());
            }
            return handle;
        }
    }
}
