/*
 * Wraps native Windows calls for building a named pipe's security from an SDDL string.
 * CreateFromSDL converts the string into a security descriptor and fills the private
 * SECURITY_ATTRIBUTES struct, which is the form CreateNamedPipeW takes by reference. The struct's
 * fields start at zero until CreateFromSDL succeeds, so it must be filled before it is passed on.
 */
using System;
using System.Runtime.InteropServices;

namespace FXPipeWrapper
{
    static class NamePipeHelper
    {
        [DllImport("advapi32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        private static extern bool ConvertStringSecurityDescriptorToSecurityDescriptorW
        (
            string stringSecurityDescriptor,
            uint stringSdRevision,
            out IntPtr securityDescriptor,
            out uint securityDescriptorSize
        );

        [DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        private static extern IntPtr CreateNamedPipeW
        (
            string lpName,
            uint dwOpenMode,
            uint dwPipeMode,
            uint nMaxInstances,
            uint nOutBufferSize,
            uint nInBufferSize,
            uint nDefaultTimeOut,
            ref SECURITY_ATTRIBUTES lpSecurityAttributes
        );

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern IntPtr LocalFree(IntPtr hMem);

        [StructLayout(LayoutKind.Sequential)]
        private struct SECURITY_ATTRIBUTES
        {
            public int nLength;
            public IntPtr lpSecurityDescriptor;
            public int bInheritHandle;

            public bool CreateFromSDL(string sddlString)
            {
                IntPtr securityDescriptor = IntPtr.Zero;

                // The revision argument 1 is the SDDL revision the conversion API accepts; the
                // returned size is not kept.
                bool converted =
                    ConvertStringSecurityDescriptorToSecurityDescriptorW
                    (sddlString, (uint)1, out securityDescriptor, out var securityDescriptorSize);

                // On failure the struct keeps its earlier field values, so callers must check the
                // return before using it.
                if (converted == false)
                    return converted;
                // Marshal.SizeOf gives the unmanaged size of this sequential layout, which the
                // native side reads from nLength.
                nLength = Marshal.SizeOf(this);
                // Zero keeps a handle created with these attributes from being inherited by child
                // processes.
                bInheritHandle = 0;
                lpSecurityDescriptor = securityDescriptor;
                return converted;
            }
        }
    }
}
