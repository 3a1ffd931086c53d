/*
 * Acts as the main window's view-model and routes typed JCE messages to page plugins. Messages
 * from the main bus, or from the Goto methods, go through OnCallBusRecv, which loads each page
 * plugin on first use and switches ModeTag; UpdateSetting and SetPageName then record the game,
 * the page title and a short list of recently watched live rooms. SetMainWindow must be called
 * with the window before it can be sized; it also starts a background app-config request whose
 * response drives experiments, auto log upload and the saved Mars switch. Window and audience
 * settings are stored as JSON files under the app config path, and a one-second timer briefly
 * refreshes the window background when asked.
 */
using BelvaTra.UI;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Text.Json;
using System.IO;
using BelvaTra.Net;
using BelvaTra;

using Wup;
using Wup.Jce;
using BelvaTra.Log;
using BelvaTra.Tools;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Timers;
using System.Windows;
using TorbeRen.MainFrame.Model;

using Newtonsoft.Json;
using System.Threading.Tasks;
using TorbeRen.MainFrame.ViewModel;
using BelvaTra.Management;
using System.Threading;
using System.Net;
using BelvaTra.Scheduler;
using TorbeRen.MainFrame.Module.Environment;
using BelvaTra.Report;
using System.Windows.Controls;
using BelvaTra.Plugin.Interface;
using BelvaTra.MsgBox;
using MainWindow = DaldeVio.MainWindow;
using ModInterface = Zenterix.MainFrame.ModInterface;

namespace TorbeRen.MainFrame
{
    /// <summary>
    /// Has a private constructor, so Instance is the only object; all fields below are shared by
    /// the bus handler, network callbacks, timer ticks and UI commands.
    /// </summary>
    public class MainVM : ViewModelBase
    {
        /// <summary>
        /// Newtonsoft shape of the server's auto-upload value. Because the members carry
        /// JsonProperty they are read even though they are not public; missing keys keep the
        /// defaults of 1 day and an empty user list.
        /// </summary>
        internal class AutoUploadLog
        {
            [JsonProperty("days")]
            internal int days { get; set; } = 1;
            [JsonProperty("users")]
            public List<LogUploadUsers> users { get; set; } = new List<LogUploadUsers>();
        }

        /// <summary>
        /// One server-listed target that CheckAutoUploadLog matches against this machine id or the
        /// logged-in user id.
        /// </summary>
        internal class LogUploadUsers
        {
            [JsonProperty("uid")]
            internal string uid { get; set; } = "";
            [JsonProperty("mid")]
            internal string mid { get; set; } = "";
        }
        /// <summary>
        /// Page the main frame shows; OnCallBusRecv and TitleLiveCmd set it, and the view
        /// presumably binds to ModeTag.
        /// </summary>
        public enum PageModeTag
        {
            Mode_None,
            Mode_Home,
            Mode_Live,
            Mode_Match,
            Mode_Class,
            Mode_Search,
            Mode_Subscribe,
            Mode_Watch,
            Mode_History
        }

        /// <summary>
        /// Set once by SetMainWindow; LoadMainFrameSetting and AdjustMainWndSize read it to apply
        /// the 1020x610 size.
        /// </summary>
        private bool bIsLowResolutionScreen = false;

        /// <summary>
        /// Page plugins stay null until their first navigation message, are created under
        /// m_lockPugin and are then reused for every later message of that kind.
        /// </summary>
        IModulePlugin m_livePlugin = null;
        IModulePlugin m_classPlugin = null;
        IModulePlugin m_matchPlugin = null;
        IModulePlugin m_watchPlugin = null;

        IModulePlugin m_searchPlugin = null;

        IModulePlugin m_subscribePlugin = null;

        IModulePlugin m_historyPlugin = null;

        /// <summary>
        /// Last non-watch navigation message recorded by SetPageName; GotoTitlePage replays it and
        /// closing the final live tab passes it to GotoTitleExitLive.
        /// </summary>
        JceStruct m_lastTitleJce = null;
        /// <summary>
        /// Tab currently shown; TitleLiveCmd compares the clicked tab with it to choose between
        /// replaying a watch message and only switching the mode.
        /// </summary>
        HisLiveItem m_curLiveItem = null;

        public MainWindow mainWnd { get; set; }
        /// <summary>
        /// The initializer runs the private constructor, so bus registration happens on first
        /// access to the class.
        /// </summary>
        public static MainVM Instance { get; set; } = new MainVM();

        /// <summary>
        /// Bus whose received messages feed OnCallBusRecv; OnReqAppConfigFinish also posts server
        /// config through it.
        /// </summary>
        MainMsgBus m_mainBus = new MainMsgBus();

        /// <summary>
        /// Remaining timer ticks for the background refresh; UpdateMainBackground sets it to 2 and
        /// each Elapsed decrements it.
        /// </summary>
        int m_iBackTime = 0;
        System.Timers.Timer m_updateBackTimer = null;

        /// <summary>
        /// Ids already handled by CheckAutoUploadLog in this process, so the upload check runs at
        /// most once per machine id or user id; each value repeats its key.
        /// </summary>
        Dictionary<string, string> m_dictAutoUploadedUID = new Dictionary<string, string>();
        Dictionary<string, string> m_dictAutoUploadedMID = new Dictionary<string, string>();

