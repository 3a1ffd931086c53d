/*
 * Declares native Windows calls for creating a named pipe with an explicit security descriptor: a
 * descriptor string is converted to binary form, referenced from SECURITY_ATTRIBUTES passed to
 * CreateNamedPipeW, and the converted buffer is later released with LocalFree.
 */
using System;
using System.Drawing.Imaging;
using System.IO.Pipes;
using System.Runtime.InteropServices;
using System.Security.AccessControl;
using System.Text.Json;
using System.Text.Json.Serialization;
namespace FXPipeWrapper
{
    internal static class NamePipeHelper
    {
        /// <summary>
        /// Field order and types match the native layout because the struct is marshalled by
        /// reference; nLength must hold the structure's size in bytes.
        /// </summary>
        private struct SECURITY_ATTRIBUTES
        {
            public Int32 nLength;
            public IntPtr lpSecurityDescriptor;
            public Int32 bInheritHandle;
        }

        [DllImport("advapi32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        static extern bool ConvertStringSecurityDescriptorToSecurityDescriptorW(
        string stringSecurityDescriptor,
        UInt32 stringSdRevision,
        out IntPtr securityDescriptor,
        out UInt32 securityDescriptorSize);

        [DllImport("kernel32.dll", SetLastError = true)]
        static extern IntPtr LocalFree(IntPtr hMem);

        [DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        static extern IntPtr CreateNamedPipeW(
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
