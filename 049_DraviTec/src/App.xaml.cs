/*
 * Starts the WPF application and manages its process lifetime. OnStartup adds the executable
 * folder and its inputsdk subfolder to PATH, hooks both unhandled-exception events, creates the
 * main window, starts the message server and the browser manager, and adds a tray icon. The tray
 * icon's menu and left click restore and show the main window, and its exit item closes it. A
 * startup failure and OnExit both go through ShutdownApp. ShutdownApp disposes the tray icon,
 * posts a shutdown notice, stops the message server and then ends the process.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Text;
using System.Windows;

using BelvaTra.Log;
using BelvaTra.Dispatcher;

using System.Windows.Forms;
using System.Drawing;

using CP.MsgMgr;
using CP.MsgMgr.UIWork;
using CP.MainFrame.Module.Public.Model;
using CP.Update;
using Application = System.Windows.Application;

namespace DraviTec
{
    /// <summary>
    /// App.xaml 的交互逻辑
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// Created once by CreateTrayIcon and disposed in ShutdownApp. It stays null until the tray
        /// icon exists, which lets a second CreateTrayIcon call return early.
        /// </summary>
        private NotifyIcon _notifyIcon;
        /// <summary>
        /// Registers the code-page encoding provider so Encoding.GetEncoding can return code-page
        /// encodings beyond the built-in ones. It runs last in OnStartup, so it is skipped if an
        /// earlier startup step throws.
        /// </summary>
        private void EnableEncoding()
        {
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
        }
        private void OnStartup(object sender, StartupEventArgs e)
        {
            // Any exception during startup is logged and the application shuts down, since the
            // steps after the failing one do not run.
            try
            {
                // Puts the base directory and its inputsdk folder ahead of the existing PATH.
                // Native libraries loaded later by name are then searched for there before
                // anywhere else.
                System.Environment.SetEnvironmentVariable("PATH", string.Format(
                    "{0};{1};{2}",
                    System.AppDomain.CurrentDomain.BaseDirectory,
                    System.AppDomain.CurrentDomain.BaseDirectory + "\\inputsdk",
                    System.Environment.GetEnvironmentVariable("PATH")
                    ));

                // UnhandledException
                System.AppDomain.CurrentDomain.UnhandledException += OnUnhandledException;

                // The handler below marks dispatcher exceptions as handled, so an exception on the
                // UI thread is logged and the application keeps running.
                Current.DispatcherUnhandledException += OnHandleDispatcherUnhandledException;

                // The window is assigned to Current.MainWindow so the tray-icon handlers, which go
                // through Application.Current.MainWindow, can reach it.
                MainWindow mainWnd = new MainWindow();
                Current.MainWindow = mainWnd;

                // 主线程消息服务
                MsgServer.Instance.BeginAsync();

                // 浏览器初始化
                CefWebViewManager.Instance.Initialize();

                // The window starts hidden only when the first argument is exactly -minitray. In
                // that case it can be reached only through the tray icon created next.
                if (e.Args.Length >= 1 && e.Args[0] == "-minitray")
                {
                    mainWnd.Hide();
                }
                else
                {
                    mainWnd.Show();
                }

                CreateTrayIcon();

                EnableEncoding();
            }
            catch (Exception ex)
            {
                // Any exception from a startup step skips the remaining steps, so the failure is
                // logged and the process is ended instead of left half-initialized.
                BelvaTra.Log.Logging.Impl.Exception(ex.ToString());
                ShutdownApp(CP.MsgMgr.Model.AppShutdownReason.ApplicationClosing);
            }
        }
        private void OnHandleDispatcherUnhandledException(object sender, System.Windows.Threading.DispatcherUnhandledExceptionEventArgs e)
        {
            try
            {
                // Only the inner exception is logged. An exception without one is still marked
                // handled but leaves no log entry.
                if (e.Exception?.InnerException != null)
                {
                    BelvaTra.Log.Logging.Impl.Exception(e.Exception.InnerException.ToString());
                }
            }
            catch { }
            // Setting Handled stops WPF from terminating the application for this exception.
            e.Handled = true;
        }
        private void OnUnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            try
            {
                string sExceptionInfo = "";

                try
                {
                    if (e.ExceptionObject != null)
                    {
                        // ExceptionObject is typed object, so StackTrace is read by reflection. An
                        // object without that property yields null.
                        var stackTrace = e.ExceptionObject.GetType().GetProperty("StackTrace")?.GetValue(e.ExceptionObject);
                        sExceptionInfo += stackTrace != null ? stackTrace.ToString() : null;
                    }
                }
                catch { }

                // Nothing is logged when no stack trace could be read, including when the
                // reflection call itself threw.
                if (string.IsNullOrEmpty(sExceptionInfo))
                {
                    return;
                }
                string text = " UnhandledExceptionEventArgs";
                text += sExceptionInfo;
                BelvaTra.Log.Logging.Impl.Error(text);
            }
            catch { }
        }
        /// <summary>
        /// A normal exit also runs ShutdownApp, so the shutdown notice is posted and the process
        /// ends through Environment.Exit(0).
        /// </summary>
        private void OnExit(object sender, ExitEventArgs e)
        {
            ShutdownApp(CP.MsgMgr.Model.AppShutdownReason.ApplicationClosing);
        }
        private void ShutdownApp(CP.MsgMgr.Model.AppShutdownReason reason)
        {
            try
            {
                // The tray icon is disposed first so it is removed from the notification area
                // before the process ends.
                _notifyIcon?.Dispose();
                BelvaTra.Dispatcher.ThDispatcher.Current.PostMessage(new CP.MsgMgr.Model.AppShutdownNotify
                {
                    Reason = reason
                });
                MsgServer.Instance.End();
            }
            finally
            {
                // The finally block makes sure the log line and Environment.Exit run even if
                // disposing, posting or stopping the server throws. The exit code is 0 whatever
                // the reason.
                BelvaTra.Log.Logging.Impl.Info($"App Shutdown by Reason => {reason}");
                System.Environment.Exit(0);
            }
        }
        private void CreateTrayIcon()
        {
            try
            {
                if (_notifyIcon != null)
                {
                    return;
                }

                // The context menu holds two items: one restores and shows the main window, the
                // other closes it.
                System.Windows.Forms.ContextMenuStrip cmStrip = new System.Windows.Forms.ContextMenuStrip();
                ToolStripMenuItem display = new ToolStripMenuItem("显示");
                display.Click += (object sender, EventArgs args) =>
                {
                    if (Application.Current.MainWindow == null)
                    {
                        return;
                    }
                    // A minimized window is first set back to Normal, because Show alone does not
                    // un-minimize it.
                    if (Application.Current.MainWindow.WindowState == WindowState.Minimized)
                    {
                        Application.Current.MainWindow.WindowState = WindowState.Normal;
                    }
                    Application.Current.MainWindow?.Show();
                };

                cmStrip.Items.Add(display);

                ToolStripMenuItem exits = new ToolStripMenuItem("退出");
                exits.Click += (object sender, EventArgs args) =>
                {
                    Application.Current.MainWindow?.Close();
                };
                cmStrip.Items.Add(exits);

                // The icon is taken from the running executable's own file.
                _notifyIcon = new NotifyIcon
                {
                    Text = "YOWA云游戏",
                    Icon = Icon.ExtractAssociatedIcon(
              System.Windows.Forms.Application.ExecutablePath),
                    Visible = true,
                    ContextMenuStrip = cmStrip,
                };

                // Only left clicks restore the window; right clicks are left to the context menu.
                _notifyIcon.MouseClick += (object sender, MouseEventArgs args) =>
                {
                    if (args.Button != MouseButtons.Left)
                    {
                        return;
                    }
                    if (Application.Current.MainWindow == null)
                    {
                        return;
                    }
                    if (Application.Current.MainWindow.WindowState == WindowState.Minimized)
                    {
                        Application.Current.MainWindow.WindowState = WindowState.Normal;
                    }
                    Application.Current.MainWindow?.Show();
                };

            }
            catch (Exception ex)
            {
                // Only the exception message is logged, without its stack trace.
                BelvaTra.Log.Logging.Impl.Exception(ex.Message);
            }
        }
    }
}
