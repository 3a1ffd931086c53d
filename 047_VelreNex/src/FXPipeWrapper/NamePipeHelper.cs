/*
 * Declares the Win32 imports needed to build a named pipe with a custom security descriptor. A
 * descriptor string is converted to a native descriptor, placed in SECURITY_ATTRIBUTES for
 * CreateNamedPipeW, and then released with LocalFree.
 */
using System;
using System.Runtime.InteropServices;

namespace FXPipeWrapper
{
    internal static class NamePipeHelper
    {
        /// <summary>
        /// SetLastError = true lets Marshal.GetLastWin32Error report why a call returned false or
        /// an invalid handle.
        /// </summary>
        [DllImport("advapi32.dll", EntryPoint = "ConvertStringSecurityDescriptorToSecurityDescriptorW", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern bool ConvertStringSecurityDescriptorToSecurityDescriptorW(string stringSecurityDescriptor, uint stringSdRevision, out IntPtr securityDescriptor, out uint securityDescriptorSize);

        [DllImport("kernel32.dll", EntryPoint = "LocalFree", SetLastError = true)]
        private static extern IntPtr LocalFree(IntPtr hMem);

        [DllImport("kernel32.dll", EntryPoint = "CreateNamedPipeW", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern IntPtr CreateNamedPipeW(string lpName, uint dwOpenMode, uint dwPipeMode, uint nMaxInstances, uint nOutBufferSize, uint nInBufferSize, uint nDefaultTimeOut, ref SECURITY_ATTRIBUTES lpSecurityAttributes);

        private struct SECURITY_ATTRIBUTES
        {
            /// <summary>
            /// nLength must hold the byte size of this struct, as given by Marshal.SizeOf.
            /// </summary>
            public int nLength;
            public IntPtr lpSecurityDescriptor;
            public int bInheritHandle;
        }
    }
}
