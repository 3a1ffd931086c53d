/*
 * Implements the library loader on Windows by wrapping kernel32's LoadLibraryA, GetProcAddress and
 * FreeLibrary, turning a zero result into a DynamicLibraryLoaderException.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;

namespace LibYYBSharp.LibraryLoader.DynLoader
{
    [ExcludeFromCodeCoverage]
    internal sealed class Win32Loader : IDynamicLibraryLoader
    {
        public IntPtr LoadLibrary(string dll)
        {
            IntPtr res;

            // A zero handle means the load failed, and the exception carries the requested path.
            if ((res = NativeMethods.LoadLibrary(dll)) == IntPtr.Zero)
                throw new DynamicLibraryLoaderException(dll);

            return res;
        }

        public IntPtr GetProcAddress(IntPtr dll, string proc, bool optional)
        {
            IntPtr res;

            // A missing symbol throws only when optional is false. Otherwise IntPtr.Zero is
            // returned and the caller decides what to do.
            if ((res = NativeMethods.GetProcAddress(dll, proc)) == IntPtr.Zero && !optional)
                throw new DynamicLibraryLoaderException(proc);

            return res;
        }

        public void FreeLibrary(IntPtr dll)
        {
            // The BOOL result is discarded, so a failed release goes unreported.
            NativeMethods.FreeLibrary(dll);
        }

        /// <summary>
        /// On LoadLibrary, BestFitMapping false together with ThrowOnUnmappableChar makes a path
        /// character outside the ANSI code page throw, instead of being replaced by a look-alike
        /// character.
        /// </summary>
        [ExcludeFromCodeCoverage]
        static class NativeMethods
        {
            /// <summary>
            /// Export names in a DLL are ANSI, and ExactSpelling binds "LoadLibraryA" directly without an A/W
            /// suffix search.
            /// </summary>
            [DllImport("kernel32", EntryPoint = "LoadLibraryA", BestFitMapping = false, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, PreserveSig = true, SetLastError = true, ThrowOnUnmappableChar = true)]
            public static extern IntPtr LoadLibrary([In, MarshalAs(UnmanagedType.LPStr)] string fileName);

            /// <summary>
            /// kernel32 exports only an ANSI GetProcAddress, with no W variant, hence CharSet.Ansi
            /// with ExactSpelling.
            /// </summary>
            [DllImport("kernel32", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
            [ResourceExposure(ResourceScope.None)]
            public static extern IntPtr GetProcAddress([In] IntPtr module, [In, MarshalAs(UnmanagedType.LPStr)] string procName);

            [DllImport("kernel32", ExactSpelling = true, SetLastError = true)]
            [return: MarshalAs(UnmanagedType.Bool)]
            public static extern bool FreeLibrary([In] IntPtr module);
        }
    }
}
