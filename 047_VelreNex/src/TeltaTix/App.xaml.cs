/*
 * Starts as a helper process tied to one host. It reads the first command-line argument and takes
 * a named mutex, so only one instance runs for each host id and pipe name. It then initialises the
 * shared FXService and passes the id and pipe name to MediaPlayerMmfClient, which connects back to
 * the host. Any exception along the way is logged and ends the process.
 */
using BelvaTra;
using BelvaTra.Log;
using System;
using System.Linq;
using System.Threading;
using System.Windows;

namespace TeltaTix
{
    /// <summary>
    /// App.xaml 的交互逻辑
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// Kept in a field so the owned mutex stays referenced for as long as the app runs.
        /// </summary>
        private Mutex mutex;

        public App()
        {
            Startup += App_Startup;

        }
        private void App_Startup(object sender, StartupEventArgs e)
        {
            long processPid = 0;
            string sPipeName = "";
            try
            {
                if (e.Args.Length > 0)
                {
                    // For "1234_true_Pipe" this gives pid 1234 and pipe name "Pipe". A pipe name
                    // that contains "_" is cut at its first underscore.
                    var arg = e.Args.ElementAt(0).Split("_");
                    if (arg.Length > 0)
                    {
                        processPid = long.Parse(arg.ElementAt(0));
                    }
                    if (arg.Length > 1)
                    {
                        // The value is thrown away, but a field that is not a boolean still
                        // throws, and the catch then exits the app.
                        _ = bool.Parse(arg.ElementAt(1));
                    }
                    if (arg.Length > 2)
                    {
                        sPipeName = arg.ElementAt(2);
                    }
                }
                mutex = new Mutex(true, $@"____MUTEX_TeltaTix_EXE_NAMEPIPE_SB_{processPid}{sPipeName}__", out bool bIsFirst);
                if (!bIsFirst)
                {
                    string sLog = "Adv App_Startup";
                    LogUtils.Log("MediaPlayerMmf", "已有一个程序实例运行" + sLog);
                    Environment.Exit(0);
                    return;
                }
                LogUtils.Log("MediaPlayerMmf", "程序启动成功");
                FXService.Instance.Init("ZenterixPCLive", "pc_exe", "zenterix", "zenterix_pcexe", true, false, "TeltaTix");
             
            }
            catch (Exception ex)
            {
                LogUtils.Error("MediaPlayerMmf", ex.ToString());
                Environment.Exit(0);
                return;
            }

            try
            {
                MediaPlayerMmfClient.Instance.Start(processPid, sPipeName);
            }
            catch (Exception ex)
            {
                LogUtils.Error("MediaPlayerMmf", ex.ToString());
                Environment.Exit(0);
            }
        }
    }
}
