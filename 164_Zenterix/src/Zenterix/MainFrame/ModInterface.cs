/*
 * Starts the client. CreateMainWindow2 initializes FXService, reads command-line and server
 * settings, applies the saved skin, queues main window creation on the UI thread, configures and
 * starts NetService and login, and then loads plug-ins and reports a startup heartbeat on a
 * background task. The static fields bUseMars and iNetReqTimeOutSeconds carry values from
 * LoadAudienceServerSetting into the network setup, so that load must run first. UpdateSkinType
 * caches the dark and light resource dictionaries in static fields and merges the chosen one into
 * the application resources. Most methods catch and discard their own exceptions, so a failure
 * leaves defaults in place instead of stopping startup.
 */
using BelvaTra;
using BelvaTra.Login;
using BelvaTra.MsgBox;
using BelvaTra.Net;
using BelvaTra.Net.Model.Ws4Wrapper;
using BelvaTra.Plugin;
using BelvaTra.Report;
using BelvaTra.UI;
using BelvaTra.UI.Wnd;
using BelvaTra.UI.Converter;
using BelvaTra.Management;
using System;
using System.Linq;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Collections.Generic;
using Newtonsoft.Json;
using Zenterix.MainFrame.ViewModel;
using MainWindow = DaldeVio.MainWindow;
using ZenterixReportHelper = DaldeVio.Helpers.ZenterixReportHelper;
using DaldeVio.TitleBar.Setting.ViewModel;
using System.Threading.Tasks;
using BelvaTra.Component.Player;
using System.Text.Json;
using IOPath = System.IO.Path;

namespace Zenterix.MainFrame
{
    public class ModInterface
    {
        /// <summary>
        /// When iType is -1, the skin comes from the saved settings, and it falls back to 0 if
        /// reading them throws. Any other value is applied and also saved to the app config. 0
        /// selects the dark theme and every other value selects the light one; for example,
        /// UpdateSkinType(1) saves 1 and merges the light dictionary.
        /// </summary>
        internal static void UpdateSkinType(int iType = -1)
        {
            try
            {
                if (iType == -1)
                {
                    try
                    {
                        FXService.Instance.iSkinType = SettingViewModel.Instance.SettingItems.SkinType;
                    }
                    catch
                    {
                        FXService.Instance.iSkinType = 0;
                    }

                }
                else
                {
                    FXService.Instance.iSkinType = iType;
                    SettingViewModel.Instance.SettingItems.SkinType = iType;
                    SettingViewModel.Instance.SaveAppConfig();
                }

                if (FXService.Instance.iSkinType == 0)
                {

                    // Each theme dictionary is loaded from the assembly only once and cached in
                    // its static field before being merged into the Application resources.
                    // SkinHelper.bDarkSkin is set before FXService.UpdateSkin runs.
                    if (DictThemeDark == null)
                    {
                        DictThemeDark = Application.LoadComponent(new Uri("/Zenterix.MainFrame;Component/Theme/DarkStyle.xaml", UriKind.RelativeOrAbsolute)) as ResourceDictionary;
                    }

                    SkinHelper.bDarkSkin = true;
                    Application.Current.Resources.MergedDictionaries.Add(DictThemeDark);
                }
                else
                {
                    if (DictThemeLight == null)
                    {
                        DictThemeLight = Application.LoadComponent(new Uri("/Zenterix.MainFrame;Component/Theme/LightStyle.xaml", UriKind.RelativeOrAbsolute)) as ResourceDictionary;
                    }

                    SkinHelper.bDarkSkin = false;
                    Application.Current.Resources.MergedDictionaries.Add(DictThemeLight);
                }

                FXService.Instance.UpdateSkin();
            }
            catch
            {

            }

        }


