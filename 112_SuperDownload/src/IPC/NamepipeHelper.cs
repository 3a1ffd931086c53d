using System;
using System.Runtime.InteropServices;
using System.Security.Principal;

namespace SuperDownload.IPC
{
    partial class NamePipeHelper
    {
        /// <summary>
        /// The result is cached for the life of the process; the first call fixes the answer.
        /// </summary>
        public static bool IsUserAdministrator()
        {
            if (_isUac != null)
            {
                return _isUac.Value;
            }

            // WindowsIdentity exists only on Windows; elsewhere the managed pipe is created.
            if (!OperatingSystem.IsWindows())
            {
                _isUac = false;
                return false;
            }

            using (var identity = WindowsIdentity.GetCurrent())
            {
                var principal = new WindowsPrincipal(identity);
                _isUac = principal.IsInRole(WindowsBuiltInRole.Administrator);
                return _isUac.Value;
            }
        }

        /// <summary>
        /// Convert a SDDL to a security descriptor.
        /// </summary>
        /// <param name="stringSecurityDescriptor">A SDDL-formatted string that contains the security descriptor.</param>
        /// <param name="stringSdRevision">The security descriptor revision format.</param>
        /// <param name="securityDescriptor">Receives a pointer to the converted security descriptor.</param>
        /// <param name="securityDescriptorSize">Receives the size of the converted security descriptor.</param>
        /// <returns>Returns true on success or false on failure.</returns>
        [DllImport("advapi32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern bool ConvertStringSecurityDescriptorToSecurityDescriptorW(
            [In][MarshalAs(UnmanagedType.LPWStr)] string stringSecurityDescriptor,
            uint stringSdRevision,
            out IntPtr securityDescriptor,
            out uint securityDescriptorSize);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern IntPtr LocalFree(IntPtr hMem);

        /// <summary>
        /// Layout must match the native SECURITY_ATTRIBUTES. nLength must be set to the marshalled
        /// size of this struct.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct SECURITY_ATTRIBUTES
        {
            public int nLength;
            public IntPtr lpSecurityDescriptor;
            public int bInheritHandle;
        }

        /// <summary>
        /// Returns INVALID_HANDLE_VALUE (-1) on failure. With SetLastError set, the cause is read
        /// from Marshal.GetLastWin32Error.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        private static extern IntPtr CreateNamedPipeW(
            string lpName,
            uint dwOpenMode,
            uint dwPipeMode,
            uint nMaxInstances,
            uint nOutBufferSize,
            uint nInBufferSize,
            uint nDefaultTimeOut,
            ref SECURITY_ATTRIBUTES lpSecurityAttributes);

        private static bool? _isUac;
    }
}
