using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace SuperDownload.IPC
{
    partial class NamePipeHelper
    {
        private const uint PipeAccessDuplex = 0x00000003;
        private const uint FileFlagOverlapped = 0x40000000;
        private const uint PipeTypeByte = 0x00000000;
        private const uint PipeUnlimitedInstances = 255;
        private const uint SddlRevision1 = 1;

        /// <summary>
        /// An elevated server makes a pipe that every user may open, so a client that is not
        /// elevated can still connect. Asynchronous like the managed pipe of the other branch.
        /// </summary>
        public static IntPtr CreateEveryOneAccessNamePipe(string pipeName)
        {
            if (!ConvertStringSecurityDescriptorToSecurityDescriptorW("D:(A;;GA;;;WD)", SddlRevision1,
                    out var securityDescriptor, out _))
            {
                throw new Win32Exception(Marshal.GetLastWin32Error());
            }

            try
            {
                var sa = new SECURITY_ATTRIBUTES
                {
                    nLength = Marshal.SizeOf<SECURITY_ATTRIBUTES>(),
                    lpSecurityDescriptor = securityDescriptor,
                    bInheritHandle = 0
                };
                var handle = CreateNamedPipeW(@"\\.\pipe\" + pipeName, PipeAccessDuplex | FileFlagOverlapped,
                    PipeTypeByte, PipeUnlimitedInstances, 0, 0, 0, ref sa);
                if (handle == new IntPtr(-1))
                {
                    throw new Win32Exception(Marshal.GetLastWin32Error());
                }

                return handle;
            }
            finally
            {
                LocalFree(securityDescriptor);
            }
        }
    }
}
