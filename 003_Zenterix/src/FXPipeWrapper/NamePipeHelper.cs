/*
 * Declares Win32 interop for creating a named pipe with an explicit security descriptor. The calls
 * fit together in one order: convert a descriptor string to a binary descriptor, put that pointer
 * in SECURITY_ATTRIBUTES for CreateNamedPipeW, then release it with LocalFree.
 */
using System;
using System.IO.Pipes;
using System.Collections.Concurrent;
using System.Runtime.InteropServices;
using System.Security.Principal;

namespace FXPipeWrapper
{
    static class NamePipeHelper
    {
        /// <summary>
        /// The sequential layout mirrors the native structure. nLength must hold the struct's byte
        /// size, for example from Marshal.SizeOf, and bInheritHandle is a Win32 BOOL, hence Int32.
        /// </summary>
        private struct SECURITY_ATTRIBUTES
        {
            public Int32 nLength;
            public IntPtr lpSecurityDescriptor;
            public Int32 bInheritHandle;
        }

        [DllImport("advapi32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        static extern bool ConvertStringSecurityDescriptorToSecurityDescriptorW(
                                     string stringSecurityDescriptor, UInt32 stringSdRevision,
                                     out IntPtr securityDescriptor, out UInt32 securityDescriptorSize);

        [DllImport("kernel32.dll", SetLastError = true)]
        static extern IntPtr LocalFree(IntPtr hMem);

        [DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        static extern IntPtr CreateNamedPipeW(string lpName, UInt32 dwOpenMode, UInt32 dwPipeMode,
                                          UInt32 nMaxInstances, UInt32 nOutBufferSize, UInt32 nInBufferSize,
                                         UInt32 nDefaultTimeOut, ref SECURITY_ATTRIBUTES lpSecurityAttributes);
    }
}
