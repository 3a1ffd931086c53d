using System;
using System.IO.Pipes;
using System.Runtime.InteropServices;
using System.Security.Principal;

namespace FXPipeWrapper
{
    /// <summary>
    /// P/Invoke declarations for creating a named pipe with a security descriptor given as an SDDL
    /// string.
    /// </summary>
    internal static class NamePipeHelper
    {
        #region win32 apis declaration

        /// <summary>
        /// The ConvertStringSecurityDescriptorToSecurityDescriptor function converts 
        /// a string-format security descriptor into a valid, functional security descriptor.
        /// </summary>
        /// <param name="StringSecurityDescriptor">
        ///		A pointer to a null-terminated string containing the string-format 
        ///		security descriptor (SD) to convert. This string must contain either 
        ///		an SDDL or SID string. The SDDL and SID strings are defined in Security 
        ///		Descriptor String Format.
        ///	</param>
        /// <param name="StringSDRevision">
        ///		The revision level of the StringSecurityDescriptor string.
        ///	</param>
        ///	<param name="SecurityDescriptor">
        ///		A pointer to a variable that receives a pointer to the converted 
        ///		security descriptor. To free the returned security descriptor when 
        ///		it is no longer needed, call the LocalFree function.
        ///	</param>
        ///	<param name="SecurityDescriptorSize">
        ///		A pointer to a variable that receives the size, in bytes, of the 
        ///		converted security descriptor. This parameter is optional and can 
        ///		be NULL.
        ///	</param>
        ///	<returns>
        ///	<para>If the function succeeds, the return value is nonzero.</para>
        ///	<para>If the function fails, the return value is zero.</para>
        ///	<para>To get extended error information, call GetLastError.</para>
        ///	<para>Possible error codes include but are not limited to: 
        ///		ERROR_INVALID_PARAMETER.</para>
        ///	</returns>
        [DllImport("advapi32.dll", SetLastError = true,
            CharSet = CharSet.Unicode)]
        private static extern bool ConvertStringSecurityDescriptorToSecurityDescriptorW
            (
                [MarshalAs(UnmanagedType.LPWStr)] string        StringSecurityDescriptor,
                uint                                            StringSDRevision,
                out IntPtr                                      SecurityDescriptor,
                out uint                                        SecurityDescriptorSize
            );

        /// <summary>
        /// Frees the specified local memory object and invalidates its handle.
        /// </summary>
        /// <param name="hMem">
        /// [in] Handle to the local memory object. This handle is returned by either the 
        /// LocalAlloc or LocalReAlloc function. It is not safe to free memory allocated with GlobalAlloc.
        /// </param>
        /// <returns></returns>
        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern IntPtr LocalFree(IntPtr hMem);

        /// <summary>
        /// This API is used to CreateNamePipe
        /// </summary>
        /// <param name="lpName">
        /// [in] Pointer to a null-terminated string that specifies the unique pipe name. The string must have the following form:
        /// "\\.\pipe\pipename"
        /// The pipename part of the name can include any character other than a backslash, including numbers and special characters. 
        /// The entire pipe name string can be up to 256 characters long. Pipe names are not case sensitive.
        /// Because the use of this function may create a race condition, don't pass NULL or "" for the pipeName parameter.
        /// </param>
        /// <param name="dwOpenMode">
        /// [in] The open mode.
        /// This parameter must specify the pipe access mode using one of the following values. The function fails
        /// if it specifies more than one of these values.
        /// PIPE_ACCESS_DUPLEX - The pipe is bi-directional; both server and client processes can read from and write to the pipe.
        /// PIPE_ACCESS_INBOUND - The flow of data in the pipe goes from client to server only.
        /// PIPE_ACCESS_OUTBOUND - The flow of data in the pipe goes from server to client only.
        /// </param>
        /// <param name="dwPipeMode">
        /// [in] The pipe mode.
        /// This parameter must specify one of the following values. The function fails if it specifies more than one.
        /// PIPE_TYPE_BYTE - The pipe is a byte pipe. For pipes where data is written with WriteFile, data is written to the pipe as a stream of bytes. The pipe does not distinguish bytes written during different write operations.
        /// PIPE_TYPE_MESSAGE - The pipe is a message pipe. For pipes where data is written with WriteFile, data is written to the pipe as a stream of messages. The pipe treats the bytes written during each write operation as a unit.
        /// </param>
        /// <param name="nMaxInstances">
        /// [in] The maximum number of instances that can be created for this pipe.
        /// The first instance of the pipe can specify this value;
        /// the same number must be specified for other instances of the pipe. Acceptable values are in the range 1 through PIPE_UNLIMITED_INSTANCES.
        /// If this parameter is less than 1 or greater than PIPE_UNLIMITED_INSTANCES, the return value is INVALID_HANDLE_VALUE.
        /// </param>
        /// <param name="nOutBufferSize">
        /// [in] The number of bytes to reserve for the output buffer.
        /// </param>
        /// <param name="nInBufferSize">
        /// [in] The number of bytes to reserve for the input buffer.
        /// </param>
        /// <param name="nDefaultTimeOut">
        /// [in] The default time-out value, in milliseconds, if the WaitNamedPipe function specifies NMPWAIT_USE_DEFAULT_WAIT.
        /// </param>
        /// <param name="lpSecurityAttributes">
        /// [in] The security attributes that hold the security descriptor of the new named pipe.
        /// </param>
        /// <returns>If the function fails, the return value is INVALID_HANDLE_VALUE. To get extended error information, call GetLastError.</returns>
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern IntPtr CreateNamedPipeW(
                string lpName,
                uint dwOpenMode,
                uint dwPipeMode,
                uint nMaxInstances,
                uint nOutBufferSize,
                uint nInBufferSize,
                uint nDefaultTimeOut,
                ref SECURITY_ATTRIBUTES lpSecurityAttributes);

        /// <summary>
        /// Layout must match the native SECURITY_ATTRIBUTES struct: field order and types are
        /// fixed. nLength must hold the struct size, and the descriptor pointer comes from the
        /// conversion call and is freed with LocalFree.
        /// </summary>
        private struct SECURITY_ATTRIBUTES
        {
            public int nLength;
            public IntPtr lpSecurityDescriptor;
            public int bInheritHandle;
        }

        #endregion
    }
}
