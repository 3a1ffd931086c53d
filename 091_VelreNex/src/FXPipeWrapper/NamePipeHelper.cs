/*
 * Declares Win32 interop for creating a named pipe with a security descriptor built from an SDDL
 * string. A descriptor returned by ConvertStringSecurityDescriptorToSecurityDescriptorW must be
 * released with LocalFree.
 */
using System;
using System.Runtime.InteropServices;

namespace FXPipeWrapper
{
    static class NamePipeHelper
    {
        /// <summary>
        /// Field order and types follow the native SECURITY_ATTRIBUTES layout, and nLength must be
        /// set to the struct's marshalled size.
        /// </summary>
        private struct SECURITY_ATTRIBUTES
        {
            public int nLength;
            public IntPtr lpSecurityDescriptor;
            public int bInheritHandle;
        };
        [DllImport("advapi32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        static extern bool ConvertStringSecurityDescriptorToSecurityDescriptorW([MarshalAs(UnmanagedType.LPWStr)] String stringSecurityDescriptor, uint stringSdRevision, out IntPtr securityDescriptor, out uint securityDescriptorSize);
        [DllImport("kernel32.dll", SetLastError = true)]
        static extern IntPtr LocalFree(IntPtr hMem);
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        static extern IntPtr CreateNamedPipeW(String lpName, UInt32 dwOpenMode, UInt32 dwPipeMode, UInt32 nMaxInstances, UInt32 nOutBufferSize, UInt32 nInBufferSize, UInt32 nDefaultTimeOut, ref SECURITY_ATTRIBUTES lpSecurityAttributes);



    }
}
