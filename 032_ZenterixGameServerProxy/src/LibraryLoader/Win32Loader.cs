/*
 * Windows part of a native-library loader that declares kernel32 entry points and implements
 * symbol lookup and library release for the loader interface. Failures become
 * DynamicLibraryLoaderException carrying the Win32 error code. That code is readable through
 * Marshal.GetLastWin32Error because each import sets SetLastError.
 */
using System;
using System.Runtime.InteropServices;

namespace Zenterix.GameServerProxy.LibraryLoader
{
    internal partial class Win32Loader : IDynamicLibraryLoader
    {
        #region kernel32 methods Declaration

        [DllImport("kernel32", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        private static extern IntPtr GetProcAddress(IntPtr hModule, string procName);

        [DllImport("kernel32", EntryPoint = "LoadLibraryW", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern IntPtr LoadLibrary([MarshalAs(UnmanagedType.LPWStr)] string lpszLib);

        [DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Ansi, BestFitMapping = false)]
        private static extern int FreeLibrary(IntPtr hModule);

        nint IDynamicLibraryLoader.GetProcAddress(nint dll, string proc, bool optional)
        {
            // Try to get a pointer to the function
            var address = GetProcAddress(dll, proc);
            // A zero address means the export was not found. Optional lookups return zero for the
            // caller to check, while required ones throw.
            if (address == IntPtr.Zero && !optional)
            {
                throw new DynamicLibraryLoaderException("Error " + Marshal.GetLastWin32Error());
            }
            return address;
        }

        /// <summary>
        /// Win32 FreeLibrary returns nonzero on success, so a nonzero result returns at once. On
        /// zero, ret is reused for the last error code and the method throws with the handle and
        /// that code.
        /// </summary>
        void IDynamicLibraryLoader.FreeLibrary(nint dll)
        {
            // Ignore null pointers to match dlclose()
            if (dll == IntPtr.Zero)
                return;

            // Free the library
            var ret = FreeLibrary(dll);

            // Check return value
            if (ret != 0)
                return;

            // At this point, the library is still open.
            // Grab the error code
            ret = Marshal.GetLastWin32Error();
            throw new DynamicLibraryLoaderException($"Error free {dll} error {ret}");
        }

        #endregion
    }
}
