/*
 * Writes a minidump of the running process to a file through MiniDumpWriteDump in dbghelp.dll.
 * TryDump is the entry point: it creates the target folder if needed, creates or truncates the
 * file, and passes the file handle to Write. Write supplies the process handle, process id and
 * native thread id. Two extern overloads bind the same native entry, so the exception argument can
 * be either a struct passed by reference or a null pointer.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows;

namespace EldaRix
{
    /// <summary>
    /// Dbghelp.dll的 MiniDumpWriteDump方法，将进程生成为Mini dump文件（参考：http://msdn.microsoft.com/zh-cn/library/windows/desktop/ms680360(v=vs.85).aspx）
    /// </summary>
    public static class MiniDump
    {
        /// <summary>
        /// Flag values match the native MINIDUMP_TYPE bits and may be OR-ed together; Write passes
        /// the combined value through unchanged as a uint.
        /// </summary>
        [Flags]
        public enum Option : uint
        {
            // From DbgHelp.h

            Normal = 0x00000000,
            WithDataSegs = 0x00000001,
            WithFullMemory = 0x00000002,
            WithHandleData = 0x00000004,
            FilterMemory = 0x00000008,
            ScanMemory = 0x00000010,
            WithUnloadedModules = 0x00000020,
            WithIndirectlyReferencedMemory = 0x00000040,
            FilterModulePaths = 0x00000080,
            WithProcessThreadData = 0x00000100,
            WithPrivateReadWriteMemory = 0x00000200,
            WithoutOptionalData = 0x00000400,
            WithFullMemoryInfo = 0x00000800,
            WithThreadInfo = 0x00001000,
            WithCodeSegs = 0x00002000,
            WithoutAuxiliaryState = 0x00004000,
            WithFullAuxiliaryState = 0x00008000,
            WithPrivateWriteCopyMemory = 0x00010000,
            IgnoreInaccessibleMemory = 0x00020000,
            ValidTypeFlags = 0x0003ffff,
        };

        private enum ExceptionInfo
        {
            None,
            Present
        }

        [StructLayout(LayoutKind.Sequential, Pack = 4)] // Pack=4 is important! So it works also for x64!
        private struct MiniDumpExceptionInformation
        {
            /// <summary>
            /// Must be the native thread id from GetCurrentThreadId, not a managed thread id.
            /// </summary>
            public uint ThreadId;
            public IntPtr ExceptionPointers;
            /// <summary>
            /// False tells dbghelp that ExceptionPointers is an address in the calling process,
            /// which here is also the process being dumped.
            /// </summary>
            [MarshalAs(UnmanagedType.Bool)]
            public bool ClientPointers;
        }

        #region native methods
        // Overload supporting MiniDumpExceptionInformation.
        [DllImport("dbghelp.dll",
            EntryPoint = "MiniDumpWriteDump",
            CallingConvention = CallingConvention.StdCall,
            CharSet = CharSet.Unicode,
            ExactSpelling = true,
            SetLastError = true)]
        private static extern bool MiniDumpWriteDump(IntPtr hProcess,
            uint processId,
            SafeHandle hFile,
            uint dumpType,
            ref MiniDumpExceptionInformation expParam,
            IntPtr userStreamParam,
            IntPtr callbackParam);

        // Overload supporting a Zero value for MiniDumpExceptionInformation.
        [DllImport("dbghelp.dll",
            EntryPoint = "MiniDumpWriteDump",
            CallingConvention = CallingConvention.StdCall,
            CharSet = CharSet.Unicode,
            ExactSpelling = true,
            SetLastError = true)]
        private static extern bool MiniDumpWriteDump(IntPtr hProcess,
            uint processId,
            SafeHandle hFile,
            uint dumpType,
            IntPtr expParam,
            IntPtr userStreamParam,
            IntPtr callbackParam);

        [DllImport("kernel32.dll", ExactSpelling = true)]
        private static extern uint GetCurrentThreadId();
        #endregion

        // Overload requiring MiniDumpExceptionInformation
        private static bool Write(SafeHandle fileHandle, Option options, ExceptionInfo exceptionInfo)
        {
            var currentProcess = Process.GetCurrentProcess();
            var currentProcessHandle = currentProcess.Handle;
            var currentProcessId = (uint)currentProcess.Id;

            var mdExceptionInfo = new MiniDumpExceptionInformation();
            mdExceptionInfo.ThreadId = GetCurrentThreadId();
            mdExceptionInfo.ClientPointers = false;
            mdExceptionInfo.ExceptionPointers = IntPtr.Zero;
            // With ExceptionInfo.None the pointer stays zero; if it is still zero after this step,
            // the null-argument overload is used.
            if (exceptionInfo == ExceptionInfo.Present)
            {
                mdExceptionInfo.ExceptionPointers = Marshal.GetExceptionPointers();
            }

            // A non-zero pointer needs the by-reference overload so that dbghelp receives the
            // struct; otherwise the whole argument is passed as IntPtr.Zero.
            if (mdExceptionInfo.ExceptionPointers != IntPtr.Zero)
            {
                return MiniDumpWriteDump(currentProcessHandle,
                    currentProcessId,
                    fileHandle,
                    (uint)options,
                    ref mdExceptionInfo,
                    IntPtr.Zero,
                    IntPtr.Zero);
            }
            return MiniDumpWriteDump(currentProcessHandle,
                currentProcessId,
                fileHandle,
                (uint)options,
                IntPtr.Zero,
                IntPtr.Zero,
                IntPtr.Zero);
        }

        // Overload without requiring MiniDumpExceptionInformation
        private static bool Write(SafeHandle fileHandle, Option dumpType)
        {
            // Every dump made through this overload, and so every TryDump call, omits exception
            // information.
            return Write(fileHandle, dumpType, ExceptionInfo.None);
        }

        public static void CreateDumpReport(String path, string fileName)
        { }

        /// <summary>
        /// 对当前进程创建dmp文件
        /// </summary>
        /// <param name="dmpPath">生成的文件名（绝对UNC路径）</param>
        /// <param name="dmpType">默认MiniDump类型</param>
        /// <returns></returns>
        public static bool TryDump(string dmpPath, Option dmpType = Option.Normal)
        {
            var filePath = dmpPath;
            var path = Path.GetDirectoryName(filePath);
            // GetDirectoryName gives an empty string for a bare file name and null for a root
            // path; in those cases no folder is created and the path is used as given.
            if (!string.IsNullOrEmpty(path) && !Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            // Any exception from CreateDumpReport is ignored, so the dump is still written.
            try
            {
                CreateDumpReport(path, Path.GetFileNameWithoutExtension(dmpPath));
            }
            catch
            {
            }

            // FileMode.Create overwrites an existing file, and the handle stays open until Write
            // returns; failures to create the folder or file are thrown, while a native failure
            // returns false.
            using (var fileStream = new FileStream(filePath, FileMode.Create))
            {
                return Write(fileStream.SafeFileHandle, dmpType);
            }
        }
    }
}
