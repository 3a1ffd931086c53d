/*
 * Hosts a web view as a child process. Startup parses one serialized launch argument, starts
 * watching the host process in the background, loads and initializes the native node.dll engine,
 * then creates either an off-screen or a windowed browser from the parsed arguments. Every failure
 * path, including the host process ending, goes through ShutdownApp, which logs an exit code and
 * ends the process. Unhandled UI dispatcher exceptions are logged and swallowed; unhandled domain
 * exceptions are logged and end the process with -1.
 */
using BelvaTra.Log;
using BelvaTra.WebView.Enum;
using BelvaTra.WebView.Core;
using BelvaTra.WebView.UI;
using EvneVik.WebView.Args;
using Zenterix.IPC.WebView.Jce;
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows;
using System.Windows.Threading;


namespace BelvaTra.WebView
{
    public partial class App : Application
    {
        /// <summary>
        /// Each entry is a file name joined to the directory given to PreloadBrowserKernel and
        /// passed to PreloadFile in array order.
        /// </summary>
        private static string[] preloadFileList = //优先把快出结果的dll放在前面
        {
            "node.dll",
        };
        /// <summary>
        /// Assigned in OnStartup only after Initialize succeeds; it stays null if startup exits
        /// earlier.
        /// </summary>
        private WebViewBaseBrowser _browser;
        /// <summary>
        /// Win32 LoadLibraryW with a Unicode path; it returns IntPtr.Zero when the module cannot be
        /// loaded.
        /// </summary>
        [DllImport("Kernel32.dll", EntryPoint = "LoadLibraryW", CharSet = CharSet.Unicode)]
        private static extern IntPtr LoadLibrary(string dllPath);

        /// <summary>
        /// Native export from LaunchAcceleration.dll; the path is marshalled as an ANSI string.
        /// </summary>
        [DllImport("LaunchAcceleration.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall)]
        public static extern void PreloadFile([In][MarshalAs(UnmanagedType.LPStr)] string filepath);

        /// <summary>
        /// Becomes non-zero once node.dll is loaded, and Initialize uses it to avoid loading the
        /// module a second time.
        /// </summary>
        private IntPtr _mNodeDllModuleHandle = IntPtr.Zero;

        /// <summary>
        /// Kept in a field so the monitor and its event subscription live as long as the app.
        /// </summary>
        private HostProcessMonitor hostProcessMonitor;

        public App()
        {
            // Registered in the constructor so both handlers are in place before OnStartup runs.
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
            Current.DispatcherUnhandledException += Current_DispatcherUnhandledException; ;
        }

        private void Current_DispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
            Logging.Exception($"Unhandled Application Exception! sender=>{sender}, exception=>{e.Exception.Message}");
            // Marking the exception handled keeps the dispatcher running, so the app continues
            // after logging.
            e.Handled = true;
        }

        private void CurrentDomain_UnhandledException(object? sender, UnhandledExceptionEventArgs e)
        {
            if (sender != null)
            {
                Logging.Exception("Unhandled Domain Exception! sender=>" + sender.ToString() + ", exception=>" + e.ExceptionObject.ToString());
            }
            else
            {
                Logging.Exception("Unhandled Domain Exception! exception=>" + e.ExceptionObject.ToString());
            }
            // A domain exception cannot be suppressed here, so after logging the process exits at
            // once with code -1.
            Environment.Exit(-1);
        }

        //预加载所有浏览器依赖的dll，确保所有dll都能加载成功
        private void PreloadBrowserKernel(string path)
        {
            try
            {
                // An empty path skips preloading. An exception from any file leaves the loop
                // through the catch, so the files after it are not preloaded.
                if (path == "") return;
                foreach (var file in preloadFileList)
                {
                    PreloadFile(System.IO.Path.Combine(path, file));
                }
            }
            catch (Exception ex)
            {
                Logging.Error("PreloadBrowserKernel exception=>" + ex.ToString());

            }
        }

        /// <summary>
        /// Loads node.dll and initializes the engine once, then returns whether the engine reports
        /// itself initialized. Any exception is logged as fatal and returns false.
        /// </summary>
        public bool Initialize()
        {
            try
            {
                // Second and later calls skip loading and only query the engine state.
                if (_mNodeDllModuleHandle != IntPtr.Zero)
                {
                    return MBApi.wkeIsInitialize() != 0;
                }
                // Null when node.dll is not in the application base directory.
                string wke = GetNodeDllPath();
                //调用接口，预加载浏览器依赖的dll
                PreloadBrowserKernel(wke);
                _mNodeDllModuleHandle = LoadLibrary(wke);
                if (_mNodeDllModuleHandle == IntPtr.Zero)
                {
                    Logging.Fatal("Load node Failed! dll=>" + wke);
                    return false;
                }
                string AppDataPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                // From here on, logs go to %AppData%\ZenterixPCLive\Log under the name "WebView".
                LogUtils.UsingLogEx($"{AppDataPath}\\{"ZenterixPCLive"}\\Log", "WebView");
                Logging.Info("initialize finished!");
                // wkeInitialize is called only after the module has loaded. The result is then
                // read back through wkeIsInitialize rather than assumed.
                MBApi.wkeInitialize();
                return MBApi.wkeIsInitialize() != 0;
            }
            catch (Exception ex)
            {
                Logging.Fatal($"Initialize wke Failed! exception=>{ex}");
                return false;
            }
        }

        /// <summary>
        /// Looks only in the application base directory, and returns null rather than a path that
        /// does not exist.
        /// </summary>
        private static string GetNodeDllPath()
        {
            string wke = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "node.dll");
            return File.Exists(wke) ? wke : null;
        }
        

