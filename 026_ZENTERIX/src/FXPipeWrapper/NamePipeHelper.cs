/*
 * Declares Win32 imports for turning a security-descriptor string into a binary security
 * descriptor, releasing that buffer with LocalFree, and creating a named pipe that takes a
 * SECURITY_ATTRIBUTES structure. The structure is declared alongside these imports for passing by
 * reference to CreateNamedPipeW.
 */
using System;
using System.Runtime.InteropServices;

namespace FXPipeWrapper
{
    internal static class NamePipeHelper
    {
        [DllImport("advapi32.dll", EntryPoint = "ConvertStringSecurityDescriptorToSecurityDescriptorW", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern bool ConvertStringSecurityDescriptorToSecurityDescriptorW(string stringSecurityDescriptor, uint stringSdRevision, out IntPtr securityDescriptor, out uint securityDescriptorSize);

        [DllImport("kernel32.dll", EntryPoint = "LocalFree", SetLastError = true)]
        private static extern IntPtr LocalFree(IntPtr hMem);

        [DllImport("kernel32.dll", EntryPoint = "CreateNamedPipeW", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern IntPtr CreateNamedPipeW(string lpName, uint dwOpenMode, uint dwPipeMode, uint nMaxInstances, uint nOutBufferSize, uint nInBufferSize, uint nDefaultTimeOut, ref SECURITY_ATTRIBUTES lpSecurityAttributes);

        /// <summary>
        /// Field order and types follow the Win32 SECURITY_ATTRIBUTES layout, so reordering them
        /// would break marshaling; nLength is meant to hold the structure's size in bytes.
        /// </summary>
        private struct SECURITY_ATTRIBUTES
        {
            public int nLength;
            public IntPtr lpSecurityDescriptor;
            public int bInheritHandle;
        }
    }
}
