/*
 * Kernel32 P/Invoke declarations that ProcessMonitoring uses to read system and per-process CPU
 * times, the current UTC time, the processor count and a process handle. Times come back as
 * FILETIME pairs of 32-bit halves in 100-ns units, which FileTimeTo64 joins.
 */
using System;
using System.Runtime.InteropServices;

namespace Zenterix.Monitoring
{
	class Win32
    {
        [DllImport("Kernel32.dll")]//获取全局空闲time、kernel time、user time
        public static extern bool GetSystemTimes(ref System.Runtime.InteropServices.ComTypes.FILETIME idleTime,ref System.Runtime.InteropServices.ComTypes.FILETIME kernelTime,ref System.Runtime.InteropServices.ComTypes.FILETIME userTime);

        [DllImport("Kernel32.dll")]//获取进程创建时间、终止时间、kernel time、user time
        public static extern bool GetProcessTimes(int hProcess, ref System.Runtime.InteropServices.ComTypes.FILETIME lpCreationTime, ref System.Runtime.InteropServices.ComTypes.FILETIME lpExitTime, ref System.Runtime.InteropServices.ComTypes.FILETIME lpKernelTime, ref System.Runtime.InteropServices.ComTypes.FILETIME lpUserTime);

        // 进程访问权限
        public const int PROCESS_ALL_ACCESS = 0x1F0FFF;
        /// <summary>
        /// The handle comes back as an int, is stored in MonitoringInfo.iProcessHandle and is later
        /// passed to GetProcessTimes. A failed open returns 0.
        /// </summary>
        [DllImport("kernel32")]
        public static extern int OpenProcess(  // 获取对进程对象的访问
                int dwDesiredAccess,       // 访问标识
                int bInheritHandle,        // 句柄继承标识
                int dwProcessId);          // 进程标识

        // 获取当前系统时间
        [DllImport("kernel32")]
        public static extern void GetSystemTimeAsFileTime( // 获取当前系统时间
                ref System.Runtime.InteropServices.ComTypes.FILETIME lpSystemInfo); // 当前系统时间。当前的UTC时间

        // 获取系统信息
        [DllImport("kernel32")]
        public static extern void GetSystemInfo(        // 获取系统信息
                ref SYSTEM_INFO lpSystemInfo);          // 保存系统信息的结构
        /// <summary>
        /// The sequential layout follows the native SYSTEM_INFO field order so GetSystemInfo can
        /// fill it in place; only dwNumberOfProcessors is read.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct SYSTEM_INFO
        {
            public uint dwOemId;
            public uint dwPageSize;
            public UIntPtr lpMinimumApplicationAddress;
            public UIntPtr lpMaximumApplicationAddress;
            public UIntPtr dwActiveProcessorMask;
            public uint dwNumberOfProcessors;
            public uint dwProcessorType;
            public uint dwAllocationGranularity;
            public uint dwProcessorLevel;
            public uint dwProcessorRevision;
        }

    }
}
