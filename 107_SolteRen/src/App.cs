using System;
using System.Windows;
using System.Windows.Interop;
using BelvaTra;
using BelvaTra.Logging;

namespace SolteRen
{
    /// <summary>
    /// SolteRen.exe, the live room process the main client starts with one Base64 CrossStartArgs. The
    /// window holds the watch page and stays hidden until the main client sends a room to enter.
    /// </summary>
    public class App : Application
    {
        /// <summary>Set where the room process can no longer be trusted; leaving the room then ends it.</summary>
        public static bool bForceExitProcess { get; set; }

        [STAThread]
        public static void Main(string[] args)
        {
            // Only the main client starts it, always with its start argument.
            if (args.Length == 0)
                return;
            LoggingImpl.Impl.UseLog4NetLogging("ZenterixPCLive", "SolteRen");
            Zenterix.DeployModel.NetServiceJoin.Start();
            var app = new App();
            app.Startup += (s, e) => app.OnStart(args[0]);
            app.Run();
        }

        private void OnStart(string args)
        {
            try
            {
                var proxy = MainExeProxy.Instance;
                var wnd = new Window { Title = "SolteRen", ShowInTaskbar = false };
                wnd.Content = proxy.WatchPlug.CreateElement();
                MainWindow = wnd;
                FXService.Instance.MainWnd = wnd;
                ShutdownMode = ShutdownMode.OnExplicitShutdown;

                // The top window, as the main client's: the page lays it over its tool window
                // (WndPositionHelper.SetToolWnd) and the main client owns its own top window to it.
                long handle = new WindowInteropHelper(wnd).EnsureHandle().ToInt64();
                var top = new Window { ShowInTaskbar = false, Owner = wnd };
                FXService.Instance.TopMainWnd = top;

                proxy.Init(args);

                long topHandle = new WindowInteropHelper(top).EnsureHandle().ToInt64();
                proxy.CrossReady(false, handle, topHandle);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.ToString());
                Shutdown(1);
            }
        }
    }
}
