/*
 * Declares Win32 bindings for turning an SDDL string into a security descriptor, releasing that
 * descriptor with LocalFree, and creating a named pipe whose SECURITY_ATTRIBUTES can point to it.
 */
using System;
using System.Runtime.InteropServices;

namespace FXPipeWrapper
{
    static class NamePipeHelper
    {
        private struct SECURITY_ATTRIBUTES
        {
            public int nLength;
            public IntPtr lpSecurityDescriptor;
            /// <summary>
            /// An int rather than bool, so it marshals as the 4-byte Win32 BOOL.
            /// </summary>
            public int bInheritHandle;
        }
        [DllImport("advapi32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        static extern bool ConvertStringSecurityDescriptorToSecurityDescriptorW(
            string stringSecurityDescriptor, 
            UInt32 stringSdRevision,
            out IntPtr securityDescriptor, 
            out UInt32 securityDescriptorSize
            );

        [DllImport("kernel32.dll", SetLastError = true)]
        static extern IntPtr LocalFree(IntPtr hMem);

        /// <summary>
        /// On failure this returns INVALID_HANDLE_VALUE, and SetLastError lets
        /// Marshal.GetLastWin32Error report the cause.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        private static extern IntPtr CreateNamedPipeW(
           String lpName,
           uint dwOpenMode,
           uint dwPipeMode,
           uint nMaxInstances,
           uint nOutBufferSize,
           uint nInBufferSize,
           uint nDefaultTimeOut,
           ref SECURITY_ATTRIBUTES lpSecurityAttributes
           );

    }
}
