/*
 * Abstracts loading a native library, resolving exported functions from it and releasing it.
 */
using System;

namespace Zenterix.GameServerProxy.LibraryLoader
{
    internal interface IDynamicLibraryLoader
    {
        IntPtr LoadLibrary(string dll);

        IntPtr GetProcAddress(IntPtr dll, string proc, bool optional);

        void FreeLibrary(IntPtr dll);
    }
}