        //是否微视音视频信道
        bool bWSMarsSwitch = false;
        /// <summary>
        /// Wires the bus to the dispatcher; an exception is swallowed, leaving the singleton usable
        /// but deaf to bus messages.
        /// </summary>
        private MainVM()
        {
            try
            {
                // The handler is assigned before RegiserMsg so a message delivered as soon as
                // registration completes already has somewhere to go.
                m_mainBus.InvokeBusRecv = OnCallBusRecv;

                m_mainBus.RegiserMsg();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Order matters: the resolution flag must be set before LoadMainFrameSetting and
        /// AdjustMainWndSize read it, and the settings must be loaded before the window is sized
        /// from them. Any failure is swallowed, possibly leaving later steps undone.
        /// </summary>
        public void SetMainWindow(MainWindow win)
        {
            try
            {
                // SystemParameters reports device-independent units, so a 1920x1080 display at
                // 125% scaling reads as 1536x864 and is treated as low resolution.
                double fPixelWidth = SystemParameters.PrimaryScreenWidth;
                double fPixelHeight = SystemParameters.PrimaryScreenHeight;

                if ((fPixelWidth == 1600 && fPixelHeight == 900)
                    || (fPixelWidth == 1366 && fPixelHeight == 768)
                    || (fPixelWidth == 1536 && fPixelHeight == 864)
                    || (fPixelWidth == 1440 && fPixelHeight == 900)
                    || (fPixelWidth == 1024 && fPixelHeight == 768)
                    || (fPixelWidth == 1280 && fPixelHeight == 720)
                    || (fPixelWidth == 1366 && fPixelHeight == 768)
                    )
                {
                    bIsLowResolutionScreen = true;
                }
                // For a low-resolution screen the defaults become 1020x610 first, and a saved
                // config file, if present, then overwrites them.
                LoadMainFrameSetting();
                mainWnd = win;
                // Needs mainWnd, so it runs only after the assignment above.
                AdjustMainWndSize();


                // Runs on the TaskService.Current scheduler: it subscribes the log-upload notice
                // signal, waits two seconds, then sends the config request. Exceptions there stay
                // inside the task.
                Task.Factory.StartNew(() =>
                {
                    try
                    {
                        NetService.Instance.RegisterSignal(10220051, HandleUploadLogNotice);
                        System.Threading.Thread.Sleep(2000);
                        ReqAppConfig();
                    }
                    catch
                    {
                    }
                }, CancellationToken.None, TaskCreationOptions.None, TaskService.Current);

                // Starts the timer at once; with m_iBackTime at 0 the first tick refreshes the
                // background once and stops the timer.
                InitBackTimer();
                MainFrame.Module.Environment.EnvVM.Instance.CheckAndSetColorDepth();

                LogUtils.Log(nameof(MainWindow), $"bIsTestEnv={FXService.Instance.bDevEnv}");
            }
            catch
            {
            }
        }

        /// <summary>
        /// Replays the last recorded page message. If none has been recorded yet, OnCallBusRecv
        /// throws on the null and its catch ignores it, so nothing happens.
        /// </summary>
        public void GotoTitlePage()
        {
            try
            {
                OnCallBusRecv(m_lastTitleJce, m_mainBus);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Has no catch of its own; OnCallBusRecv catches everything, including a null jce.
        /// </summary>
        public void GotoTitleLive(JceStruct jce)
        {
            OnCallBusRecv(jce, m_mainBus);
        }

        /// <summary>
        /// Gives the watch plugin the message directly, then dispatches it as usual. If the watch
        /// plugin was never loaded, only the normal dispatch runs; a null message is ignored.
        /// </summary>
        public void GotoTitleExitLive(JceStruct jce)
        {
            try
            {
                if(jce == null)
                {
                    return;
                }
                // Same single-entry shape OnCallBusRecv builds: the key is the full runtime type
                // name and the value is the message.
                var dict = new Dictionary<string, object>();
                dict.Add(jce.GetType().ToString(), jce);
                m_watchPlugin?.SetBusData(dict);
                OnCallBusRecv(jce, m_mainBus);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Central dispatcher: it compares the message's full type name with each known type in
        /// turn and takes the first match. Navigation types lazily load their plugin, pass it the
        /// data and set ModeTag; other types update the settings view-model, show the window or
        /// rename a tab. UpdateSetting and SetPageName run for every message, matched or not, and
        /// any exception aborts the rest silently.
        /// </summary>
        private void OnCallBusRecv(JceStruct jce, BelvaTra.MsgBus.IMsgBus bus)
        {
            try
            {
                // For an EnterLives message the dictionary holds one entry, keyed
                // "VelreNex.SolvoVo.EnterLives", with the message itself as the value.
                var dict = new Dictionary<string, object>();
                dict.Add(jce.GetType().ToString(), jce);
                if (jce.GetType().ToString() == typeof(VelreNex.SolvoVo.EnterLives).ToString())
                {
                    // The lock makes the null check and the load one step, so two messages
                    // arriving together cannot load two live plugins.
                    lock (m_lockPugin)
                    {
                        if (m_livePlugin == null)
                        {
                            m_livePlugin = PluginLoader.LoadEnterLives();
                            PluginLoader.CreatePage(m_livePlugin, PageModeTag.Mode_Live);
                        }
                        m_livePlugin?.SetBusData(dict);
                    }
                    // ModeTag is set outside the lock and after the plugin has its data.
                    ModeTag = PageModeTag.Mode_Live;
                }
                else if (jce.GetType().ToString() == typeof(VelreNex.SolvoVo.EnterClass).ToString())
                {
                    lock (m_lockPugin)
                    {
                        if (m_classPlugin == null)
                        {
                            m_classPlugin = PluginLoader.LoadEnterClass();
                            PluginLoader.CreatePage(m_classPlugin, PageModeTag.Mode_Class);
                        }
                        m_classPlugin?.SetBusData(dict);
                    }
                    ModeTag = PageModeTag.Mode_Class;
                }
                else if (jce.GetType().ToString() == typeof(VelreNex.SolvoVo.EnterMatch).ToString())
                {
                    lock (m_lockPugin)
                    {
                        if (m_matchPlugin == null)
                        {
                            m_matchPlugin = PluginLoader.LoadEnterMatch();
                            PluginLoader.CreatePage(m_matchPlugin, PageModeTag.Mode_Match);
                        }
                        m_matchPlugin?.SetBusData(dict);
                    }
                    ModeTag = PageModeTag.Mode_Match;
                }
                else if (jce.GetType().ToString() == typeof(VelreNex.SolvoVo.EnterWatch).ToString())
                {
                    lock (m_lockPugin)
                    {
                        // Unlike the other modes, the watch plugin is loaded without a CreatePage
                        // call here.
                        if (m_watchPlugin == null)
                        {
                            m_watchPlugin = PluginLoader.LoadEnterWatch();
                        }
                        m_watchPlugin?.SetBusData(dict);
                    }

                    ModeTag = PageModeTag.Mode_Watch;
                }
                else if (jce.GetType().ToString() == typeof(VelreNex.SolvoVo.EnterSearch).ToString())
                {
                    lock (m_lockPugin)
                    {
                        if (m_searchPlugin == null)
                        {
                            m_searchPlugin = PluginLoader.LoadEnterSearch();
                            // The search page is the only one created with an extra option map,
                            // holding a "SearchView" key with a null value.
                            PluginLoader.CreatePage(m_searchPlugin, PageModeTag.Mode_Search, new Dictionary<string, object> { { "SearchView", null } });
                        }
                        m_searchPlugin?.SetBusData(dict);
                    }
                    ModeTag = PageModeTag.Mode_Search;
                }
                else if (jce.GetType().ToString() == typeof(VelreNex.WelriVo.RedTipUpdateNotice).ToString())
                {
                    // JceToResp casts or converts to the concrete message type; only its
                    // bHasUpdate flag is used.
                    var rsp = Wup.WupHelper.JceToResp<VelreNex.WelriVo.RedTipUpdateNotice>(jce);
                    SettingViewModel.Instance.bShowRedPoint = rsp.bHasUpdate;
                }
                else if (jce.GetType().ToString() == typeof(VelreNex.WelriVo.ShowFeedBack).ToString())
                {
                    var rsp = Wup.WupHelper.JceToResp<VelreNex.WelriVo.ShowFeedBack>(jce);
                    SettingViewModel.Instance.ShowFeedBackWnd(rsp.lPid, rsp.iGameId, rsp.iSourceType);
                }
                else if (jce.GetType().ToString() == typeof(VelreNex.SolvoVo.UpdateMainBackgroup).ToString())
                {
                    // Only restarts the background refresh countdown; the message carries nothing
                    // that is read.
                    UpdateMainBackground();
                }
                else if (jce.GetType().ToString() == typeof(VelreNex.WelriVo.VideoPlayerInfo).ToString())
                {
                    // A null conversion result leaves the player index and version in the settings
                    // view-model unchanged.
                    var playerInfo = Wup.WupHelper.JceToResp<VelreNex.WelriVo.VideoPlayerInfo>(jce);
                    if (playerInfo != null)
                    {
                        TorbeRen.MainFrame.ViewModel.SettingViewModel.Instance.iPlayerIndex = playerInfo.iPlayerIndex;
                        TorbeRen.MainFrame.ViewModel.SettingViewModel.Instance.sPlayerVersion = playerInfo.sPlayerVersion;
                    }
                }
                else if ((jce.GetType().ToString() == typeof(VelreNex.SolvoVo.ShowMainWindow).ToString()))
                {
                    // Showing the window is queued to the UI thread; before SetMainWindow runs,
                    // mainWnd is null and the call is skipped.
                    BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
                    {
                        mainWnd?.DoShowWindow();
                    });
                }
                else if (jce.GetType().ToString() == typeof(VelreNex.SolvoVo.EnterSubscribe).ToString())
                {
                    lock (m_lockPugin)
                    {
                        if (m_subscribePlugin == null)
                        {
                            m_subscribePlugin = PluginLoader.LoadEnterSubscribe();
                            PluginLoader.CreatePage(m_subscribePlugin, PageModeTag.Mode_Subscribe);
                        }
                        m_subscribePlugin?.SetBusData(dict);
                    }
                    ModeTag = PageModeTag.Mode_Subscribe;
                }
                else if (jce.GetType().ToString() == typeof(VelreNex.SolvoVo.EnterHistoryPage).ToString())
                {
                    lock (m_lockPugin)
                    {
                        if (m_historyPlugin == null)
                        {
                            m_historyPlugin = PluginLoader.LoadEnterHistoryPage();
                            PluginLoader.CreatePage(m_historyPlugin, PageModeTag.Mode_History);
                        }
                        m_historyPlugin?.SetBusData(dict);
                    }
                    ModeTag = PageModeTag.Mode_History;
                }
                else if (jce.GetType().ToString() == typeof(VelreNex.SolvoVo.EnterHomePage).ToString())
                {
                    // The home page message shows only an informational box with no cancel button;
                    // ModeTag and the plugins are left as they are.
                    MsgBoxService.ShowAsync(new MsgBoxOption()
                    {
                        MsgText = "极速版不支持首页...",
                        CancelVisible=false
                    });
                }
                else if (jce.GetType().ToString() == typeof(VelreNex.WelriVo.BeginLiving).ToString())
                {
                    var rspBt = Wup.WupHelper.JceToResp<VelreNex.WelriVo.BeginLiving>(jce);

                    if (rspBt != null)
                    {
                        // Renames the matching title tab; tabs with other ids are kept unchanged.
                        updateTittle(rspBt);
                    }
                }

                // Runs after the type-specific branch, so the settings and title also follow the
                // message even when no plugin branch matched.
                UpdateSetting(jce);
                SetPageName(jce);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Records the current game id and name in the shared MainFrameSetting, which
        /// SaveMainFrameSetting later persists. Lives and home messages supply their own id; match
        /// and class messages use the fixed ids -101 and -100 with their own names. Other types
        /// change nothing.
        /// </summary>
        private void UpdateSetting(JceStruct jce)
        {
            try
            {
                if (jce.GetType().ToString() == typeof(VelreNex.SolvoVo.EnterLives).ToString())
                {
                    var rspLives = Wup.WupHelper.JceToResp<VelreNex.SolvoVo.EnterLives>(jce);
                    MainFrame.Model.MainFrameSetting.Instance.iGameID = rspLives.iGameId;
                    MainFrame.Model.MainFrameSetting.Instance.sGameName = rspLives.sGameName;
                }
                else if (jce.GetType().ToString() == typeof(VelreNex.SolvoVo.EnterMatch).ToString())
                {
                    MainFrame.Model.MainFrameSetting.Instance.iGameID = -101;
                    var rspMatch = Wup.WupHelper.JceToResp<VelreNex.SolvoVo.EnterMatch>(jce);
                    MainFrame.Model.MainFrameSetting.Instance.sGameName = rspMatch.GameName;
                }
                else if (jce.GetType().ToString() == typeof(VelreNex.SolvoVo.EnterClass).ToString())
                {
                    MainFrame.Model.MainFrameSetting.Instance.iGameID = -100;
                    var rspClass = Wup.WupHelper.JceToResp<VelreNex.SolvoVo.EnterClass>(jce);
                    MainFrame.Model.MainFrameSetting.Instance.sGameName = rspClass.sClassName;
                }
                else if (jce.GetType().ToString() == typeof(VelreNex.SolvoVo.EnterHomePage).ToString())
                {
                    var rspHomePage = Wup.WupHelper.JceToResp<VelreNex.SolvoVo.EnterHomePage>(jce);
                    MainFrame.Model.MainFrameSetting.Instance.iGameID = rspHomePage.GameID;
                    MainFrame.Model.MainFrameSetting.Instance.sGameName = rspHomePage.GameName;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
        }

        /// <summary>
        /// Starts at Mode_Live before any navigation message arrives.
        /// </summary>
        private PageModeTag _modeTag = PageModeTag.Mode_Live;
        public PageModeTag ModeTag
        {
            get { return _modeTag; }
            set{ Set(nameof(ModeTag), ref _modeTag, value);}
        }

        /// <summary>
        /// Most title tabs kept; SetPageName drops the oldest when a new watch room would exceed
        /// it.
        /// </summary>
        int m_maxLiveRoom = 3;
        /// <summary>
        /// Guards every lazy plugin load in OnCallBusRecv.
        /// </summary>
        Object m_lockPugin = new object();

        /// <summary>
        /// Clamps the saved size to the work area minus 10 pixels, then raises it to the window's
        /// minimum. For example, a 1366x728 work area with a saved 1280x800 gives width min(1280,
        /// 1356) = 1280 and height min(800, 718) = 718, which is above the 610 minimum, so 1280x718
        /// is used.
        /// </summary>
        private void AdjustMainWndSize()
        {
            try
            {
                if (bIsLowResolutionScreen)
                {
                    // These minimums match the low-resolution defaults set in
                    // LoadMainFrameSetting.
                    mainWnd.MinWidth = 1020;
                    mainWnd.MinHeight = 610;
                }
                int iSpace = 10; //预留一个比较小的值，防止出现遮挡显示
                double dWorkAreaWidth = SystemParameters.WorkArea.Width - iSpace;
                double dWorkAreaHeight = SystemParameters.WorkArea.Height - iSpace;

                // Max is applied after Min, so the minimum size wins when the work area is smaller
                // than it.
                int width = Math.Min(MainFrameSetting.Instance.iWindowShowWidth, (int)dWorkAreaWidth);
                width = Math.Max(width, (int)mainWnd.MinWidth);

                int height = Math.Min(MainFrameSetting.Instance.iWindowShowHeight, (int)dWorkAreaHeight);
                height = Math.Max(height, (int)mainWnd.MinHeight);

                mainWnd.Height = height;
                mainWnd.Width = width;
            }
            catch
            {
            }
        }

        #region Main
        /// <summary>
        /// The file path is built by plain concatenation, so AppConfigPath has to end with a
        /// separator. An empty file keeps the current values; a read or parse error is swallowed
        /// with the same result.
        /// </summary>
        public void LoadMainFrameSetting()
        {
            try
            {
                if (bIsLowResolutionScreen)
                {
                    MainFrameSetting.Instance.iWindowShowHeight = 610;
                    MainFrameSetting.Instance.iWindowShowWidth = 1020;
                }
                string strPath = FXService.Instance.AppConfigPath + "main_frame_cfg.json";
                if (File.Exists(strPath))
                {
                    string content = "";
                    using (StreamReader reader = new StreamReader(strPath))
                    {
                        content = reader.ReadToEnd();
                    }
                    if (string.IsNullOrEmpty(content))
                        return;

                    // Uses System.Text.Json here, while the auto-upload JSON is read with
                    // Newtonsoft; Copy moves the loaded values into the shared instance.
                    var fxSetting = System.Text.Json.JsonSerializer.Deserialize<MainFrameSetting>(content);
                    MainFrameSetting.Instance.Copy(fxSetting);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Only the fields listed in the new instance are written, so other MainFrameSetting values
        /// return to their defaults on the next load. Any I/O error is swallowed.
        /// </summary>
        public void SaveMainFrameSetting()
        {
            try
            {
                var setting = new MainFrameSetting
                {
                    iWindowShowWidth = MainFrameSetting.Instance.iWindowShowWidth,
                    iWindowShowHeight = MainFrameSetting.Instance.iWindowShowHeight,

                    iActivity = MainFrameSetting.Instance.iActivity,
                    
                    iGameID = MainFrameSetting.Instance.iGameID,
                    sGameName = MainFrameSetting.Instance.sGameName,

                    iStartModel = MainFrameSetting.Instance.iStartModel,
                };

                var filepath = FXService.Instance.AppConfigPath;
                // CreateDirectory does nothing if the folder already exists and creates missing
                // parents otherwise.
                var dir = System.IO.Directory.CreateDirectory(filepath);

                string strPath = filepath + "main_frame_cfg.json";

                var content = System.Text.Json.JsonSerializer.Serialize(setting);
                // This StreamWriter constructor replaces any existing file instead of appending to
                // it.
                using (StreamWriter sw = new StreamWriter(strPath))
                {
                    sw.Write(content);
                }
            }
            catch (Exception)
            {

            }

        }

        #endregion

        /// <summary>
        /// Builds a getConfig request carrying the user id, the machine id and the newest usable
        /// player version; the response arrives asynchronously in OnReqAppConfigFinish.
        /// </summary>
        private void ReqAppConfig()
        {
            try
            {
                ZENTERIX.GetConfigReq req = new ZENTERIX.GetConfigReq();
                req.tId = FXService.Instance.UserId();
                Dictionary<string, string> dictVariable = new Dictionary<string, string>();
                dictVariable.Add("AppConfig", "1");
                dictVariable.Add("AllowStartUpAutoUploadLog", "1");
                // Reads the player version from disk first so it can be sent and logged with the
                // request.
                string strPlayerVersion = GetLatestPlayerVersion();
                dictVariable.Add("client_mid", Utils.GetMachineId());
                dictVariable.Add("player_version", strPlayerVersion);
                req.mpVariable = dictVariable;
                TafReq reqAppConfig = new TafReq();
                reqAppConfig.reqPack = WupHelper.MakeupPacket(req, "mobileui", "getConfig");
                reqAppConfig.OnCallRsp = OnReqAppConfigFinish;
                NetService.Instance.Req(reqAppConfig);

                // Logged after sending, so the line appears even if the request later fails.
                string strLog = string.Format("req app config, player:{0}, guid:{1}", strPlayerVersion, req.tId.sGuid);
                LogUtils.Log(nameof(MainWindow), strLog);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Ignores a missing response, a transport failure or a non-zero return code. Otherwise it
        /// applies experiments and then checks the config keys in a fixed order: app config,
        /// auto-upload users, Mars switch.
        /// </summary>
        private void OnReqAppConfigFinish(TafRsp obj)
        {
            try
            {

                if (obj == null || obj.iSuccess != 0 || obj.retCode != 0)
                {
                    LogUtils.Log(nameof(MainWindow), $"req app config error!");
                    return;
                }

                var rsp = WupHelper.PacketToResp<ZENTERIX.GetConfigRsp>(obj.rspPack);

                HandleExperiment(rsp.mpExperiment);

                if (rsp.mpConfig != null)
                {
                    if (rsp.mpConfig.ContainsKey("AppConfigJson"))
                    {
                        VelreNex.WelriVo.AppServerCfg persentInfo = new VelreNex.WelriVo.AppServerCfg();
                        persentInfo.sConfig = rsp.mpConfig["AppConfigJson"];
                        // An empty value returns from the whole method, so the auto-upload and
                        // Mars keys in the same response are not processed.
                        if (string.IsNullOrEmpty(persentInfo.sConfig))
                            return;
                        // The raw config string is forwarded on the bus for other listeners to
                        // parse.
                        m_mainBus.PostMsg(persentInfo);
                    }
                    if (rsp.mpConfig.ContainsKey("StartUpAutoUploadLogUsers"))
                    {
                        CheckAutoUploadLog(rsp.mpConfig["StartUpAutoUploadLogUsers"]);
                    }

                    if (rsp.mpConfig.ContainsKey("PCAudienceMarsSwitch"))
                    {
                        // Only the exact string "1" enables Mars; a missing value, "0" or any
                        // other value disables it.
                        bool bUseMars = (rsp.mpConfig["PCAudienceMarsSwitch"] == "1") ? true : false;

                        // The Mars setting is saved only when the server value differs from the
                        // one held in memory. The stored setting is loaded first, so
                        // bWSMarsSwitch holds the saved value here.
                        LoadAudienceServerSetting();
                        bool bChange = (bWSMarsSwitch != bUseMars);
                        if (bChange)
                        {
                            bWSMarsSwitch = bUseMars;
                            // For example, with false saved and "1" received, bChange is true, the
                            // field becomes true and the file is rewritten; a repeated "1"
                            // afterwards writes nothing.
                            var settingInfo = new ModInterface.ServerSettingInfo();
                            settingInfo.WSUseMars = bWSMarsSwitch;
                            SaveAudienceServerSetting(settingInfo);
                        }
                        string strLog = string.Format("recv server cfg, use mars:{0}, is change:{1}", bWSMarsSwitch, bChange);
                        LogUtils.Log(nameof(MainWindow), strLog);
                    }
                }

            }
            catch
            {
            }
        }
        /// <summary>
        /// A null map is only logged; otherwise the map is registered for reporting and logged in
        /// compact form.
        /// </summary>
        private void HandleExperiment(Dictionary<string, string> dictExperiment)
        {
            try
            {
                if (dictExperiment == null)
                {
                    LogUtils.Log(nameof(MainWindow), $"experiment is null!");
                    return;
                }
                WelriTo.AddExperimentInfo(dictExperiment);

                string strExpInfo = GetExperimentInfoString(dictExperiment);
                string strLog = string.Format("experiment :{0}", strExpInfo);
                LogUtils.Log(nameof(MainWindow), strLog);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Joins the pairs as key.value separated by commas, so {a:1, b:2} becomes "a.1,b.2"; a
        /// null or empty map gives an empty string.
        /// </summary>
        private string GetExperimentInfoString(Dictionary<string, string> expInfo)
        {
            try
            {
                if (expInfo == null || expInfo.Count == 0)
                {
                    return "";
                }

                string str = "";
                foreach (KeyValuePair<string, string> kv in expInfo)
                {
                    string strVar = string.Format("{0}.{1},", kv.Key, kv.Value);
                    str += strVar;
                }
                str = str.TrimEnd(',');
                return str;

            }
            catch
            { }
            return "";
        }

        /// <summary>
        /// Starts from the file version of the player exe in a Player folder beside the parent of
        /// the entry assembly's directory. If PlayerUpdate\Setting.json names a newer
        /// sLatestVersion whose folder holds both a cfg file and the exe, that exe's version is
        /// returned instead. Any failure returns what was found up to that point, possibly an empty
        /// string.
        /// </summary>
        private string GetLatestPlayerVersion()
        {
            string strPlayerVersion = "";
            try
            {
                //先获取内置播放器版本
                string path = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location);

                // Cuts off the last path segment, so C:\App\Bin becomes C:\App and the player is
                // looked for in C:\App\Player.
                string strParent = path.Remove(path.LastIndexOf('\\'));
                string strInternalPlayerFolder = System.IO.Path.Combine(strParent, "Player");
                string strPlayerExe = System.IO.Path.Combine(strInternalPlayerFolder, "huyaplayerModule.exe");

                if (System.IO.File.Exists(strPlayerExe))
                {
                    var info = System.Diagnostics.FileVersionInfo.GetVersionInfo(strPlayerExe);
                    if (info != null)
                    {
                        strPlayerVersion = string.Format("{0}.{1}.{2}.{3}", info.FileMajorPart, info.FileMinorPart
                            , info.FileBuildPart, info.FilePrivatePart);
                    }
                }

                string strAppConfigPath = BelvaTra.FXService.Instance.AppConfigPath;
                if (!System.IO.Directory.Exists(strAppConfigPath))
                {
                    // The config folder is created here as a side effect, even though only a file
                    // inside it is read.
                    System.IO.Directory.CreateDirectory(strAppConfigPath);
                }
                string strUpdateSetting = System.IO.Path.Combine(strAppConfigPath, "PlayerUpdate\\Setting.json");
                if (!System.IO.File.Exists(strUpdateSetting))
                {
                    return strPlayerVersion;
                }
                string content = "";
                using (StreamReader reader = new StreamReader(strUpdateSetting))
                {
                    content = reader.ReadToEnd();
                }

                // GetProperty throws if sLatestVersion is missing, and the catch then returns the
                // built-in version.
                var document = JsonDocument.Parse(content);
                var root = document.RootElement;
                root = root.GetProperty("sLatestVersion");
                string strVersion = root.ToString();

                // A negative result from CompareVersion means the built-in version is taken as
                // older, so the updated copy is examined; otherwise the built-in version stands.
                if (VersionComparision.CompareVersion(strPlayerVersion, strVersion) < 0)
                {
                    string strVerPath = GetPlayerFolderByVersion(strVersion);

                    // The cfg file must exist beside the updated exe before that exe's version is
                    // trusted.
                    string cfgFile = System.IO.Path.Combine(strVerPath, "cfg");
                    if (System.IO.File.Exists(cfgFile))
                    {
                        string strPlayerUpdateExe = System.IO.Path.Combine(strVerPath, "huyaplayerModule.exe");
                        if (System.IO.File.Exists(strPlayerUpdateExe))
                        {
                            var info2 = System.Diagnostics.FileVersionInfo.GetVersionInfo(strPlayerUpdateExe);
                            if (info2 != null)
                            {
                                strPlayerVersion = string.Format("{0}.{1}.{2}.{3}", info2.FileMajorPart, info2.FileMinorPart
                                    , info2.FileBuildPart, info2.FilePrivatePart);
                            }
                        }
                    }

                }
            }
            catch
            {
            }
            return strPlayerVersion;
        }

        /// <summary>
        /// Maps a version to a fixed folder under the roaming AppData folder, with the version as
        /// the last segment, such as ...\3.2.1.0. An empty string is returned only if building the
        /// path throws.
        /// </summary>
        public static string GetPlayerFolderByVersion(string sVersion)
        {
            try
            {
                var sPlayerFolder = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData),
                    string.Format("ZenterixPlayer\\{0}", sVersion));
                return sPlayerFolder;
            }
            catch
            {
            }
            return "";
        }

        /// <summary>
        /// Handles the pushed log-request signal: it decodes the bytes into a notify message and
        /// reads fbId, deviceType and logBeginTime from its sMsg text with GetArribute. Only
        /// deviceType "9" triggers an upload, and the notice is logged only after the upload has
        /// been queued.
        /// </summary>
        public void HandleUploadLogNotice(List<byte> data)
        {
            try
            {
                JceInputStream stream = new JceInputStream(data.ToArray());
                ZENTERIX.RalvaZaNotify rsp = new ZENTERIX.RalvaZaNotify();
                rsp.ReadFrom(stream);

                if (string.IsNullOrEmpty(rsp.sMsg))
                    return;

                var strFbId = GetArribute(rsp.sMsg, "fbId");
                var EDeviceType = GetArribute(rsp.sMsg, "deviceType");
                var lLogBeginTime = GetArribute(rsp.sMsg, "logBeginTime"); ;

                // != 9
                if (EDeviceType == null || EDeviceType != "9")
                    return;

                int iRecent = 0;
                // ParseCmd returns everything after "days=", so "days=3" gives 3, while
                // "days=3&x=1" fails to parse and falls back to 1.
                if (!int.TryParse(ParseCmd(GetArribute(rsp.sMsg, "clientCmd"), "days"), out iRecent))
                {
                    iRecent = 1;
                }

                // The fbId from the notice is not reused; UploadLog requests a new feedback id.
                UploadLog(iRecent, "后台捞日志", $"uid:{FXService.Instance.lUid} mid:{Utils.GetMachineId()}");

                var strLog = string.Format("receive upload log notice fbid:{0}, deviceType{1}, beginTime:{2}", strFbId, EDeviceType, lLogBeginTime);
                LogUtils.Log(nameof(MainWindow), strLog);

            }
            catch (Exception ex)
            {
                LogUtils.Error(nameof(MainWindow), ex.Message);
            }
        }


        /// <summary>
        /// Queues the work to the thread pool so the caller never blocks on HTTP. When no feedback
        /// id comes back, no log file is uploaded.
        /// </summary>
        private void UploadLog(int iRecent, string fbType, string fbDetails)
        {
            try
            {
                //for safe
                ThreadPool.QueueUserWorkItem(new WaitCallback(o =>
                {
                    try
                    {
                        var fbId = GetUploadFeedBackId(fbType, fbDetails);
                        if (string.IsNullOrEmpty(fbId))
                        {
                            return;
                        }
                        LogUtils.UploadLogFile(fbId, iRecent);
                    }
                    catch
                    {
                    }
                }));
            }
            catch
            {
            }
        }

        /// <summary>
        /// Sends a POST with an empty body; every parameter travels in the query string. The fbId
        /// is then pulled from the reply text with GetArribute. Any exception yields an empty
        /// string, after closing the response stream if it was opened.
        /// </summary>
        private static string GetUploadFeedBackId(string fbType, string fbDetails)
        {
            Stream condata = null;
            try
            {
                var param = string.Format("fbType={0}&fbDetails={1}&uid={2}&appVersion={3}&deviceType=9"
                    , fbType, fbDetails, FXService.Instance.lUid, FXService.Instance.ExeVersion);
                var strUrl = string.Format("http://feedback-log.example/addFeedBack?{0}", param);
                string strData = "";
                HttpWebRequest myReq = (HttpWebRequest)WebRequest.Create(strUrl);
                myReq.Method = "POST";
                myReq.ContentType = "application/x-www-form-urlencoded";
                myReq.ContentLength = Encoding.UTF8.GetByteCount(strData);

                // The body written is an empty string, so the declared length of 0 and the chosen
                // encoding do not affect what is sent.
                StreamWriter sw = new StreamWriter(myReq.GetRequestStream(), Encoding.GetEncoding("gb2312"));
                sw.Write(strData);
                sw.Close();

                HttpWebResponse result = (HttpWebResponse)myReq.GetResponse();
                condata = result.GetResponseStream();
                StreamReader objReader = new StreamReader(condata, Encoding.GetEncoding("utf-8"));
                string reString = objReader.ReadToEnd();
                objReader.Close();
                condata.Close();
                condata = null;

                LogUtils.Log(nameof(MainWindow), reString);
                var strFbId = GetArribute(reString, "fbId");
                return strFbId;

            }
            catch
            {
                // Closes the response stream only on the failure path; on success it is closed and
                // set to null above.
                if (condata != null)
                {
                    try
                    {
                        condata.Close();
                    }
                    catch
                    {

                    }
                }
            }
            return "";
        }
        /// <summary>
        /// Light text extraction rather than a JSON parse: it finds the first "key": match, removes
        /// every quote after it, and ends the value at the first comma, or at the first brace when
        /// a brace sits just before that comma. For {"fbId":"123","x":1} the remainder becomes
        /// 123,x:1} and the result is "123". A missing key or missing end gives an empty string.
        /// </summary>
        public static string GetArribute(string json,string key)
        {
            try
            {
                key = string.Format("\"{0}\":", key);
                int index = json.IndexOf(key);
                if (index < 0)
                    return "";

                json = json.Substring(index + key.Length);
                json = json.Replace("\"", "");

                index = json.IndexOf(",");
                // For {"a":{"fbId":5},"b":1} the remainder is 5},b:1}; the character before the
                // comma is '}', so the cut moves to the brace at index 1 and the result is "5". A
                // comma at index 0 makes json[index - 1] throw, which the catch turns into an
                // empty string.
                if (index < 0 || json[index - 1] == '}')
                    index = json.IndexOf("}");
                if (index < 0)
                    return "";

                return json.Substring(0, index);
            }
            catch
            {
            }
            return "";
        }
        /// <summary>
        /// Returns the text after the first key= up to the end of the string, with no separator
        /// handling; a missing key gives an empty string, and a null cmd throws inside the try and
        /// also gives an empty string.
        /// </summary>
        private static string ParseCmd(string cmd, string key)
        {
            try
            {
                string value = "";
                key += "=";
                int iIndex = cmd.IndexOf(key);
                if (iIndex < 0)
                    return value;

                value = cmd.Substring(iIndex + key.Length);

                return value;
            }
            catch
            {
            }
            return "";
        }

        // 检查是否需要自动上传log
        private void CheckAutoUploadLog(string json)
        {
            // Runs off the calling thread. It skips when both ids are empty or zero, or when
            // either id was already handled, then records the ids and uploads logs if any listed
            // user matches this machine or the logged-in user.
            Task.Run(() =>
            {
                try
                {
                    string strMID = Utils.GetMachineId();
                    // Formats the numeric user id as text so it can be compared with the uid
                    // strings from the server list.
                    var strUID = new string($"{FXService.Instance.lUid}");

                    // 两个都是0, 则不判定
                    if (strMID.Length == 0 && FXService.Instance.lUid == 0)
                    {
                        return;
                    }

                    // 不区分和身份绑定,改为只能上传一次
                    if (m_dictAutoUploadedMID.ContainsKey(strMID) || m_dictAutoUploadedUID.ContainsKey(strUID))
                    {
                        return;
                    }

                    // The ids are recorded before parsing, so a malformed list still counts as
                    // handled and a later response is not checked again.
                    if (strMID.Length != 0)
                    {
                        m_dictAutoUploadedMID.Add(strMID, strMID);
                    }

                    if (FXService.Instance.lUid != 0)
                    {
                        m_dictAutoUploadedUID.Add(strUID, strUID);
                    }

                    // A null or invalid json string makes this throw, and the exception's message
                    // is logged.
                    var log = JsonConvert.DeserializeObject<AutoUploadLog>(json);

                    foreach (var user in log.users)
                    {
                        // 机器相同或者用户相同
                        if ((!string.IsNullOrEmpty(strMID) && strMID == user.mid) || (FXService.Instance.bLogined && strUID == user.uid))
                        {
                            // Days below 1 are raised to 1, so 0 becomes 1 and 3 stays 3; the
                            // break allows at most one upload per check.
                            UploadLog((1 > log.days ? 1 : log.days), "自动上报日志", $"uid:{FXService.Instance.lUid} mid:{Utils.GetMachineId()}");
                            break;
                        }
                    }

                    // Logged whether or not a user matched.
                    LogUtils.Log(nameof(MainWindow), "Startup auto upload log.");
                }
                catch (Exception ex)
                {
                    LogUtils.Error(nameof(MainWindow), ex.Message);
                }
            });
        }

        /// <summary>
        /// Creates a 1000 ms System.Timers.Timer whose Elapsed handler runs on a pool thread, so
        /// the window work is pushed to the UI thread.
        /// </summary>
        private void InitBackTimer()
        {
            try
            {
                m_updateBackTimer = new System.Timers.Timer(1000);
                m_updateBackTimer.Elapsed += (s, e) =>
                {
                    try
                    {
                        // After UpdateMainBackground sets 2, the first tick leaves 1 and
                        // refreshes; the second reaches 0, stops the timer and refreshes once
                        // more.
                        if (--m_iBackTime <= 0)
                        {
                            m_iBackTime = 0;
                            m_updateBackTimer.Stop();
                        }
                        BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
                        {
                            try
                            {
                                // Assigning Transparent and then the saved brush changes the
                                // property twice, making WPF redraw the main window's background
                                // while leaving the same brush in place.
                                Brush testBrush = (Brush)System.Windows.Application.Current.MainWindow.Background;
                                System.Windows.Application.Current.MainWindow.Background = Brushes.Transparent;
                                System.Windows.Application.Current.MainWindow.Background = testBrush;
                            }
                            catch
                            {
                            }
                        });
                    }
                    catch
                    {
                    }
                };
                m_updateBackTimer.Start();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Resets the countdown to two ticks and restarts the timer only if it has stopped; a
        /// running timer simply picks up the new count.
        /// </summary>
        private void UpdateMainBackground()
        {
            try
            {
                m_iBackTime = 2;
                if (m_updateBackTimer != null && !m_updateBackTimer.Enabled)
                {
                    m_updateBackTimer.Start();
                }
            }
            catch
            {
            }
        }

        #region Audience Server Setting

        /// <summary>
        /// 加载微视服务器设置
        /// </summary>
        private void LoadAudienceServerSetting()
        {
            // A missing file leaves bWSMarsSwitch unchanged, and a null result from
            // deserialization is treated as default settings.
            try
            {
                string path = System.IO.Path.Combine(BelvaTra.FXService.Instance.AppConfigPath, "AudienceServerSetting.json");
                if (File.Exists(path))
                {
                    string content = "";
                    using (StreamReader reader = new StreamReader(path))
                    {
                        content = reader.ReadToEnd();
                    }
                    var setting = System.Text.Json.JsonSerializer.Deserialize<ModInterface.ServerSettingInfo>(content);
                    if (setting == null)
                    {
                        setting = new ModInterface.ServerSettingInfo();
                    }
                    bWSMarsSwitch = setting.WSUseMars;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 保存微视服务器设置
        /// </summary>
        private void SaveAudienceServerSetting(ModInterface.ServerSettingInfo setting)
        {
            // File.CreateText replaces any existing file, so only the WSUseMars value from the
            // given object is kept.
            try
            {
                string content = System.Text.Json.JsonSerializer.Serialize(setting);
                if (string.IsNullOrEmpty(content))
                    return;

                if (!System.IO.Directory.Exists(BelvaTra.FXService.Instance.AppConfigPath))
                {
                    System.IO.Directory.CreateDirectory(BelvaTra.FXService.Instance.AppConfigPath);
                }
                using (StreamWriter writer = System.IO.File.CreateText(Path.Combine(BelvaTra.FXService.Instance.AppConfigPath, "AudienceServerSetting.json")))
                {
                    writer.Write(content);
                    writer.Flush();
                }
            }
            catch
            {

            }
        }
        #endregion

        #region Title

        /// <summary>
        /// Owner id of the highlighted live tab; 0 means a non-live page is showing.
        /// </summary>
        long _lCurPid = 0;
        public long lCurPid
        {
            get { return _lCurPid; }
            set { Set(nameof(lCurPid), ref _lCurPid, value); }
        }

        /// <summary>
        /// One title tab for a watched room. It holds the watch message to replay, TitleLiveCmd as
        /// its click command, OnCallTitleClose as its close action, and bIsLiving for the
        /// highlighted tab.
        /// </summary>
        public class HisLiveItem
        {
            public long lPid { get; set; }
            public string sName { get; set; }
            public JceStruct jce { get; set; }
            public DelegateCommand cmd { get; set; }      
            public Action<object> ActClose { get; set; }
            public bool bIsLiving { get; set; }
        }

        /// <summary>
        /// Changed only on the UI thread, either by replacing the whole collection or by adding or
        /// removing one item.
        /// </summary>
        private ObservableCollection<HisLiveItem> _vTitleLives = new ObservableCollection<HisLiveItem>();

        public ObservableCollection<HisLiveItem> vTitleLives
        {
            get { return _vTitleLives; }
            set { Set(nameof(vTitleLives), ref _vTitleLives, value); }
        }

        /// <summary>
        /// Renames the tab whose id matches the message. With no nickname in the message, it first
        /// fetches the user profile asynchronously and uses its nickname. Both paths copy the tabs
        /// into a new collection and assign it on the UI thread, so bindings see a fresh
        /// collection.
        /// </summary>
        public void updateTittle(VelreNex.WelriVo.BeginLiving rsp)
        {
            if (rsp == null)
            {
                return;
            }

            if (string.IsNullOrEmpty(rsp.sPNick))
            {
                ZENTERIX.GetUserProfileReq req = new ZENTERIX.GetUserProfileReq();
                req.tId = BelvaTra.FXService.Instance.UserId();
                req.lUid = rsp.lPid;
                TafReq tarifReq = new TafReq();
                tarifReq.reqPack = Wup.WupHelper.MakeupPacket(req, "huyauserui", "getUserProfile");
                tarifReq.OnCallRsp = obj =>
                {
                    var getProfileRsp = WupHelper.PacketToResp<ZENTERIX.GetUserProfileRsp>(obj.rspPack);
                    ObservableCollection<HisLiveItem> temp = new ObservableCollection<HisLiveItem>();

                    foreach (var item in vTitleLives)
                    {
                        // Matches the tab by the user id in the profile response rather than by
                        // the requested id.
                        if (item.lPid == getProfileRsp.tUserProfile.tUserBase.lUid)
                            item.sName = getProfileRsp.tUserProfile.tUserBase.sNickName;
                        temp.Add(item);
                    }

                    BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
                    {
                        lock (this)
                        {
                            vTitleLives = temp;
                        }
                    });
                };

                NetService.Instance.Req(tarifReq);
            }
            else
            {
                ObservableCollection<HisLiveItem> temp = new ObservableCollection<HisLiveItem>();

                foreach (var item in vTitleLives)
                {
                    if (item.lPid == rsp.lPid)
                        item.sName = rsp.sPNick;
                    temp.Add(item);

                }

                BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
                {
                    lock (this)
                    {
                        vTitleLives = temp;
                    }
                });
            }

        }

        /// <summary>
        /// Clicking another tab replays its stored watch message and makes it current. Clicking the
        /// current tab only switches the mode back to watch, without reloading.
        /// </summary>
        BelvaTra.UI.DelegateCommand _titleLiveCmd;
        public BelvaTra.UI.DelegateCommand TitleLiveCmd
        {
            get
            {
                return _titleLiveCmd ?? (_titleLiveCmd = new BelvaTra.UI.DelegateCommand(o =>
                {
                    try
                    {
                        var hisItem = o as HisLiveItem;
                        if(m_curLiveItem != hisItem)
                        {
                            GotoTitleLive(hisItem.jce);
                            m_curLiveItem = hisItem;
                            lCurPid = hisItem.lPid;
                        }
                        else
                        {
                            ModeTag = PageModeTag.Mode_Watch;
                            lCurPid = hisItem.lPid;
                        }
                    }
                    catch
                    {

                    }
                }));
            }
        }

        /// <summary>
        /// Returns to the last recorded non-live page and clears the highlighted tab id.
        /// </summary>
        BelvaTra.UI.DelegateCommand _titlePageCmd;
        public BelvaTra.UI.DelegateCommand TitlePageCmd
        {
            get
            {
                return _titlePageCmd ?? (_titlePageCmd = new BelvaTra.UI.DelegateCommand(o =>
                {
                    try
                    {
                        GotoTitlePage();
                        lCurPid = 0;
                    }
                    catch
                    {

                    }
                }));
            }
        }

        /// <summary>
        /// When the current tab is closed, the last remaining tab leads back to the previous page;
        /// otherwise the left neighbour takes over, or the right one when it was the first tab. For
        /// [A, B, C], closing a current B selects A and closing a current A selects B. The item is
        /// then removed on the UI thread.
        /// </summary>
        public void OnCallTitleClose(object obj)
        {
            try
            {
                HisLiveItem hisItem = obj as HisLiveItem;
                if (hisItem == null)
                {
                    return;
                }

                if (m_curLiveItem.lPid == hisItem.lPid)
                {
                    if (vTitleLives.Count == 1)
                    {
                        m_curLiveItem = null;
                        lCurPid = 0;
                        GotoTitleExitLive(m_lastTitleJce);
                    }
                    else
                    {
                        HisLiveItem nextHisItem = null;
                        var index = vTitleLives.IndexOf(hisItem);
                        if (index > 0)
                        {
                            nextHisItem = vTitleLives[index - 1];
                        }
                        else if (index + 1 < vTitleLives.Count)
                        {
                            nextHisItem = vTitleLives[index + 1];
                        }

                        m_curLiveItem = nextHisItem;
                        lCurPid = nextHisItem.lPid;
                        GotoTitleLive(nextHisItem.jce);
                    }
                }
                BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        vTitleLives.Remove(hisItem);
                    }
                    catch
                    {

                    }

                });


            }
            catch
            {
            }
        }

        #endregion

        #region Title Name

        /// <summary>
        /// Title text shown for non-live pages; SetPageName sets it from each navigation message.
        /// </summary>
        private string _titlePageName = "";
        public string TitlePageName
        {
            get { return _titlePageName; }
            set { Set(nameof(TitlePageName), ref _titlePageName, value); }
        }

        /// <summary>
        /// For watch messages it finds or creates the room's tab, makes it current and marks only
        /// that tab as live. For other navigation messages it sets the title text, records the
        /// message for GotoTitlePage and clears the highlighted tab id. Other types are ignored.
        /// </summary>
        public void SetPageName(JceStruct jce)
        {
            try
            {
                System.Diagnostics.Trace.WriteLine("SetPageName ..... ");

                if (jce.GetType().ToString() == typeof(VelreNex.SolvoVo.EnterWatch).ToString())
                {
                    var rsp = Wup.WupHelper.JceToResp<VelreNex.SolvoVo.EnterWatch>(jce);

                    HisLiveItem hisLiveItem = null;
                    foreach (var item in vTitleLives)
                    {
                        if (rsp.lPid == item.lPid)
                        {
                            hisLiveItem = item;
                            break;
                        }
                    }

                    // A new room gets a tab with a fallback name when the message has no nickname;
                    // updateTittle may rename it later.
                    if (hisLiveItem == null)
                    {
                        hisLiveItem = new HisLiveItem();
                        hisLiveItem.lPid = rsp.lPid;
                        hisLiveItem.jce = jce;
                        hisLiveItem.cmd = TitleLiveCmd;
                        hisLiveItem.ActClose = OnCallTitleClose;
                        hisLiveItem.bIsLiving = true;
                        if (string.IsNullOrEmpty(rsp.sNick))
                        {
                            hisLiveItem.sName = "直播间";
                        }
                        else
                        {
                            hisLiveItem.sName = rsp.sNick;
                        }

                        m_curLiveItem = hisLiveItem;
                        lCurPid = hisLiveItem.lPid;

                        BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
                        {
                            try
                            {
                                lock (this)
                                {
                                    ObservableCollection<HisLiveItem> temp = new ObservableCollection<HisLiveItem>();

                                    // With the limit of 3, tabs [A, B, C] plus a new D become [B,
                                    // C, D]; the oldest tab is dropped by building a new
                                    // collection.
                                    if (vTitleLives.Count >= m_maxLiveRoom)
                                    {
                                        for (int i = 1; i < m_maxLiveRoom; ++i)
                                        {
                                            temp.Add(vTitleLives[i]);
                                        }
                                        temp.Add(hisLiveItem);
                                        vTitleLives = temp;
                                    }
                                    else
                                    {
                                        vTitleLives.Add(hisLiveItem);
                                    }
                                }
                            }
                            catch (Exception)
                            {
                            }



                        });
                    }
                    else
                    {
                        // For an existing tab the stored message is replaced, so clicking it later
                        // replays the newest watch message.
                        m_curLiveItem = hisLiveItem;
                        lCurPid = hisLiveItem.lPid;
                        hisLiveItem.jce = jce;
                    }
                    // This loop runs right away, while a newly created tab is only added on the UI
                    // thread, so the new tab keeps the true value set when it was created.
                    foreach (var item in vTitleLives)
                    {
                        if (item.lPid != hisLiveItem.lPid)
                        {
                            item.bIsLiving = false;
                        }
                        else
                        {
                            item.bIsLiving = true;
                        }
                    }
                }
                else
                {
                    // Each non-live page sets the title and m_lastTitleJce together, so
                    // GotoTitlePage always returns to the page whose name is shown.
                    if (jce.GetType().ToString() == typeof(VelreNex.SolvoVo.EnterLives).ToString())
                    {
                        var rsp = Wup.WupHelper.JceToResp<VelreNex.SolvoVo.EnterLives>(jce);
                        TitlePageName = rsp.sGameName;
                        m_lastTitleJce = jce;

                        lCurPid = 0;
                    }
                    else if (jce.GetType().ToString() == typeof(VelreNex.SolvoVo.EnterClass).ToString())
                    {
                        TitlePageName = "全部分类";
                        m_lastTitleJce = jce;
                        lCurPid = 0;
                    }
                    else if (jce.GetType().ToString() == typeof(VelreNex.SolvoVo.EnterMatch).ToString())
                    {
                        TitlePageName = "赛事直播";
                        m_lastTitleJce = jce;
                        lCurPid = 0;
                    }
                    else if (jce.GetType().ToString() == typeof(VelreNex.SolvoVo.EnterSearch).ToString())
                    {
                        TitlePageName = "搜索";
                        m_lastTitleJce = jce;
                        lCurPid = 0;
                    }
                    else if (jce.GetType().ToString() == typeof(VelreNex.SolvoVo.EnterSubscribe).ToString())
                    {
                        TitlePageName = "订阅";
                        m_lastTitleJce = jce;
                        lCurPid = 0;
                    }
                    else if (jce.GetType().ToString() == typeof(VelreNex.SolvoVo.EnterHistoryPage).ToString())
                    {
                        TitlePageName = "历史";
                        m_lastTitleJce = jce;
                        lCurPid = 0;
                    }
                }

            }
            catch (Exception)
            {
            }
        }

        #endregion

        /// <summary>
        /// Posts a RefreshPage message with code 0 through MainMsgBus.Instance rather than the
        /// m_mainBus field, then reports the click event.
        /// </summary>
        BelvaTra.UI.DelegateCommand _refreshCmd;

        public BelvaTra.UI.DelegateCommand RefreshCmd
        {
            get
            {
                return _refreshCmd ?? (_refreshCmd = new BelvaTra.UI.DelegateCommand(o =>
                {
                    try
                    {

                        VelreNex.SolvoVo.RefreshPage refresh = new VelreNex.SolvoVo.RefreshPage();
                        refresh.iCode = 0;
                        MainMsgBus.Instance.PostMsg(refresh);

                        WelriTo.ReportEvent("Click/Audience/Refesh", "");
                    }
                    catch
                    {

                    }
                }));
            }
        }

    }
}
