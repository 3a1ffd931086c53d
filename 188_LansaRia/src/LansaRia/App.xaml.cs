/*
 * Starts the WPF application: it first hooks handlers for unhandled exceptions on the UI
 * dispatcher and the app domain, then decodes start arguments and creates one shared DataCenter
 * exposed through a static property. Both handlers log and write a minidump into the Temp folder;
 * only the domain handler ends the process.
 */
using System;
using System.Windows;

namespace LansaRia
{
    /// <summary>
    /// App.xaml 的交互逻辑
    /// </summary>
    public partial class App : Application
    {
        public static RalsaVel.StartArgs startArgs = null;

        public static MainWindow mainWnd = null;

        private static DataCenter _dataCenter = null;
        public static DataCenter dataCenter
        {
            get
            {
                return _dataCenter;
            }
        }

        protected override void OnStartup(StartupEventArgs e)
        {
            DispatcherUnhandledException += App_DispatcherUnhandledException;
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
            
            
            // With no arguments, startArgs stays null; only the first argument is read, and it
            // must be Base64.
            if (e.Args.Length > 0)
            {
                startArgs = Wup.WupHelper.ByteToResp<RalsaVel.StartArgs>(Convert.FromBase64String(e.Args[0] as string));
                DataCenter.logMsg("\r\n\r\n\r\n");
                DataCenter.logMsg("=========================进程启动=====================================");
            }

            // A failed construction is swallowed, so dataCenter can be null afterwards.
            if (_dataCenter == null)
            {
                try
                {
                    _dataCenter = new DataCenter();
                }
                catch { }
            }
            base.OnStartup(e);

        }

        private void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            DataCenter.logMsg("未处理异常");
            string path = System.Environment.GetEnvironmentVariable("Temp");
            string ver = System.Reflection.Assembly.GetEntryAssembly().GetName().Version.ToString();
            string time = DateTime.Now.ToString("yyyyMMddHHmmss");
            MiniDump.TryDump(path + "\\lansaRia_" + ver + "_" + time + ".dmp", MiniDump.Option.Normal);

            if (e.IsTerminating)
            {
                // The runtime is already terminating, so the process is killed right after the
                // dump.
                System.Diagnostics.Process.GetCurrentProcess().Kill();
                
            }
        }

        private void App_DispatcherUnhandledException(object sender, System.Windows.Threading.DispatcherUnhandledExceptionEventArgs e)
        {
            DataCenter.logMsg("未处理异常。");
            // Marking the exception handled keeps the dispatcher and the app running.
            e.Handled = true;
            string path = System.Environment.GetEnvironmentVariable("Temp");
            string ver = System.Reflection.Assembly.GetEntryAssembly().GetName().Version.ToString();
            string time = DateTime.Now.ToString("yyyyMMddHHmmss");
            MiniDump.TryDump(path + "\\lansaRia_" + ver + "_" + time + ".dmp", MiniDump.Option.Normal);
        }
    }
}
