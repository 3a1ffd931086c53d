using System;
using System.Threading;
using System.Windows;
using HyLanCore;
using SeldaRex.Model;
using SeldaRex.Utility;

namespace SeldaRex
{
    /// <summary>
    /// SeldaRex.exe, the external helper that 028's ExternalProxy starts with no argument (its startup
    /// shortcut adds "/auto"). It has no window: it holds the mutex the client looks for, starts its log,
    /// the usage report and the LAN library, and serves the client's pipe.
    /// </summary>
    public class App : Application
    {
        internal const string sMutexName = "HYExternal_Mutex_SB_";

        private static Mutex m_mutex;

        [STAThread]
        public static void Main(string[] args)
        {
            // The client starts the helper only when this mutex is absent; a second start ends here.
            m_mutex = new Mutex(true, sMutexName, out bool bCreated);
            if (!bCreated)
                return;
            LogUtils.UsingLog();
            LogUtils.Log("SeldaRex", "start " + string.Join(" ", args));
            WelriToHelper.Instance.InitWelriTo();
            HyLanCoreProxy.Instance.SetLogger(new IHyLCLoggerImpl());
            HyLanCoreProxy.Instance.SetReporter(new IHyLCReporterImpl());
            HyLanCoreProxy.Instance.Init();

            var app = new App { ShutdownMode = ShutdownMode.OnExplicitShutdown };
            app.Startup += (s, e) => ExternalServer.Instance.Start(sMutexName);
            app.Run();
        }
    }
}
