/*
 * Runs the WPF application as a single instance. OnStartup takes a named mutex and ends the
 * process if another instance already owns it; otherwise the Startup event brings up
 * LocalWebServer and the Exit event stops it. Main builds the app, points it at MainWindow.xaml
 * and starts the message loop.
 */
using System;
using TormeRio.HttpServer;
using System.Threading;
using System.Windows;

namespace TormeRio
{
    public class App : Application
    {
        /// <summary>
        /// Kept in a field so the named mutex stays owned for the whole life of the first process.
        /// </summary>
        private Mutex mutex;
        public App()
        {
            try
            {
                this.Startup += new StartupEventHandler(App_Startup);
                this.Exit += new ExitEventHandler(App_Exit);
            }
            catch (Exception){ }
        }

        void App_Startup(object sender, StartupEventArgs e)
        {
            try
            {
                // Failures here are swallowed, so the window still opens if the server cannot
                // start.
                LocalWebServer.StartLocalWebServer();
            }
            catch (Exception) { }
        }

        void App_Exit(object sender, ExitEventArgs e)
        {
            try
            {
                LocalWebServer.StopLocalWebServer();
            }
            catch (Exception) { }
        }
        protected override void OnStartup(StartupEventArgs e)
        {
            try
            {
                bool createNew;
                // With initiallyOwned true, the first process holds the mutex. A later launch gets
                // createNew false and exits before base.OnStartup raises Startup, so it never
                // starts a second web server.
                mutex = new Mutex(true, "TormeRio{AB086927-8A6C-48B7-B845-E46F46C6CB21}", out createNew);
                if (!createNew)
                {
                    App.Current.Shutdown();
                    Environment.Exit(0);
                }
            }
            catch (Exception) { }

            base.OnStartup(e);
        }
        
#pragma warning disable 1591
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent()
        {
            this.StartupUri = new System.Uri("MainWindow.xaml", System.UriKind.Relative);
        }

        [global::System.STAThreadAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        public static void Main()
        {
            App app = new App();
            app.InitializeComponent();
            app.Run();
        }
    }
#pragma warning restore 1591
}