        /// <summary>
        /// Frame 1 is the method that called this one. Its assembly full name is split on commas
        /// and the first part is returned; for example, "Foo, Culture=neutral" gives "Foo".
        /// </summary>
        private string GetCurrentModuleName()
        {
            StackTrace stackTrace = new StackTrace();           // 创建调用堆栈
            var frame = stackTrace.GetFrame(1);         // 获取1级堆栈，即调用GetCurrentModuleName函数的方法的堆栈
            var method = frame.GetMethod();               // 获取调用GetCurrentModuleName函数的方法
            var arrange = method.DeclaringType.Assembly.FullName.Split(',');
            return arrange[0];
        }

        /// <summary>
        /// Runs four steps in order: check the arguments, start host monitoring, initialize the
        /// engine, and create the browser. Each failing step shuts down with its own
        /// AppShutdownCode, and an exception shuts down with ExceptionOccured and its message.
        /// </summary>
        private void OnStartup(object sender, StartupEventArgs e)
        {
            try
            {
                Logging.Info("==========================App Start==========================");
                // Only the first command-line argument is read, so it must hold the whole
                // serialized LaunchArgs.
                if (e.Args.Length == 0)
                {
                    ShutdownApp(AppShutdownCode.EmptyParam);
                    return;
                }
                Logging.Info("Launch Parameters = " + e.Args[0]);
                // Deserialized with JceSerializer; IsValid is checked before any other field is
                // used.
                var paramArgs = JceSerializer.FromString<LaunchArgs>(e.Args[0]);
                if (paramArgs.IsValid == false)
                {
                    ShutdownApp(AppShutdownCode.InvalidParam);
                    return;
                }

                //监听宿主进程状态
                hostProcessMonitor = new HostProcessMonitor(paramArgs.MainProcessId);
                hostProcessMonitor.OnHostProcessExit += OnMainProssExit;
                hostProcessMonitor.Start();

                // 初始化node.dll
                if (!this.Initialize())
                {
                    Logging.Error("Initialize dll Failed!");
                    ShutdownApp(AppShutdownCode.InitFailed);
                    return;
                }

                // EnableOffScreen selects the off-screen browser; otherwise a windowed browser is
                // created.
                if (paramArgs.EnableOffScreen)
                {
                    _browser = new WebViewOsrBrowser();
                }
                else
                {
                    _browser = new WebViewWindowBrowser();
                }
                // Create receives the whole LaunchArgs, and a false result ends the app with
                // StartFailed.
                if (_browser.Create(paramArgs) == false)
                {
                    Logging.Fatal("Start Application Failed!");
                    ShutdownApp(AppShutdownCode.StartFailed);
                    return;
                }
                return;
            }
            catch (Exception ex)
            {
                ShutdownApp(AppShutdownCode.ExceptionOccured, ex.Message);
            }
        }

