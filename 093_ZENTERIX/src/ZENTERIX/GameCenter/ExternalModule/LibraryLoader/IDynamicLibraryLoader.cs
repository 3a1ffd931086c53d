using System;

namespace Zenterix.GameCenter.ExternalModule.LibraryLoader
{
    public interface IDynamicLibraryLoader
    {
        IntPtr GetProcAddress(IntPtr dll, string proc, bool optional);

        void FreeLibrary(IntPtr dll);
    }
}
