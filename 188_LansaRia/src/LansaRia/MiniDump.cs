/*
 * Writes a minidump of the running process to a file through the native MiniDumpWriteDump function
 * in dbghelp.dll. TryDump is the public entry point. It creates the target directory when needed
 * and calls the dump-report hook inside a try block, so a failure there does not stop the dump. It
 * then opens the file and hands its handle to the private Write overloads. Write fills the
 * exception-information struct for the calling thread and picks the native overload that matches
 * whether exception pointers exist.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Windows.Threading;
using LansaRia.Func;

namespace LansaRia
{
  public static class MiniDump
    {
        #region MiniDump Options

        /// <summary>
        /// Flag bits sent as the dumpType argument of MiniDumpWriteDump; values combine with
        /// bitwise OR, and the uint backing type matches the native parameter so the cast in Write
        /// keeps every bit.
        /// </summary>
        [Flags]
        public enum Option : uint
        {
            // From DbgHelp.h
            Normal = 0x00000000,
            WithDataSegs = 0x00000001,
            WithFullMemory= 0x00000002,
            WithHandleData= 0x00000004,
            FilterMemory= 0x00000008,
            ScanMemory= 0x00000010,
            WithUnloadedModules= 0x00000020,
            WithIndirectlyReferencedMemory= 0x00000040,
            FilterModulePaths= 0x00000080,
            WithProcessThreadData= 0x00000100,
            WithPrivateReadWriteMemory= 0x00000200,
            WithoutOptionalData= 0x00000400,
            WithFullMemoryInfo= 0x00000800,
            WithThreadInfo= 0x00001000,
            WithCodeSegs= 0x00002000,
            WithoutAuxiliaryState= 0x00004000,
            WithFullAuxiliaryState= 0x00008000,
            WithPrivateWriteCopyMemory= 0x00010000,
            IgnoreInaccessibleMemory= 0x00020000,
            /// <summary>
            /// Covers every bit from 0x1 through 0x20000, that is, all the flags above; it is a
            /// mask rather than a dump option.
            /// </summary>
            ValidTypeFlags= 0x0003ffff,
        };

        /// <summary>
        /// Tells Write whether to ask the runtime for the current exception pointers; the
        /// two-argument Write passes None, so dumps from TryDump carry no exception record.
        /// </summary>
        private enum ExceptionInfo
        {
            None,
            Present
        }
        #endregion
        #region Native Api

        /// <summary>
        /// Managed mirror of the native exception-information struct; field order and Pack = 4 must
        /// match the native layout or the dump function reads the wrong fields.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 4)]
        struct MiniDumpExceptionInformation
        {
            public uint ThreadId;
            public IntPtr ExceptionPointers;
            /// <summary>
            /// Marshalled as a 4-byte Win32 BOOL; false means ExceptionPointers is an address
            /// inside this process.
            /// </summary>
            [MarshalAs(UnmanagedType.Bool)]public bool ClientPointers;
        }

        /// <summary>
        /// Overload taking the exception struct by reference, used only when exception pointers are
        /// non-zero.
        /// </summary>
        [DllImport("dbghelp.dll", EntryPoint = "MiniDumpWriteDump", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, ExactSpelling = true, SetLastError = true)]
        private static extern bool MiniDumpWriteDump(IntPtr hProcess, uint processId, SafeHandle hFile, uint dumpType, ref MiniDumpExceptionInformation expParam, IntPtr userStreamParam, IntPtr callbackParam);
        /// <summary>
        /// Same entry point with the exception argument as a raw pointer, so IntPtr.Zero can be
        /// passed when there is nothing to record.
        /// </summary>
        [DllImport("dbghelp.dll", EntryPoint = "MiniDumpWriteDump", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, ExactSpelling = true, SetLastError = true)]
        private static extern bool MiniDumpWriteDump(IntPtr hProcess, uint processId, SafeHandle hFile, uint dumpType, IntPtr expParam, IntPtr userStreamParam, IntPtr callbackParam);
        /// <summary>
        /// Native thread id, which the dump needs; it is not the same as the managed thread id.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "GetCurrentThreadId", ExactSpelling = true)]
        private static extern UInt32 GetCurrentThreadId();
        private static bool Write(SafeHandle fileHandle, Option options, ExceptionInfo exceptionInfo)
        {
            Process currentProcess = Process.GetCurrentProcess();
            IntPtr currentProcessHandle = currentProcess.Handle;
            uint currentProcessId = (uint)currentProcess.Id;
            MiniDumpExceptionInformation exp;
            exp.ThreadId = GetCurrentThreadId();
            exp.ClientPointers = false;
            exp.ExceptionPointers = IntPtr.Zero;

            if (exceptionInfo == ExceptionInfo.Present)
            {
                // Marshal.GetExceptionPointers yields IntPtr.Zero when no exception is being
                // handled, which sends the call below to the overload without an exception record.
                exp.ExceptionPointers = Marshal.GetExceptionPointers();
            }

            bool bRet = exp.ExceptionPointers != IntPtr.Zero
                      ? MiniDumpWriteDump(currentProcessHandle, currentProcessId, fileHandle, (uint)options, ref exp, IntPtr.Zero, IntPtr.Zero)
                      : MiniDumpWriteDump(currentProcessHandle, currentProcessId, fileHandle, (uint)options, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero);

            return bRet;
        }

        private static bool Write(SafeHandle fileHandle, Option dumpType)
        {
            return Write(fileHandle, dumpType, ExceptionInfo.None);
        }
        public static void CreateDumpReport(string path, string fileName)
        {
        }

        public static bool TryDump(string dmpPath,Option dmpType = Option.Normal)
        {
            var tmpPath = dmpPath;

            var dir = Path.GetDirectoryName(tmpPath);

            // GetDirectoryName gives an empty or null result for a bare file name, in which case
            // no directory is created and the file lands relative to the current directory.
            if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir)) {
              Directory.CreateDirectory(dir);
            }

            try {
              // 崩溃报告
              var fileName = System.IO.Path.GetFileNameWithoutExtension(dmpPath);
              CreateDumpReport(dir, fileName);

            }
            catch(Exception ex) {
              
            }

            // FileMode.Create truncates any existing file of that name; the using block closes the
            // handle only after the native write has returned its result.
            using (FileStream file = new FileStream(tmpPath, FileMode.Create))
            {
                return Write(file.SafeFileHandle, dmpType);
            }
        }
        #endregion
    }
}
