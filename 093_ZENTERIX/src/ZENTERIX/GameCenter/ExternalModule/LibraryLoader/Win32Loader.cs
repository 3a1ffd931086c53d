/*
 * Implements IDynamicLibraryLoader with kernel32 calls, turning failed symbol lookups and failed
 * library frees into DynamicLibraryLoaderException with the Win32 error code.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace Zenterix.GameCenter.ExternalModule.LibraryLoader
{
    public class Win32Loader : IDynamicLibraryLoader
    {
        [DllImport("kernel32", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        private static extern IntPtr GetProcAddress(IntPtr hModule, string procName);
        
        [DllImport("kernel32", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern IntPtr LoadLibrary([MarshalAs(UnmanagedType.LPWStr)]string lpszLib);
        
        [SuppressUnmanagedCodeSecurity]
        [DllImport("kernel32.dll", CharSet=CharSet.Ansi, ExactSpelling=true, SetLastError=true, BestFitMapping=false)]
        private static extern int FreeLibrary(IntPtr hModule);

        /// <summary>
        /// Explicit implementation, reachable only through the interface; the qualified call inside
        /// resolves to the two-argument native import. A missing symbol returns IntPtr.Zero when
        /// optional is true and throws otherwise.
        /// </summary>
        IntPtr IDynamicLibraryLoader.GetProcAddress(IntPtr dll, string proc, bool optional)
        {
            var address = Win32Loader.GetProcAddress(dll, proc);
            if (address == IntPtr.Zero && !optional)
            {
                throw new DynamicLibraryLoaderException("Error " + Marshal.GetLastWin32Error());
            }

            return address;
        }

        void IDynamicLibraryLoader.FreeLibrary(IntPtr dll)
        {
            if (dll == IntPtr.Zero)
                return;

            var result = Win32Loader.FreeLibrary(dll);
            // FreeLibrary returns nonzero on success. SetLastError on the import is what lets
            // GetLastWin32Error report the failure code.
            if (result == 0)
            {
                result = Marshal.GetLastWin32Error();
                throw new DynamicLibraryLoaderException($"Error free {dll} error {result}");
            }
        }
    }
}
