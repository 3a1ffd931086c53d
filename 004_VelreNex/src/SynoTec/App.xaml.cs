/*
 * Starts the app only when a launch argument is given, reading underscore-separated fields from
 * it: a process id, a development flag, a data-request flag and a software-rendering flag. A named
 * mutex built from that id allows one instance per id, and a second one exits. Singleton setup,
 * logging and the applet client start on a background task while the main window shows. Missing
 * arguments or any startup exception end the process with code 0.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using SynoTec.MiniProgram.CefSharpBrower;
using SynoTec.MiniProgram.Report;
using SynoTec.MsgBus;
using SynoTec.Order;
using SynoTec.ReCharge.UserLevel;
using SynoTec.ReCharge.ViewModel;
using BelvaTra;
using BelvaTra.Log;

namespace SynoTec
{
    public class App : Application
    {
        /// <summary>
        /// Kept in a field so the mutex stays owned while the app runs.
        /// </summary>
        private System.Threading.Mutex mutex = null;

        public App()
        {
            Startup += App_Startup;
        }

        private void App_Startup(object sender, StartupEventArgs e)
        {
            try { 
            if (e.Args.Length != 0)
            {
                bool isFirstExists;
                long processId = 0;
                // For example "1234_true_false_true" gives id 1234, development mode on, bReqData
                // false and software-only rendering; an invalid number or boolean throws into the
                // outer catch.
                string[] temp = e.Args.ElementAt(0).Split("_");
                if (temp.Length > 0)
                {
                    processId = long.Parse(temp.ElementAt(0));
                }
                // isFirstExists is false when a mutex with this id already exists, so a second
                // launch quits.
                mutex = new System.Threading.Mutex(true, $"____MUTEX_SYNOTEC_EXE_NAMEPIPE_SB_{processId}__", out isFirstExists);

                if (isFirstExists == false)
                {
                    Environment.Exit(0);
                    return;
                }

                var devEnv = false;
                if (temp.Length > 1)
                {
                    devEnv = bool.Parse(temp.ElementAt(1));
                }

                if (temp.Length > 2)
                {
                    CenterInfo.Instance.bReqData = bool.Parse(temp.ElementAt(2));
                }
                if (temp.Length > 3 && bool.Parse(temp.ElementAt(3)))
                {
                    System.Windows.Media.RenderOptions.ProcessRenderMode = System.Windows.Interop.RenderMode.SoftwareOnly;
                }
                // Off the UI thread so the window appears without waiting; failures here are
                // swallowed.
                Task.Run(() =>
                {
                    try
                    {
                     
                        RechargeViewModel.Instance.DevEnvHandle(devEnv);
                        OrderManager.Instance.DevEnvHandle(devEnv);
                        UserLevelVM.Instance.DevEnvHandle(devEnv);
                        QualityReportHelper.Instance.SetDevEnvironment(devEnv);

                        FXService.Instance.Init("ZenterixPCLive", "pc_exe", "zenterix", "zenterix_pcexe", true, false, "SynoTec");
                        LogUtils.SetLogFileLimitSize(100);
                        try
                        {
                            CefSharpHelp.Instance.RemoveCache();
                            AppletClient.Instance.Start(processId);
                        }
                        catch
                        {

                        }
                    }
                    catch (Exception)
                    {
                        
                    }
                });

                MainWindow window = new MainWindow();
                // The window opens without taking focus.
                MainWindow.ShowActivated = false;
                MainWindow.Show();
            }
            else
            {
                Environment.Exit(0);
            }
            }
            catch (Exception)
            {
                Environment.Exit(0);
            }
        }
    }
}
