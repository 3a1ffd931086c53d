/*
 * Declares Win32 interop for a named pipe whose access rules come from an SDDL string: the
 * descriptor parsed from it goes in SECURITY_ATTRIBUTES.lpSecurityDescriptor, CreateNamedPipeW
 * takes that struct by reference, and the descriptor buffer must afterwards be freed with
 * LocalFree.
 */
using System.Runtime.InteropServices;

namespace FXPipeWrapper
{
    internal static class NamePipeHelper
    {
        //安全属性结构体
        [StructLayout(LayoutKind.Sequential)]
        private struct SECURITY_ATTRIBUTES
        {
            /// <summary>
            /// Win32 expects this to be set to the struct's byte size,
            /// Marshal.SizeOf&lt;SECURITY_ATTRIBUTES&gt;().
            /// </summary>
            public int nLength;

            public nint lpSecurityDescriptor;

            public int bInheritHandle;
        }

        [DllImport("advapi32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern bool ConvertStringSecurityDescriptorToSecurityDescriptorW(string stringSecurityDescriptor, uint stringSdRevision, out nint securityDescriptor,out uint securityDescriptorSize);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern nint LocalFree(nint hMem);

        /// <summary>
        /// Fails with INVALID_HANDLE_VALUE (-1), not zero; SetLastError keeps the Win32 error code
        /// readable through Marshal.GetLastWin32Error.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern nint CreateNamedPipeW(
            string lpName,
            uint dwOpenMode,
            uint dwPipeMode,
            uint nMaxInstances,
            uint nOutBufferSize,
            uint nInBufferSize,
            uint nDefaultTimeOut,
            ref SECURITY_ATTRIBUTES lpSecurityAttributes);
    }
}
