/*
 * Declares the native Win32 imports for creating a named pipe with a custom security descriptor.
 * One converts a descriptor string to binary form, one frees that buffer with LocalFree, and one
 * creates the pipe with a SECURITY_ATTRIBUTES block. All the imports and the struct are private,
 * so only code in this class can reach them.
 */
using System;
using System.Runtime.InteropServices;
using System.IO.Pipes;
using System.Security.AccessControl;
using System.Security.Principal;
using BelvaTra.Log;


namespace FXPipeWrapper
{
    internal static class NamePipeHelper
    {
        [DllImport("advapi32.dll", EntryPoint = "ConvertStringSecurityDescriptorToSecurityDescriptorW", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern bool ConvertStringSecurityDescriptorToSecurityDescriptorW(string stringSecurityDescriptor, uint stringSdRevision, out IntPtr securityDescriptor, out uint securityDescriptorSize);

        /// <summary>
        /// Frees the buffer returned by the descriptor conversion, which the caller owns once the
        /// conversion succeeds.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "LocalFree", SetLastError = true)]
        private static extern IntPtr LocalFree(IntPtr hMem);

        [DllImport("kernel32.dll", EntryPoint = "CreateNamedPipeW", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern IntPtr CreateNamedPipeW(string lpName, uint dwOpenMode, uint dwPipeMode, uint nMaxInstances, uint nOutBufferSize, uint nInBufferSize, uint nDefaultTimeOut, ref SECURITY_ATTRIBUTES lpSecurityAttributes);

        /// <summary>
        /// Sequential layout keeps the fields in the native SECURITY_ATTRIBUTES order, so the
        /// struct can be passed by ref to CreateNamedPipeW. nLength must hold the struct's size.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct SECURITY_ATTRIBUTES
        {
            public int nLength;
            public IntPtr lpSecurityDescriptor;
            public int bInheritHandle;
        }
    }
}
