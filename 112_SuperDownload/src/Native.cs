using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace SuperDownload
{
    internal static class Native
    {
        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool TerminateProcess(IntPtr hProcess, uint uExitCode);

        /// <summary>
        /// Ends the process at once, without running finalizers or waiting for other threads.
        /// </summary>
        public static void TerminateProcess(Process process, int exitCode)
        {
            if (OperatingSystem.IsWindows())
            {
                TerminateProcess(process.Handle, (uint)exitCode);
                return;
            }

            Environment.Exit(exitCode);
        }
    }
}