        /// <summary>
        /// Called on the monitor thread, so the shutdown is queued onto the dispatcher thread with
        /// BeginInvoke.
        /// </summary>
        private void OnMainProssExit(object sender, EventArgs e)
        {
            Dispatcher.BeginInvoke(() =>
            {
                ShutdownApp(AppShutdownCode.MainProcessExit);
            });
        }

        /// <summary>
        /// Logs the code and message, asks WPF to shut down with the code, then calls
        /// Environment.Exit with the same code so the process ends even if windows or threads
        /// remain.
        /// </summary>
        public void ShutdownApp(AppShutdownCode code, string errorMessage = "None")
        {
            Logging.Info($"App Shutdown with code={code}, message={errorMessage}");
            Logging.Info("==========================App Shutdown==========================");
            Shutdown((int)code);
            Environment.Exit((int)code);
        }
    }

    /// <summary>
    /// Static wrapper over LogUtils that always uses the category "WebView". Exception, Error,
    /// Fatal and Warning write through LogUtils.Error, while Info and Debug write through
    /// LogUtils.Log. iSatck is passed on unchanged and defaults to 3.
    /// </summary>
    class Logging
    {
        /**
        * @brief  打印异常日志信息
        * @param  Info：描述异常信息
        * @param  iSatck：堆栈调用级别
        */
        public static void Exception(string Info, int iSatck = 3) //异常日志
        {
            LogUtils.Error("WebView", Info, iSatck);
        }

        /**
        *@brief  打印错误日志信息
        *@param  Info：描述异常信息
        *@param  iSatck：堆栈调用级别
        */
        public static void Error(string Info, int iSatck = 3) //错误日志
        {
            LogUtils.Error("WebView", Info, iSatck);
        }

        /**
        *@brief  打印普通日志信息
        *@param  Info：描述异常信息
        *@param  iSatck：堆栈调用级别
        */
        public static void Info(string Info, int iSatck = 3)   //普通日志
        {
            LogUtils.Log("WebView", Info, iSatck);
        }

        /**
        *@brief  打印致命日志信息
        *@param  Info：描述异常信息
        *@param  iSatck：堆栈调用级别
        */
        public static void Fatal(string Info, int iSatck = 3) //致命日志
        {
            LogUtils.Error("WebView", Info, iSatck);
        }

        /**
        *@brief  打印警告日志信息
        *@param  Info：描述异常信息
        *@param  iSatck：堆栈调用级别
        */
        public static void Warning(string Info, int iSatck = 3)   //警告日志
        {
            // Warnings are written at error level, the same as Error.
            LogUtils.Error("WebView", Info, iSatck);
        }

        /**
        *@brief  打印调试用的日志信息
        *@param  Info：描述异常信息
        *@param  iSatck：堆栈调用级别
        */
        public static void Debug(string Info, int iSatck = 3)  //调试日志
        {
            LogUtils.Log("WebView", Info, iSatck);
        }
    }

    /// <summary>
    /// 监听宿主进程
    /// </summary>
    class HostProcessMonitor
    {
        private int hostProcessId;
        private Thread checkThread;
        public event EventHandler OnHostProcessExit;

        public HostProcessMonitor(int pid)
        {
            this.hostProcessId = pid;
        }

        /// <summary>
        /// Each call starts a new thread. The thread is a background thread, so it does not keep
        /// the process alive.
        /// </summary>
        public void Start()
        {
            checkThread = new Thread(CheckThreadRun);
            checkThread.IsBackground = true;
            checkThread.Start();
        }

        private void CheckHostProcess()
        {
            // GetProcessById throws if no process with that id is running. That exception reaches
            // the catch in CheckThreadRun, which only logs it, so OnHostProcessExit is not raised
            // in that case.
            var process = Process.GetProcessById(this.hostProcessId);
            process.WaitForExit();
            //等待两秒，确保browser进程也退出
            Thread.Sleep(2000);
        }

        private void CheckThreadRun()
        {
            try
            {
                this.CheckHostProcess();
                // Raised with null event args on the monitor thread, so subscribers must move to
                // the UI thread themselves.
                OnHostProcessExit?.Invoke(this, null);
            }
            catch (Exception ex)
            {
                Logging.Exception("CheckThreadRun exception : " + ex.Message);
                System.Diagnostics.Trace.WriteLine("[Trace] HostProcessMonitor CheckThreadRun：" + ex.Message);
            }
        }
    }
}
