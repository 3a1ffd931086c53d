/*
 * Hosts a WPF helper process that starts, checks its one launch argument and then shows the web
 * view window. OnStartup deserializes the first command-line argument into LaunchArgs. It finds
 * the process that owns the parent window and watches it with HostProcessMonitor. Only then does
 * it run Initialize and start MainWindow. Every failure path, and the exit of the parent process,
 * goes through ShutdownApp, which logs a reason code and ends the process with that code.
 * Exceptions left unhandled on the UI dispatcher are logged and swallowed, while those on other
 * threads end the process with -1.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Threading;
using Zenterix.IPC.WebView.Args;
using Zenterix.IPC.WebView.Jce;
using Zenterix.WebView.Enum;
using Zenterix.WebView.UI;
using BelvaTra;
using BelvaTra.Log;
using BelvaTra.Logging;

namespace Zenterix.WebView {
    /// <summary>
    /// App.xaml 的交互逻辑
    /// </summary>
    public partial class App : Application {
        private MainWindow _mainWindow;
        private HostProcessMonitor hostProcessMonitor;

        [DllImport("Kernel32.dll", EntryPoint = "LoadLibraryW", CharSet = CharSet.Unicode)]
        private static extern IntPtr LoadLibrary(string dllPath);

        [DllImport("user32.dll")]
        private static extern uint GetWindowThreadProcessId(IntPtr hWnd, out int processId);

        private IntPtr _mNodeDllModuleHandle = IntPtr.Zero;

        public App() {
            AppDomain.CurrentDomain.UnhandledException
                += CurrentDomain_UnhandledException;
            Current.DispatcherUnhandledException += Current_DispatcherUnhandledException;
        }

        /// <summary>
        /// Marking the exception handled keeps the UI running after the error is logged, so a
        /// failing handler does not close the helper.
        /// </summary>
        private void Current_DispatcherUnhandledException(object sender,
            DispatcherUnhandledExceptionEventArgs e) {
            BelvaTra.Log.Logging.Impl.Exception($"Unhandled Application Exception! sender=>{sender}, " +
                                              $"exception=>{e.Exception.Message}");
            e.Handled = true;
        }

        /// <summary>
        /// This event cannot stop the runtime from terminating, so after logging it forces exit
        /// code -1 at once.
        /// </summary>
        private void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e) {
            if (sender != null)
                BelvaTra.Log.Logging.Impl.Exception("Unhandled Domain Exception! sender=>"
                                                  + sender.ToString() + ", exception=>" + e.ExceptionObject);
            else
                BelvaTra.Log.Logging.Impl.Exception("Unhandled Domain Exception! exception=>"
                                                  + e.ExceptionObject);
            Environment.Exit(-1);
        }

        /// <summary>
        /// Returns the full path of node.dll in the application's base directory, or null when no
        /// such file exists there.
        /// </summary>
        private static string GetNodeDllPath() {
            var nodeDllPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "node.dll");
            if (!File.Exists(nodeDllPath)) return null;
            return nodeDllPath;
        }

        /// <summary>
        /// Frame 1 of a fresh stack trace is the calling method, so this reports the caller's
        /// assembly, not necessarily this one. FullName such as "Name, Version=...,
        /// Culture=neutral" is split on commas and the first part "Name" is kept as the logger's
        /// module name.
        /// </summary>
        private string GetCurrentModuleName() {
            return new StackTrace().GetFrame(1).GetMethod().DeclaringType.Assembly.FullName
                .Split(',')[0];
        }

        private void OnStartup(object sender, StartupEventArgs e) {
            try {
                LoggingImpl.Impl.UseLog4NetLogging(AppProperties.ApplicationName, GetCurrentModuleName());

                Logging.Impl.Info("==========================App Start==========================");

                // 检查参数
                if (e.Args.Length == 0) {
                    // Without an argument there is nothing to deserialize, so the app exits with
                    // its own code before touching e.Args[0].
                    ShutdownApp(AppShutdownCode.EmptyParam);
                    return;
                }

                Logging.Impl.Info($"Launch Parameters = {e.Args[0]}");

                var launchArgs = JceSerializer.FromString<LaunchArgs>(e.Args[0]);
                if (!launchArgs.IsValid) {
                    ShutdownApp(AppShutdownCode.InvalidParam);
                    return;
                }

                // The parent watch starts before initialization, so the helper still closes if the
                // parent exits during startup.
                // The starter (111's WebViewWindow) names its window, not its process.
                GetWindowThreadProcessId(launchArgs.ParentWindow, out var mainProcessId);
                hostProcessMonitor = new HostProcessMonitor(mainProcessId);
                hostProcessMonitor.OnHostProcessExit += OnMainProssExit;
                hostProcessMonitor.Start();

                // 初始化请求
                if (!Initialize()) {
                    Logging.Impl.Error("Initialize dll Failed!");
                    ShutdownApp(AppShutdownCode.InitFailed);
                    return;
                }

                // 启动主窗口
                _mainWindow = new MainWindow();
                _mainWindow.SetLaunchParams(launchArgs);
                if (!_mainWindow.Start()) {
                    Logging.Impl.Fatal("Start Application Failed!");
                    ShutdownApp(AppShutdownCode.StartFailed);
                }
            }
            catch (Exception exception) {
                ShutdownApp(AppShutdownCode.ExceptionOccured, exception.Message);
            }
        }

        /// <summary>
        /// The monitor raises this event on its background thread, and Application.Shutdown must
        /// run on the dispatcher thread, so the call is queued there.
        /// </summary>
        private void OnMainProssExit(object sender, EventArgs e) {
            Dispatcher.BeginInvoke(new Action(() => { ShutdownApp(AppShutdownCode.MainProcessExit); }));
        }

        /// <summary>
        /// The log lines are written before StopLogging, which comes after Shutdown.
        /// Environment.Exit then ends the process with the same code, even if foreground threads or
        /// pending dispatcher work would otherwise keep it alive.
        /// </summary>
        public void ShutdownApp(AppShutdownCode code, string errorMessage = "None") {
            Logging.Impl.Info($"App Shutdown with code={code}, message={errorMessage}");
            Logging.Impl.Info("==========================App Shutdown==========================");
            
            Shutdown((int) code);
            LoggingImpl.Impl.StopLogging();
            Environment.Exit((int) code);
        }
    }
}
