using System;
using System.Threading;
using System.Windows;

namespace SeldaNo
{
    /// <summary>
    /// SeldaNo.exe, the ad video helper. The live room (128's SeldaNoProxyService, and the older 026 and
    /// 183 AdVideoProxy) starts it from the client folder with one argument, its own process id; the
    /// helper connects to that process's pipe "SeldaNoService&lt;pid&gt;" and shows the ads it is sent.
    /// </summary>
    public class App : Application
    {
        private static Mutex m_mutex;

        [STAThread]
        public static void Main(string[] args)
        {
            long processId = StartParam.ParseProcessId(args);
            if (processId <= 0)
                return;
            // The live room starts no second helper while this mutex stands.
            m_mutex = new Mutex(true, StartParam.MutexName(processId), out bool bCreated);
            if (!bCreated)
                return;
            LogHelper.LogInfo("start " + processId);
            var app = new App();
            app.Startup += (s, e) =>
            {
                app.MainWindow = new MainWindow();
                AppletClient.Instance.Start(processId, "");
            };
            app.Run();
        }
    }

    /// <summary>The start argument, read without WPF.</summary>
    internal static class StartParam
    {
        /// <summary>The starter's process id, the only argument; 0 when absent or not a number.</summary>
        internal static long ParseProcessId(string[] args)
        {
            if (args == null || args.Length == 0 || !long.TryParse(args[0], out long processId))
                return 0;
            return processId;
        }

        internal static string MutexName(long processId)
        {
            return string.Format("____MUTEX_SELDANO_EXE_NAMEPIPE_SB_{0}__", processId);
        }
    }
}
