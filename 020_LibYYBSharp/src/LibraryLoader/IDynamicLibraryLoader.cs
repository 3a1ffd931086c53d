/*
 * Abstraction over loading a native module, resolving its exports by name and releasing it.
 */
using System;

namespace LibYYBSharp.LibraryLoader
{
    internal interface IDynamicLibraryLoader
    {
        IntPtr LoadLibrary(string dll);

        IntPtr GetProcAddress(IntPtr dll, string proc, bool optional);

        void FreeLibrary(IntPtr dll);
    }
}