        /// <summary>
        /// Compares the folder of this assembly with the folder of the running executable, and does
        /// nothing when they match. When they differ and no repairshortcut.config marker exists, it
        /// starts ZenterixShortcutRepair.exe from the assembly folder. It passes zenterix.exe in
        /// the parent of the assembly folder as /srcpath and zenterix.exe in the parent of the
        /// executable folder as /destpath.
        /// </summary>
        public static void RepairShort()
        {

            try
            {
                string sNew = IOPath.GetDirectoryName(Assembly.GetAssembly(typeof(ModInterface)).Location);
                string sOld = IOPath.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName);
                if (sNew == sOld)
                {
                    Trace.WriteLine("zenterix: the path is ok");
                    return;
                }

                // The marker path is built by plain concatenation, so it lands inside the config
                // folder only when AppConfigPath ends with a separator.
                if (!File.Exists(FXService.Instance.AppConfigPath + "repairshortcut.config"))
                {
                    var sTempNew = GetParentPath(sNew);
                    var sTempOld = GetParentPath(IOPath.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName));
                    string sCmdPath = IOPath.Combine(sNew, "ZenterixShortcutRepair.exe");
                    // Example: an assembly in D:\New\bin and an executable in C:\Old\bin give
                    // /srcpath D:\New\zenterix.exe and /destpath C:\Old\zenterix.exe.
                    string sSrcPath = IOPath.Combine(sTempNew, "zenterix.exe");
                    string sDestPath = IOPath.Combine(sTempOld, "zenterix.exe");
                    string sArguments = "/srcpath=\"" + sSrcPath + "\" /name=DaldeVio.lnk " + "/destpath=\"" + sDestPath + "\" " + "/desktop /programs /startmenu /autostart=auto /toolbar /deletespeedup=DaldeVioSpeedup.lnk";
                    var startInfo = new ProcessStartInfo { FileName = sCmdPath, UseShellExecute = true, Arguments = sArguments };
                    // Shell execution starts the tool as a separate process without waiting for
                    // it. If the tool is missing, the call throws and the catch discards the
                    // exception.
                    System.Diagnostics.Process.Start(startInfo);
                    LogHelper.LogError("path is not ok and run repair.");
                }

            }
            catch
            {

            }

        }

        internal static ResourceDictionary DictThemeLight = null;
        internal static ResourceDictionary DictThemeDark = null;

        /// <summary>
        /// Discards any exception that escapes CreateMainWindow2.
        /// </summary>
        public static void CreateMainWindow()
        {
            try
            {
                CreateMainWindow2();
            }
            catch
            {
            }
        }

        /// <summary>
        /// GetParent returns null for a root path, so a root input throws here; callers rely on
        /// their own catch.
        /// </summary>
        static string GetParentPath(string strPath)
        {

           return Directory.GetParent(strPath).FullName;
        }

        /// <summary>
        /// Set from AudienceServerSetting.json. When it is true, or when Utils.GetWin7Sp0 returns
        /// true, the anchor socket is switched to Mars mode before NetService starts.
        /// </summary>
        internal static bool bUseMars = false;

        /// <summary>
        /// The request timeout handed to NetService. The server setting file can replace it, but
        /// only with a value of 3 or more.
        /// </summary>
        internal static int iNetReqTimeOutSeconds = 15;
        public static void CreateMainWindow2()
        {
            try
            {
                // Only the file's presence is used, passed to Init as bMidTest; its contents are
                // not read here.
                bool bMidTest = File.Exists("C:\\ZenterixTestConfig.ini");

                FXService.Instance.Init("ZenterixPCLive", "pc_exe", GetChannel(), "zenterix_pcexe", true, bMidTest, "Client");

                // Must run before the bUseMars check and the timeout call below, because both read
                // the static fields this sets.
                LoadAudienceServerSetting();
                var bStartApp = IsAutoStartApp();
                FXService.Instance.bIsAutoStart = bStartApp;
                // The settings popup offers the other skin of the one saved.
                _ = DaldeVio.ToolUnity.MainConfigSetting.LoadConfig();
                // Runs before the window is built, so the chosen theme dictionary is already
                // merged when MainWindow is constructed.
                UpdateSkinType();
                //create mainwindow
                Helper.InvokeOnUIAsync((() =>
                {
                    // The window is created asynchronously on the UI thread, so the network and
                    // login setup below may run before it exists. FXService.MainWnd is assigned
                    // only after Show.
                    try
                    {
                        var wnd = new MainWindow();
                        Application.Current.MainWindow = wnd;
                        wnd.Show();
                        FXService.Instance.MainWnd = wnd;
                        // The anchor page plug-in shows in the anchor's layer of the page area.
                        (DaldeVio.Anchor.AnchorModeVM.Instance.m_layout?.Content as System.Windows.Controls.Panel)?.Children.Add(new Module.Anchor.AnchorEntry());
                        BelvaTra.MsgBus.MsgService.Register(new MainFrameBusImpl());
                    }
                    catch
                    {

                    }

                }));

                NetService.UsingSignal("zenterix&cn&2052", "http://testws.signal.example:80", "ws://testws.signal.example:80", 3);

                NetService.Instance.SetPlayerSDKUA(GetPlayerSDKUA());

                // The mode is set before Start, and the background task later skips DoWSLaunch
                // when this mode is active.
                if (bUseMars || BelvaTra.Management.Utils.GetWin7Sp0())
                {
                    NetService.Instance.SetAnchorWSMode(EWsMode.WS_MARS_TYPE, false);
                }
                
                NetService.Instance.SetNetReqTimeOutSeconds(iNetReqTimeOutSeconds);

                NetService.Instance.Start();
                FXService.Instance.SetAutoVerifyToken(true);

                var strAppid = "YOUR_APP_ID";
                var strCert = "YOUR_APP_CERT";

                LoginService.SetAutoStart(bStartApp);
                LoginService.UsingLogin(strAppid, strCert);
                ConverterService.Instance.UsingNobleToImage();
                MsgBoxService.UsingMsgBox();

                // Management setup, plug-in loading and reporting run on a thread-pool thread. An
                // exception here is logged and skips the remaining steps, including the startup
                // quality report and the heartbeat.
                Task.Run(() =>
                {
                    try
                    {
                        BelvaTra.Management.Utils.UsingManagement();
                        // DoWSLaunch runs only when the net type is not Mars mode, which matches
                        // the switch made during setup.
                        if (NetService.Instance.getNetType() != EWsMode.WS_MARS_TYPE.ToString())
                        {
                            NetService.Instance.DoWSLaunch();
                        }
                        QiMei.UsingQiMei();
                        WelriTo.UsingWelriTo();
                        Metric.UsingMetric();
                        //simulate MainWindow_Loaded
                        PluginService.Instance.LoadPlugin("Zenterix.ExternalProxy.dll");
                        PluginService.Instance.LoadPlugin("Zenterix.Advertise.dll");
                        PluginService.Instance.LoadPlugin("Zenterix.Update.dll");
                        PluginService.Instance.LoadPlugin("Zenterix.AppletProxy.dll");
                        PluginService.Instance.LoadPlugin("Zenterix.NotifyPopup.dll");
                        // The recharge plug-in joins the bus only when handed bus data.
                        PluginService.Instance.SetBusData("Zenterix.ReCharge.dll", null);
                        SettingViewModel.Instance.RefreshRecvbNotifySetting();
                        ZenterixReportHelper.startupQuality(BrasaVia.StartupResultStatu.kSuccess);
                        ReorptStartBeatHeart();
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine(e.Message);
                        LogHelper.LogError(e.ToString());
                    }
                });
            }
            catch
            {

            }

          
        }

        /// <summary>
        /// Scans every argument, including the executable path at index 0, for "/auto" in any
        /// letter case. For example, "zenterix.exe /AUTO" returns true.
        /// </summary>
        private static bool IsAutoStartApp()
        {

            try
            {
                var startArgs = System.Environment.GetCommandLineArgs();

                for (var i = 0; i < startArgs.Count(); i++)
                {
                    if (startArgs[i].ToLower() == "/auto")
                    {
                        return true;
                    }
                }
            }
            catch
            {

            }

            return false;

        }

        /// <summary>
        /// Reads channelname from the HKLM key, using the WOW6432Node path on 64-bit Windows. If
        /// the key is absent, the default "offical" is kept. If the value is missing, ToString
        /// throws and the catch also leaves the default.
        /// </summary>
        private static string GetChannel()
        {
            var uid = "offical";
            try
            {
                var regPath = Environment.Is64BitOperatingSystem ? "SOFTWARE\\WOW6432Node\\ZenterixPc\\DaldeVio" : "\\SOFTWARE\\ZenterixPc\\DaldeVio";
                using (var key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(regPath, false))
                {
                    if (key != null)
                    {
                        uid = key.GetValue("channelname").ToString();
                    }
                }
            }
            catch
            {

            }

            return uid;

        }

        /// <summary>
        /// Describes the shape of AudienceServerSetting.json for System.Text.Json, which matches
        /// property names case-sensitively by default. Properties missing from the file keep the
        /// defaults shown here.
        /// </summary>
        internal class ServerSettingInfo
        {
            public bool WSUseMars { get; set; }

            public int iAFKUserDetectTime { get; set; } = 86400;

            public int iNetReqTimeOutSeconds { get; set; } = 15;

            public bool bSoftwareRenderDetect { get; set; } = true;

        }

        /// <summary>
        /// When the file is absent, unreadable or malformed, the statics keep their defaults (false
        /// and 15). A literal null document deserializes to null and is replaced by a default
        /// instance, which sets bUseMars to false.
        /// </summary>
        private static void LoadAudienceServerSetting()
        {

            try
            {
                var strCfgPath = IOPath.Combine(FXService.Instance.AppConfigPath, "AudienceServerSetting.json");
                if (File.Exists(strCfgPath))
                {
                    var content = "";
                    using (var sr = new StreamReader(strCfgPath))
                    {
                        content = sr.ReadToEnd();
                    }
                    var serverInfo = System.Text.Json.JsonSerializer.Deserialize<ServerSettingInfo>(content);
                    if (serverInfo == null)
                    {
                        serverInfo = new ServerSettingInfo();
                    }
                    bUseMars = serverInfo.WSUseMars;

                    // Values under 3 are ignored: {"iNetReqTimeOutSeconds":2} keeps 15, while 30
                    // replaces it.
                    if (serverInfo.iNetReqTimeOutSeconds >= 3)
                    {
                        iNetReqTimeOutSeconds = serverInfo.iNetReqTimeOutSeconds;
                    }
                }
            }
            catch
            {

            }
        }

        //20211115 增加上报客户端启动心跳
        private static void ReorptStartBeatHeart()
        {
            // Builds the heartbeat as ordered name/value pairs (version, machine id, hardware
            // details and channel) with status "2", and sends them through Metric.Report. It runs
            // last in the background task, after Metric.UsingMetric.
            try
            {
                var arg = new List<Tuple<string, string>>();
                arg.Add(new Tuple<string, string>("client_version", BelvaTra.FXService.Instance.ExeVersion));
                arg.Add(new Tuple<string, string>("local_mid", BelvaTra.Management.Utils.GetMachineId()));
                arg.Add(new Tuple<string, string>("device_name", BelvaTra.Management.Utils.GetDeviceName()));
                arg.Add(new Tuple<string, string>("os", BelvaTra.Management.Utils.GetOsVersion()));
                arg.Add(new Tuple<string, string>("cpu", BelvaTra.Management.Utils.GetCpuName()));
                arg.Add(new Tuple<string, string>("memory", BelvaTra.Management.Utils.GetPhysicalMemory()));
                arg.Add(new Tuple<string, string>("graphics_card", BelvaTra.Management.Utils.GetGraphicsCard()));
                arg.Add(new Tuple<string, string>("channel", BelvaTra.FXService.Instance.ExeCha));
                arg.Add(new Tuple<string, string>("status", "2"));
                BelvaTra.Report.Metric.Report(arg, null, "huyapc_exe.app.heartbeat", false);
            }
            catch
            {

            }

        }

        private static string GetPlayerSDKUA()
        {

            try
            {
                var playerVersion = GetLatestPlayerVersion();
                if (!string.IsNullOrEmpty(playerVersion))
                {
                    return string.Format("pc_sdkua&{0}&{1}", playerVersion, FXService.Instance.ExeVersion);
                }
            }
            catch
            {
            }

            return "";
        }

        /// <summary>
        /// Reads the file version of the player module in PlayerHelper's latest player directory
        /// and formats its four parts as major.minor.build.private. Returns "" when the file is
        /// missing or reading fails.
        /// </summary>
        private static string GetLatestPlayerVersion()
        {
            string strRet = "";
            try
            {
                string fileName = IOPath.Combine(PlayerHelper.Instance.GetLatestPlayerDir(), "huyaplayerModule.exe");
                if (File.Exists(fileName))
                {
                    System.Diagnostics.FileVersionInfo fileVersion = System.Diagnostics.FileVersionInfo.GetVersionInfo(fileName);
                    if (fileVersion != null)
                    {
                        strRet = string.Format("{0}.{1}.{2}.{3}", fileVersion.FileMajorPart, fileVersion.FileMinorPart, fileVersion.FileBuildPart, fileVersion.FilePrivatePart);
                    }
                }
            }
            catch (Exception)
            {
            }

            return strRet;
        }

        public class MidTestConfig
        {
            /// \brief ClientConfig 中配置的设备号
            public string id { set; get; } = "";
            /// \brief  hudson 发生的时间 格式 201805011200 (年月日时分)
            public string dateflag { set; get; } = "";
        }
    }
}
