/*
 * Declares Win32 interop for creating a named pipe with a custom security descriptor: converting
 * an SDDL string to a descriptor, freeing the LocalAlloc memory that conversion returns, and
 * calling CreateNamedPipeW with security attributes. SECURITY_ATTRIBUTES mirrors the Win32 layout,
 * in which nLength must hold the struct's size and the descriptor pointer comes from the
 * conversion call.
 */
using System;
using System.Runtime.InteropServices;

namespace SuperDownloadCaller.IPC
{
    class NamePipeHelper
    {
        [DllImport("advapi32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        private static extern bool ConvertStringSecurityDescriptorToSecurityDescriptorW(
            string stringSecurityDescriptor,
            uint stringSdRevision,
            out IntPtr securityDescriptor,
            out uint securityDescriptorSize);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern IntPtr LocalFree(IntPtr hMem);

        [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern IntPtr CreateNamedPipeW(string lpName, uint dwOpenMode, uint dwPipeMode,
            uint nMaxInstances, uint nOutBufferSize, uint nInBufferSize, uint nDefaultTimeOut,
            ref SECURITY_ATTRIBUTES lpSecurityAttributes);

        private struct SECURITY_ATTRIBUTES
        {
            public Int32 nLength;
            public IntPtr lpSecurityDescriptor;
            public Int32 bInheritHandle;
        }
    }
}
