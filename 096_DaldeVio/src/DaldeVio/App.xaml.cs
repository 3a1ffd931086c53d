using System;
using System.IO;
using System.Reflection;
using System.Windows;
using BelvaTra.Logging;

namespace DaldeVio
{
    /// <summary>
    /// DaldeVio.exe. The start module Zenterix.MainFrame builds the main window of this assembly,
    /// so it cannot be referenced back; it is reached by name beside the exe, like the plug-ins.
    /// </summary>
    public partial class App : Application
    {
        private void OnStartup(object sender, StartupEventArgs e)
        {
            try
            {
                // Started first, so the start's own failures are recorded too.
                LoggingImpl.Impl.UseLog4NetLogging("ZenterixPCLive", "DaldeVio");
                LogHelper.LogInfo("==========================App Start==========================");
                Zenterix.DeployModel.NetServiceJoin.Start();
                var mainFrame = Assembly.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Zenterix.MainFrame.dll"));
                var modInterface = mainFrame.GetType("Zenterix.MainFrame.ModInterface", true);
                modInterface.GetMethod("RepairShort").Invoke(null, null);
                modInterface.GetMethod("CreateMainWindow").Invoke(null, null);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.ToString());
                Shutdown(1);
            }
        }
    }
}
