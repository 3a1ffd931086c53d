/*
 * Backs the title-bar settings popup and settings window as one lazily created singleton view
 * model. Construction loads app_config.json into SettingItems, hooks SaveAppConfig to application
 * exit, and registers a message-bus listener on a background task that feeds download progress,
 * red-dot, navigation and login notices into the bound properties. Most commands change a field of
 * SettingItems and call SaveAppConfig at once, then report a click event; others open links,
 * windows or the feedback flow. Two 500 ms timers poll the shared progress values to drive the
 * decoder and browser-component download toasts, and bDownloading lets only one of them run at a
 * time. Ad personalization state is read and written through network requests whose replies share
 * one callback.
 */
#pragma warning disable CS8618
using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Media;
using DaldeVio.Helpers;
using DaldeVio.TitleBar.Setting.Windows;
using DaldeVio.ViewModel;
using BelvaTra;
using BelvaTra.Applet;
using BelvaTra.Log;
using BelvaTra.Login;
using BelvaTra.MsgBus;
using BelvaTra.Net;
using BelvaTra.Plugin;
using BelvaTra.Plugin.Interface;
using BelvaTra.Report;
using BelvaTra.Scheduler;
using BelvaTra.Tools;
using BelvaTra.UI;
using VelreNex.Applet;
using VelreNex.WelriVo;
using VelreNex.NORRORIA;
using VelreNex.NORRORIA.SecPack;
using VelreNex.SolvoVo;
using BelvaTra.Management;
using PresenterServer;
using Wup;
using DaldeVio.TitleBar.Setting.Model;
using Helper = BelvaTra.UI.Helper;

namespace DaldeVio.TitleBar.Setting.ViewModel;

/// <summary>
///     默认界面
/// </summary>
public class SettingViewModel : ViewModelBase
{
    #region 单例

    /// <summary>
    /// Lazy&lt;T&gt; built with only a factory uses thread-safe execution-and-publication mode, so
    /// the private constructor runs once even if Instance is first read from several threads at the
    /// same time.
    /// </summary>
    private static readonly Lazy<SettingViewModel> Lazy = new(() => { return new SettingViewModel(); });


    /// <summary>
    ///     默认试图的viewmodel
    /// </summary>
    public static SettingViewModel Instance => Lazy.Value;

    #endregion

    private bool _bShowEngine;
    private bool _bShowRedPoint;

    private bool _bStartUp;
    private bool _bCompatibilityMode;
    /// <summary>
    /// Starts as an empty AppSetting so the getters below always have an object when
    /// app_config.json is missing or empty; LoadAppConfig replaces it only when the file has
    /// content.
    /// </summary>
    private AppSetting _settingItems = new();

    /// <summary>
    /// Read by ChangeSplitterMode to keep the two splitter check boxes in step with
    /// SettingItems.SplitterMode. It is separate from _settingWnd, which SettingCmd creates; while
    /// this field is null only SettingItems changes.
    /// </summary>
    public SettingWindow settingWindow;

    /// <summary>
    /// Shared by the decoder download and the browser-component repair so that only one runs at
    /// once. It is set when a flow starts and cleared by the matching timer handler on completion
    /// or timeout.
    /// </summary>
    private bool bDownloading;

    /// <summary>
    /// Created in the constructor's background task; its registered type names decide which bus
    /// messages reach OnInvokeBusRecv.
    /// </summary>
    private MsgBusTemplate _mainBus;

    /// <summary>
    /// Filled from RedTipUpdateNotice together with bShowRedPoint.
    /// </summary>
    public string SUpdateVersion = "";

    /// <summary>
    /// Read for bAudience by the feedback, customer-service and notification code; each of those
    /// calls sits inside a try block.
    /// </summary>
    public MainVM? MainVm => MainVM.Instance;

    /// <summary>
    /// Invoked first by most commands so the popup closes before a window or browser opens; the
    /// null-conditional call makes it optional.
    /// </summary>
    public Action? HidePopupAction { get; set; }

    public Action<bool>? UpdateRedPointStateChangedAction { get; set; }

    public AppSetting SettingItems
    {
        get => _settingItems;
        // Replacing the whole object goes through Set, but commands write individual fields of
        // SettingItems directly, which does not pass through this setter.
        set => Set(nameof(SettingItems), ref _settingItems, value);
    }

    /// <summary>
    /// 引擎显示开关
    /// </summary>
    public bool bShowEngine
    {
        get => _bShowEngine;
        set => Set(nameof(bShowEngine), ref _bShowEngine, value);
    }

    /// <summary>
    /// 红点显示开关
    /// </summary>
    public bool bShowRedPoint
    {
        get => _bShowRedPoint;
        set => Set(nameof(bShowRedPoint), ref _bShowRedPoint, value);
    }

    /// <summary>
    /// 开机启动
    /// </summary>
    public bool bStartUp
    {
        get => _bStartUp;
        set => Set(nameof(bStartUp), ref _bStartUp, value);
    }
    /// <summary>
    /// Defaults to true until LoadAppConfig copies the stored value in, so a missing config file
    /// means notifications are on.
    /// </summary>
    private bool _bRecvSubLiveNotify = true;
    public bool bRecvSubLiveNotify
    {
        get => _bRecvSubLiveNotify;
        set => Set(nameof(bRecvSubLiveNotify), ref _bRecvSubLiveNotify, value);
    }
    /// <summary>
    /// One UI switch stands for two stored fields: loading ANDs RecvGameNotify with
    /// RecvHotLiveNotify, and RecvRecommendNotifyCmd writes the flag back into both of them.
    /// </summary>
    private bool _bRecvRecommendNotify = true;
    public bool bRecvRecommendNotify
    {
        get => _bRecvRecommendNotify;
        set => Set(nameof(bRecvRecommendNotify), ref _bRecvRecommendNotify, value);
    }
    /// <summary>
    /// Mirrors SettingItems.HomePagePlayVideoOnStartUp; LoadAppConfig copies it in and
    /// AutoPlayVideoCmd writes both.
    /// </summary>
    private bool _bAutoPlay = true;

    /// <summary>
    /// 自动播放开关
    /// </summary>
    public bool bAutoPlay
    {
        get => _bAutoPlay;
        set => Set(nameof(bAutoPlay), ref _bAutoPlay, value);
    }

    /// <summary>
    /// Mirrors SettingItems.AcceptAccOrderWindow and is updated by AccompanyOrderWindowCmd only
    /// after the config is saved.
    /// </summary>
    private bool _bAccompanyOrderWindowCmd = true;

    /// <summary>
    /// 是否打开陪伴下单窗口
    /// </summary>
    public bool bAccompanyOrderWindowCmd
    {
        get => _bAccompanyOrderWindowCmd;
        set => Set(nameof(bAccompanyOrderWindowCmd), ref _bAccompanyOrderWindowCmd, value);
    }

    /// <summary>
    /// 是否启用兼容模式
    /// </summary>
    public bool bCompatibilityMode
    {
        get => _bCompatibilityMode;
        set => Set(nameof(bCompatibilityMode), ref _bCompatibilityMode, value);
    }

    #region 嗨播放器资源下载

    /// <summary>
    /// The field initializer runs when Instance is first read, so FXService.Instance must already
    /// have AppBasePath set by then; hasFfmpeg appends the version folder to this path.
    /// </summary>
    public string sFfmpegPath = FXService.Instance.AppBasePath + "Packages\\ffmpeg\\";

    private bool hasFfmpeg
    {
        get
        {
            // The current decoder version names the subfolder to probe. Example: version "v" gives
            // the path sFfmpegPath + "v\ffmpeg.exe".
            var sVersion = FfmpegDownloadHelper.Instance.sCurrentVersion;
            // An empty version means no decoder is installed, so the file check is skipped.
            if (sVersion.CompareTo("") == 0)
            {
                return false;
            }
            else
            {
                if (System.IO.File.Exists(sFfmpegPath + sVersion + @"\ffmpeg.exe"))
                {
                    return true;
                }
            }

            return false;
        }
    }

    /// <summary>
    /// Last progress value seen by whichever download timer is running. Both timer handlers compare
    /// against it to detect a stall and then overwrite it, which is why only one download may run
    /// at once.
    /// </summary>
    public double dProgressOld { get; set; }

    /// <summary>
    /// Set from bus progress messages whose task id matches FfmpegDownloadHelper's; every other
    /// task id goes to dCefProgress.
    /// </summary>
    public double dFfmpegProgress { get; set; }
    /// <summary>
    /// Counts consecutive 500 ms ticks with no progress change; more than 60 ends the decoder
    /// download as timed out.
    /// </summary>
    private int iFfmpegDownTime { get; set; }

    public string sCefComponentDir { get; set; } = "";

    public double dCefProgress { get; set; }
    private int iCefDownTime { get; set; }

    /// <summary>
    /// Both flags come only from CefSharpState bus messages; RepareAppletCmd refuses to start
    /// without bCefHasFetchConfig, and the CEF timer treats bCefZipSuccess as completion.
    /// </summary>
    public bool bCefZipSuccess { get; set; }
    public bool bCefHasFetchConfig { get; set; }

    public string sCefVersion { get; set; } = "";

    /// <summary>
    /// The timers start disabled and are enabled by the download commands. System.Timers.Timer
    /// raises Elapsed on a thread-pool thread, so both handlers marshal their work to the UI
    /// thread.
    /// </summary>
    private System.Timers.Timer _ffmpegDownloadTimer = new System.Timers.Timer(500f);
    private System.Timers.Timer _cefDownloadTimer = new System.Timers.Timer(500f);

    #endregion

    private bool _showResearch;
    public bool ShowResearch
    {
        get => _showResearch;
        set => this.SetProperty(ref _showResearch, value);
    }

    private string _researchUrl = "";
    /// <summary>
    /// Reads only the ResearchConfigJson entry. If the key is absent nothing changes; an empty
    /// value or a null result logs and keeps the previous ShowResearch and URL. Malformed JSON
    /// throws a JsonException that the catch logs. Default System.Text.Json matching is
    /// case-sensitive, so the JSON names must match ResearchCfg's properties unless that type maps
    /// them.
    /// </summary>
    public void SetAppServerCfg(AppServerCfg cfg)
    {
        try
        {
            var cfgMap = cfg.dictAllCfg;
            if (cfgMap == null)
            {
                LogHelper.LogError("SetAppServerCfg cfgMap is null");
                return;
            }

            if (cfgMap.ContainsKey("ResearchConfigJson"))
            {
                var sJson = cfgMap["ResearchConfigJson"];
                if (string.IsNullOrWhiteSpace(sJson))
                {
                    LogHelper.LogError("SetAppServerCfg sJson is null");
                    return;
                }
                var researchCfg = JsonSerializer.Deserialize<ResearchCfg>(sJson);
                if (researchCfg == null)
                {
                    LogHelper.LogError("SetAppServerCfg researchCfg is null");
                    return;
                }
                ShowResearch = researchCfg.ResearchSwitch;
                _researchUrl = researchCfg.ResearchUrl;
            }
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }

    private void OpenResearchUrl()
    {
        // An empty or whitespace URL opens nothing. This is only reached from ResearchCmd after
        // the login check, so the token is always added here.
        string url = (string)_researchUrl.Clone();
        if (!string.IsNullOrWhiteSpace(url))
        {
            url = LoginService.Instance.GetWebTokenUri(url);
            // UseShellExecute must be true on .NET Core for a URL to open in the default browser;
            // otherwise Process.Start would try to run it as a file.
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo
            {
                FileName = url,
                UseShellExecute = true
            });
        }
    }

    /// <summary>
    /// Day of month of the last status report, with -1 meaning none yet. Example: the last report
    /// was on the 5th and today is the 6th, so the next call reports again.
    /// </summary>
    private int _day = -1;

    private SettingViewModel()
    {
        try
        {
            // Runs synchronously so SettingItems and the bound flags are filled before Instance
            // hands the object out; SaveAppConfig is then attached to exit so fields changed
            // without an immediate save still reach disk.
            LoadAppConfig();
            FXService.Instance.ActAppExit += SaveAppConfig;

            // Runs on the TaskService.Current scheduler, not the default pool. Any exception is
            // logged and leaves the view model without a bus subscription, while the config
            // already loaded stays in place.
            Task.Factory.StartNew(() =>
            {
                try
                {
                    // Sets bStartUp from the shortcut file before bus messages begin to arrive.
                    InitializeAction();
                    FfmpegDownloadHelper.Instance.Init();
                    _mainBus = new MsgBusTemplate();
                    // Types are registered by their full type name, and OnInvokeBusRecv compares
                    // uri against the same typeof(...).ToString() strings, so a type added here
                    // needs a matching branch there.
                    _mainBus.vRegisters.Add(typeof(HYDownloadTaskProgressUpdate).ToString());
                    _mainBus.vRegisters.Add(typeof(HYDownloadTaskFinished).ToString());
                    _mainBus.vRegisters.Add(typeof(SetNaviSettings).ToString());
                    _mainBus.vRegisters.Add(typeof(CefSharpState).ToString());
                    _mainBus.vRegisters.Add(typeof(ShowFeedBack).ToString());
                    _mainBus.vRegisters.Add(typeof(RedTipUpdateNotice).ToString());
                    _mainBus.vRegisters.Add(typeof(LoginStateChangeNotcie).ToString());
                    // The handler is attached before MsgService.Register so no message delivered
                    // after registration can be missed.
                    _mainBus.InvokeBusRecv += OnInvokeBusRecv;
                    MsgService.Register(_mainBus);
                }
                catch (Exception ex)
                {
                    LogHelper.LogError(ex.Message);
                }
            }, CancellationToken.None, TaskCreationOptions.None, TaskService.Current);
        }
        catch (Exception exception)
        {
            LogHelper.LogError(exception.Message);
        }
    }

    /// <summary>
    /// Dispatches on the message type name and decodes the byte payload into that type with
    /// WupHelper.ByteToResp. An unregistered uri matches no branch and is ignored; a decoding
    /// failure is logged.
    /// </summary>
    private void OnInvokeBusRecv(string uri, System.Collections.Generic.List<byte> data, BelvaTra.MsgBus.IMsgBus sender = null!, bool bcross = false, System.Collections.Generic.Dictionary<string, object> objMap = null!)
    {
        try
        {
            if (uri == typeof(HYDownloadTaskProgressUpdate).ToString())
            {
                var progress = WupHelper.ByteToResp<HYDownloadTaskProgressUpdate>(data.ToArray());
                // Progress for the decoder task goes to dFfmpegProgress and any other task id,
                // including an unrelated download, goes to dCefProgress. The timers only read
                // these values.
                if (progress.sTaskId == FfmpegDownloadHelper.Instance.sTaskId)
                {
                    dFfmpegProgress = progress.dProgress;
                }
                else
                {
                    dCefProgress = progress.dProgress;
                }
            }
            else if (uri == typeof(HYDownloadTaskFinished).ToString())
            {
                // Completion is left to the helper; the decoder timer watches the helper's
                // bZipSuccess rather than this message.
                FfmpegDownloadHelper.Instance.HandleHYDownloadTaskFinished(data);
            }
            else if (uri == typeof(SetNaviSettings).ToString())
            {
                var resp = WupHelper.ByteToResp<SetNaviSettings>(data.ToArray());
                SetNaviSettings(resp.iShowSettingItem, resp.bShowSettingItem, resp.sSettingItemName);
            }
            else if (uri == typeof(CefSharpState).ToString())
            {
                var resp = WupHelper.ByteToResp<CefSharpState>(data.ToArray());
                bCefZipSuccess = resp.bZipSuccess;
                bCefHasFetchConfig = resp.bHasFetchConfig;
                sCefComponentDir = resp.sComponentDir;
                sCefVersion = resp.sVersion;
            }
            else if (uri == typeof(ShowFeedBack).ToString())
            {
                var resp = WupHelper.ByteToResp<ShowFeedBack>(data.ToArray());
                // Called with the default bIsVideoShow of true, so the window may be owned by the
                // video top window.
                Instance.ShowFeedBackWnd(resp.lPid, resp.iGameId, resp.iSourceType);
            }
            else if (uri == typeof(RedTipUpdateNotice).ToString())
            {
                var resp = WupHelper.ByteToResp<RedTipUpdateNotice>(data.ToArray());
                bShowRedPoint = resp.bHasUpdate;
                SUpdateVersion = resp.sNewVersion;
            }
            else if (uri == typeof(LoginStateChangeNotcie).ToString())
            {
                // Only a change into the logged-in state reports, and force skips the once-a-day
                // check so each login sends the two status events.
                if (FXService.Instance.bLogined)
                {
                    ReportDayPopupSetting(true);
                }
            }
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }

    /// <summary>
    /// Index 0, 1 and 2 each set one visibility flag and label pair; any other index changes
    /// nothing.
    /// </summary>
    public void SetNaviSettings(int iShowSettingItem, bool bShowSettingItem, string sSettingItemName)
    {
        try
        {
            switch (iShowSettingItem)
            {
                case 0:
                    bShowVideoesSetting = bShowSettingItem;
                    sVideoesSettingName = sSettingItemName;
                    break;
                case 1:
                    bShowWebGameSetting = bShowSettingItem;
                    sWebGameSettingName = sSettingItemName;
                    break;
                case 2:
                    bShowYowaSetting = bShowSettingItem;
                    sYowaSettingName = sSettingItemName;
                    break;
                default:
                    break;
            }
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }

    private void InitializeAction()
    {
        // Same shortcut path as StartupCmd writes, so the switch shows whether that shortcut
        // currently exists in the user's Startup folder.
        var linkPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Startup), "星河直播.lnk");
        bStartUp = File.Exists(linkPath);
    }

    public int GetWinMinModeAct()
    {
        return SettingItems.MinShowMode;
    }

    public int GetWinCloseModeAct()
    {
        return SettingItems.NewCloseShowMode;
    }

    /// <summary>
    /// 获取小程序视频效果
    /// </summary>
    public int GetAppletVideoFilterMode()
    {
        // Returns 0 when SettingItems is null, unlike the other getters, which read it directly.
        return SettingItems?.AppletVideoFilterMode ?? 0;
    }

    public int GetSplitterMode()
    {
        return SettingItems.SplitterMode;
    }

    public bool GetRecvGameNotify()
    {
        return SettingItems.RecvGameNotify;
    }

    public bool GetCompatibilityModeFlag()
    {
        // False both when SettingItems is null and when the flag is unset; the flag is set only by
        // the CompatibilityMode command.
        return SettingItems?.CompatibilityModeFlag == true;
    }

    private void LoadAppConfig()
    {
        try
        {
            // The path joins AppConfigPath and the file name directly. If the file is missing or
            // empty the defaults stay and the status reports and render-mode adjustment below are
            // skipped.
            var sFileName = FXService.Instance.AppConfigPath + "app_config.json";
            if (File.Exists(sFileName))
            {
                var appConfig = "";
                using (var sr = new StreamReader(sFileName))
                {
                    appConfig = sr.ReadToEnd();
                }

                if (string.IsNullOrEmpty(appConfig))
                {
                    return;
                }

                // A JSON literal null yields a null SettingItems, so the next line throws and the
                // catch logs it, leaving the flags at their defaults.
                var sItem = JsonSerializer.Deserialize<AppSetting>(appConfig);
                SettingItems = sItem;
                bAccompanyOrderWindowCmd = SettingItems.AcceptAccOrderWindow;
                bCompatibilityMode = SettingItems.CompatibilityMode;
                bAutoPlay = SettingItems.HomePagePlayVideoOnStartUp;
                bRecvSubLiveNotify = SettingItems.RecvSubLiveNotify;
                // Example: RecvGameNotify true and RecvHotLiveNotify false give false, so the
                // switch shows on only when both stored fields are true.
                bRecvRecommendNotify = SettingItems.RecvGameNotify && SettingItems.RecvHotLiveNotify;
                // Runs after all flags are copied so the plugin, the status report and the render
                // mode all see the loaded values.
                RefreshRecvbNotifySetting();
                ReportDayPopupSetting();
                AdjustCompatibilityMode();
            }
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }

    /// <summary>
    /// Only switches the whole process to software rendering and never back, so turning
    /// compatibility mode off takes effect at the next start. bHasChangeFlag is only logged.
    /// </summary>
    public void AdjustCompatibilityMode()
    {
        try
        {
            var bOpenSoftwareMode = false;
            var bHasChangeFlag = GetCompatibilityModeFlag();

            //兼容模式总开关
            if (bCompatibilityMode)
            {
                bOpenSoftwareMode = true;
            }

            if (bOpenSoftwareMode)
            {
                // RenderOptions.ProcessRenderMode applies to the whole WPF process, not to one
                // window.
                System.Windows.Media.RenderOptions.ProcessRenderMode = System.Windows.Interop.RenderMode.SoftwareOnly;
            }
            FXService.Instance.bUseSoftwareRenderMode = bOpenSoftwareMode;
            LogHelper.LogInfo($"bCompatibilityMode:{bCompatibilityMode}, bOpenSoftwareMode:{bOpenSoftwareMode}, Flag:{bHasChangeFlag}");
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }

    /// <summary>
    /// Writes the whole SettingItems object each time. Directory.CreateDirectory does nothing when
    /// the folder exists, StreamWriter overwrites the file, and the using declaration flushes and
    /// closes it when the method returns. Failures are only logged.
    /// </summary>
    public void SaveAppConfig()
    {
        try
        {
            var sName = FXService.Instance.AppConfigPath;
            Directory.CreateDirectory(sName);
            var sPath = sName + "\\app_config.json";
            var sItem = JsonSerializer.Serialize(SettingItems);
            using StreamWriter sw = new(sPath);
            sw.Write(sItem);
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }


    #region DelegateCommands

    private DelegateCommand? _RecvSubLiveNotifyCmd;

    /// <summary>
    /// Created on first read and cached, so bindings always get the same command. The command reads
    /// bRecvSubLiveNotify, which must already hold the new value when it runs. It updates
    /// SettingItems without saving; the value reaches disk through the exit hook or the next
    /// SaveAppConfig.
    /// </summary>
    public DelegateCommand RecvSubLiveNotifyCmd => _RecvSubLiveNotifyCmd ?? (_RecvSubLiveNotifyCmd = new DelegateCommand(
        o =>
        {
            try
            {
                SettingItems.RecvSubLiveNotify = bRecvSubLiveNotify;
                // Pushes the new state to the notification plugin before the click is reported.
                RefreshRecvbNotifySetting();
                var propertyList = new System.Collections.Generic.List<Tuple<string, string>>()
                {
                    new Tuple<string, string>("category", "消息通知"),
                    new Tuple<string, string>("option", "订阅主播消息"),
                    new Tuple<string, string>("status", bRecvSubLiveNotify?"1":"0")
                };
                WelriTo.ReportEventWithPropParam("click/setting_popup_option", "点击设置弹窗设置选项", propertyList, "通用页面");
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }));

    private DelegateCommand? _RecvRecommendNotifyCmd;

    public DelegateCommand RecvRecommendNotifyCmd => _RecvRecommendNotifyCmd ?? (_RecvRecommendNotifyCmd = new DelegateCommand(
        o =>
        {
            try
            {
                // Both stored fields take the one flag, so the next load's AND returns the same
                // value.
                SettingItems.RecvGameNotify = bRecvRecommendNotify;
                SettingItems.RecvHotLiveNotify = bRecvRecommendNotify;
                RefreshRecvbNotifySetting();
                var propertyList = new System.Collections.Generic.List<Tuple<string, string>>()
                {
                    new Tuple<string, string>("category", "消息通知"),
                    new Tuple<string, string>("option", "内容推荐"),
                    new Tuple<string, string>("status", bRecvRecommendNotify?"1":"0")
                };
                WelriTo.ReportEventWithPropParam("click/setting_popup_option", "点击设置弹窗设置选项", propertyList, "通用页面");
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }));

    /// <summary>
    /// Sends one status event for each notification flag. It runs at most once per calendar day
    /// unless force is set; _day is updated only after both reports are made.
    /// </summary>
    public void ReportDayPopupSetting(bool force = false)
    {
        int nDay = DateTime.Now.Day;
        if (force || _day == -1 || nDay != _day)
        {
            System.Collections.Generic.List<Tuple<string, string>> sdkProps = new();
            sdkProps.Add(new Tuple<string, string>("detection_content", "subscribe_push"));
            sdkProps.Add(new Tuple<string, string>("status", bRecvSubLiveNotify ? "1" : "0"));
            WelriTo.ReportEventWithPropParam("state/system_status_detection", "启动app状态检测事件", sdkProps, "", "");
            sdkProps = new();
            sdkProps.Add(new Tuple<string, string>("detection_content", "recommend_push"));
            sdkProps.Add(new Tuple<string, string>("status", bRecvRecommendNotify ? "1" : "0"));
            WelriTo.ReportEventWithPropParam("state/system_status_detection", "启动app状态检测事件", sdkProps, "", "");
            _day = nDay;
        }
    }

    /// <summary>
    /// Sends the two notification flags and an anchor flag, the inverse of MainVm.bAudience, to the
    /// notification plugin by its file name. A null MainVm throws here and is logged.
    /// </summary>
    public void RefreshRecvbNotifySetting()
    {
        try
        {
            var dictBusData = new System.Collections.Generic.Dictionary<string, object>()
            {
                { "RecvSubLiveNotify", bRecvSubLiveNotify },
                { "RecvRecommendNotify", bRecvRecommendNotify},
                { "IsAnchor", MainVm.bAudience == false }
            };
            PluginService.Instance.SetBusData("Zenterix.NotifyPopup.dll", dictBusData);
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }

    #region jump

    private void LoadUrlLink(string sUrl)
    {
        if (!string.IsNullOrEmpty(sUrl))
        {
            var newUrl = (string)sUrl.Clone();
            // The web token is added only for a logged-in user; otherwise the plain URL opens. The
            // event is reported even when the resulting URL is empty.
            if (FXService.Instance.bLogined)
            {
                newUrl = LoginService.Instance.GetWebTokenUri(newUrl);
            }

            if (newUrl.Length > 0)
            {
                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo
                {
                    FileName = newUrl,
                    UseShellExecute = true
                });
            }
            WelriTo.ReportEvent("usr/click/topcolumn-game-pagegame", "");
        }
    }

    private IModulePlugin? associationPlugin;

    private void EnterAssociation()
    {
        Task.Run(() =>
        {
            try
            {
                // Loaded on a background thread and cached, so only the first call pays the load
                // cost. If loading returns null the UI call below does nothing.
                associationPlugin ??= PluginService.Instance.LoadPlugin("Zenterix.Association.dll");
                Helper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        // Runs on the UI thread because the plugin may create or show UI when
                        // handed bus data.
                        associationPlugin?.SetBusData(null);
                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogError(ex.Message);
                    }
                });
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        });
    }

    #endregion

    #region aboutCmd

    private DelegateCommand? _aboutCmd;

    /// <summary>
    ///     关于
    /// </summary>
    public DelegateCommand AboutCmd => _aboutCmd ?? (_aboutCmd = new DelegateCommand(o =>
    {
        try
        {
            HidePopupAction?.Invoke();
            // ShowDialog blocks until the window closes, so the click is reported only after that.
            var aboutWindow = new AboutWindow { Owner = FXService.Instance.GetTopWnd() };
            aboutWindow.ShowDialog();
            ReportClickEvent("关于");
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }));


    private DelegateCommand? _researchCmd;

    public DelegateCommand ResearchCmd => _researchCmd ?? (_researchCmd = new DelegateCommand(o =>
    {
        try
        {
            // A guest only gets the login prompt; the survey does not open on its own after
            // logging in and needs a second click.
            if (FXService.Instance.bLogined == false)
            {
                LoginService.Instance.Login(FXService.Instance.GetTopWnd());
            }
            else
            {
                OpenResearchUrl();
                ReportClickEvent("有奖调研");
            }
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }));

    #endregion

    #region 清理缓存

    private DelegateCommand? _clearCachCmd;

    /// <summary>
    /// Set on the UI thread when clearing starts and cleared in the UI callback after the work
    /// ends, so a click during clearing shows a please-wait toast instead of starting a second run.
    /// </summary>
    private bool _bIsClearingCache;

    public DelegateCommand ClearCachCmd => _clearCachCmd ?? (_clearCachCmd = new DelegateCommand(o =>
    {
        try
        {
            HidePopupAction?.Invoke();
            if (_bIsClearingCache)
            {
                var toast = new ToastWnd();
                toast.ShowToastWindow("缓存清理中，请稍候再试", "1", true, false);
                ReportClickEvent("清理缓存");
                return;
            }

            _bIsClearingCache = true;
            Task.Run(() =>
            {
                try
                {
                    var sTempPath = FXService.Instance.AppTempPath;
                    var sCachePath = FXService.Instance.AppResCache;
                    // The web cache folder sits under the system temp folder and not under the
                    // application's own paths.
                    var sWebCachePath = Path.Combine(Path.GetTempPath(), @"zenterix_pc\WebCacheLocal\");
                    // Each folder is deleted in its own try so that a locked file in one does not
                    // stop the others; a failure in the temp folder is not logged.
                    try
                    {
                        if (Directory.Exists(sTempPath))
                        {
                            Directory.Delete(sTempPath, true);
                        }
                    }
                    catch (Exception)
                    {
                    }

                    try
                    {
                        if (Directory.Exists(sCachePath))
                        {
                            Directory.Delete(sCachePath, true);
                        }
                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogError("ClearCachCmd:Delete CachePath " + ex.Message);
                    }

                    try
                    {
                        if (Directory.Exists(sWebCachePath))
                        {
                            Directory.Delete(sWebCachePath, true);
                        }
                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogError("ClearCachCmd:Delete webCachePath " + ex.Message);
                    }

                    // The folders are recreated so later code that writes into them finds them
                    // present, even where a delete partly failed.
                    if (!Directory.Exists(sTempPath))
                    {
                        Directory.CreateDirectory(sTempPath);
                    }

                    if (!Directory.Exists(sCachePath))
                    {
                        Directory.CreateDirectory(sCachePath);
                    }

                    if (!Directory.Exists(sWebCachePath))
                    {
                        Directory.CreateDirectory(sWebCachePath);
                    }
                }
                catch (Exception ex)
                {
                    LogHelper.LogError("ClearCachCmd:Task Run" + ex.Message);
                }
                finally
                {
                    Helper.InvokeOnUIAsync(() =>
                    {
                        try
                        {
                            var toast = new ToastWnd();
                            toast.ShowToastWindow("清理缓存成功", "1", true, false);
                            _bIsClearingCache = false;
                        }
                        catch (Exception ex)
                        {
                            LogHelper.LogError("ClearCachCmd" + ex.Message);
                        }
                    });
                    ReportClickEvent("清理缓存");
                }
            });
        }
        catch (Exception ex)
        {
            LogHelper.LogError("ClearCachCmd" + ex.Message);
        }
    }));

    #endregion

    #region 平台规则

    private DelegateCommand? _policyCmd;

    public DelegateCommand PolicyCmd => _policyCmd ?? (_policyCmd = new DelegateCommand(o =>
    {
        try
        {
            // Opens a fixed address in the default browser before closing the popup.
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo
            {
                FileName = "https://rules.example/diy/6811/pc/index.html#diySetTab=7",
                UseShellExecute = true
            });
            HidePopupAction?.Invoke();
            ReportClickEvent("平台规则");
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }));

    #endregion

    #region 帮助

    private DelegateCommand? _helpCmd;

    public DelegateCommand HelpCmd => _helpCmd ?? (_helpCmd = new DelegateCommand(o =>
    {
        try
        {
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo
            {
                FileName = "https://help.example/",
                UseShellExecute = true
            });
            HidePopupAction?.Invoke();
            ReportClickEvent("帮助");
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }));


    #endregion

    #region 反馈

    private DelegateCommand? _feedbackCmd;
    private FeedBackWnd? _feedBackWnd;

    public DelegateCommand FeedbackCmd => _feedbackCmd ?? (_feedbackCmd = new DelegateCommand(o =>
    {
        try
        {
            HidePopupAction?.Invoke();
            // lPid 0 means no initial context is passed, and false keeps the window owned by the
            // top application window.
            ShowFeedBackWnd(0, 0, 0, false);

            ReportClickEvent("反馈");
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }));

    /// <summary>
    /// Marshals to the UI thread. A user who is not an audience member and not logged in gets the
    /// login prompt instead. Only one feedback window exists at a time: a reused window keeps the
    /// parameters it was first created with, and lPid 0 skips _initial.
    /// </summary>
    public void ShowFeedBackWnd(long lPid, int gameId, int sourceType, bool bIsVideoShow = true)
    {
        Helper.InvokeOnUIAsync(() =>
        {
            try
            {
                HidePopupAction?.Invoke();
                //游客
                if (MainVm.bAudience == false && FXService.Instance.bLogined == false)
                {
                    LoginService.Instance.Login(FXService.Instance.GetTopWnd());
                    return;
                }

                if (_feedBackWnd == null)
                {
                    _feedBackWnd = new FeedBackWnd
                    {
                        bIsVideoShow = bIsVideoShow
                    };
                    // Clearing the field on close lets the next call build a fresh window.
                    _feedBackWnd.Closed += (s, e) =>
                    {
                        _feedBackWnd = null;
                    };
                    if (lPid != 0)
                    {
                        _feedBackWnd._initial(lPid, gameId, sourceType);
                    }

                    // Example: bIsVideoShow true with a non-zero video window handle sets a native
                    // owner through WindowInteropHelper, because that owner is a raw window handle
                    // and not a WPF Window.
                    bool bShowSmallScreen = (bIsVideoShow && FXService.Instance.VideoTopWndHanle != IntPtr.Zero);
                    if (bShowSmallScreen)
                    {
                        new System.Windows.Interop.WindowInteropHelper(_feedBackWnd).Owner = FXService.Instance.VideoTopWndHanle;
                    }
                    else
                    {
                        _feedBackWnd.Owner = FXService.Instance.GetTopWnd();
                    }

                    _feedBackWnd.Show();
                }
                // Runs for a new window and for a reused one alike, so a repeat request brings the
                // existing window to the front.
                var helper = new System.Windows.Interop.WindowInteropHelper(_feedBackWnd);
                WinApi.BringWindowToTop(helper.Handle);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        });
    }

    #endregion

    #region 更新日志

    private DelegateCommand? _updateCmd;

    /// <summary>
    ///     更新日志
    /// </summary>
    public DelegateCommand UpdateCmd => _updateCmd ?? (_updateCmd = new DelegateCommand(o =>
    {
        try
        {
            HidePopupAction?.Invoke();
            EnterUpdate enterUpdate = new EnterUpdate { sProName = "pc_exe" };
            // The red dot is cleared before the message is posted, and the message's flag tells
            // its handler that a dot had been showing.
            if (bShowRedPoint)
            {
                bShowRedPoint = false;
                enterUpdate.bHasShowRedpoint = true;
            }
            MsgService.PostMsg(enterUpdate);
            // Because bShowRedPoint is already false here, this click always reports is_reddot as
            // 0.
            ReportClickEvent("更新");
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }));

    #endregion

    #region 退出

    private DelegateCommand? _exitCmd;

    public DelegateCommand ExitCmd => _exitCmd ?? (_exitCmd = new DelegateCommand(o =>
    {
        try
        {
            // The parameter must parse as an integer; a null parameter or non-numeric text throws,
            // the catch logs it, and nothing is saved.
            var nShowMode = int.Parse(o.ToString() ?? string.Empty);
            if (SettingItems != null)
            {
                SettingItems.NewCloseShowMode = nShowMode;
                SaveAppConfig();
            }
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }));

    #endregion

    #region 最小化

    private DelegateCommand? _minCmd;

    public DelegateCommand MinCmd => _minCmd ?? (_minCmd = new DelegateCommand(o =>
    {
        try
        {
            // Same parsing rule as ExitCmd, but the value goes to MinShowMode, which
            // GetWinMinModeAct returns.
            var nShowMode = int.Parse(o.ToString() ?? string.Empty);
            if (SettingItems == null)
            {
                return;
            }

            SettingItems.MinShowMode = nShowMode;
            SaveAppConfig();
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }));

    #endregion

    #region 自动播放开关

    private DelegateCommand? _autoPlayVideoCmd;

    public DelegateCommand AutoPlayVideoCmd => _autoPlayVideoCmd ?? (_autoPlayVideoCmd = new DelegateCommand(obj =>
    {
        try
        {
            if (obj == null)
            {
                return;
            }

            // bool.Parse accepts "True" or "False" in any letter case; other text throws and is
            // logged before anything changes.
            var isAutoPlay = bool.Parse(obj.ToString() ?? string.Empty);
            bAutoPlay = isAutoPlay;
            if (!isAutoPlay)
            {
                // Only turning auto play off is reported.
                WelriTo.ReportEvent("Click/Audience/TopColumn/Setting/CloseAutoPlay", "");
            }

            if (SettingItems != null)
            {
                SettingItems.HomePagePlayVideoOnStartUp = isAutoPlay;
                SaveAppConfig();
            }

        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }));

    #endregion

    #region 陪伴直播下单窗口开关

    private DelegateCommand? _accompanyOrderWindowCmd;

    /// <summary>
    /// 开启陪伴直播下单窗口开关
    /// </summary>
    public DelegateCommand AccompanyOrderWindowCmd => _accompanyOrderWindowCmd ?? (_accompanyOrderWindowCmd = new DelegateCommand(o =>
    {
        try
        {

            if (o == null)
            {
                return;
            }
            // A parameter whose ToString returns null falls back to true.
            var accompanyOrderWindow = bool.Parse(o.ToString() ?? "true");
            if (!accompanyOrderWindow)
            {
                WelriTo.ReportEvent("Click/Audience/TopColumn/Setting/CloseAccOrderWindow", "");
            }

            if (SettingItems != null)
            {
                SettingItems.AcceptAccOrderWindow = accompanyOrderWindow;
                SaveAppConfig();
                // The bound flag follows only after the config is saved, and it is not updated
                // when SettingItems is null.
                bAccompanyOrderWindowCmd = accompanyOrderWindow;
            }
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }));

    #endregion

    #region 兼容模式开关

    private DelegateCommand? _compatibilityMode;

    public DelegateCommand CompatibilityMode => _compatibilityMode ?? (_compatibilityMode = new DelegateCommand(o =>
    {
        try
        {
            if (o == null)
            {
                return;
            }
            var bOpen = bool.Parse(o.ToString() ?? "false");
            if (SettingItems != null)
            {
                SettingItems.CompatibilityMode = bOpen;
                // Marks that the user chose a mode explicitly; GetCompatibilityModeFlag reads it
                // and AdjustCompatibilityMode logs it.
                SettingItems.CompatibilityModeFlag = true;
                // AdjustCompatibilityMode is not called here, so the new mode applies only when
                // LoadAppConfig runs at the next start, as the toast says.
                SaveAppConfig();
            }
            var strAlert = "";
            if (bOpen)
            {
                strAlert = "开启软件渲染, 下次启动生效";
            }
            else
            {
                strAlert = "关闭软件渲染, 下次启动生效";
            }
            Helper.InvokeOnUIAsync(() =>
            {
                try
                {
                    ToastWnd toast = new ToastWnd();
                    toast.ShowToastWindow(strAlert, "", true, false);
                }
                catch (Exception ex)
                {
                    LogHelper.LogError(ex.Message);
                }
            });
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }));
#endregion

    #region 开机启动开关

    private DelegateCommand? _startupCmd;

    /// <summary>
    /// bStartUp is bound two-way and already holds the new value. Enabling it creates a shortcut to
    /// zenterix.exe one folder above the base directory, with "/auto", but only if that exe exists.
    /// Disabling it deletes the shortcut. Either way the work runs off the UI thread.
    /// </summary>
    public DelegateCommand StartupCmd => _startupCmd ?? (_startupCmd = _startupCmd = new DelegateCommand(o =>
    {
        Task.Run(() =>
        {
            try
            {
                // Example: a base directory of C:\a\b\ ends with a separator, so GetParent returns
                // C:\a\b and its Parent gives C:\a, where the target exe is looked for.
                var startupFileDir = AppDomain.CurrentDomain.BaseDirectory;

                var procModule = System.Diagnostics.Process.GetCurrentProcess().MainModule;
                if (procModule != null)
                {
                    // 快捷方式icon文件名
                    var iconName = startupFileDir + "shortcut_icon.ico";
                    var zenterixBase = Directory.GetParent(startupFileDir);
                    // A base directory at a drive root has no grandparent, and then nothing is
                    // created or deleted.
                    if (zenterixBase.Parent != null)
                    {
                        var zenterixRoot = zenterixBase.Parent.FullName;
                        // exe名字
                        var startExeName = Path.Combine(zenterixRoot, "zenterix.exe");
                        LogHelper.LogInfo("Exe Path=>" + startExeName);
                        var sStartlinkPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Startup), "星河直播.lnk");
                        if (bStartUp)
                        {
                            // The shortcut is written only when the target exe exists, so turning
                            // the switch on with the exe missing leaves bStartUp true but creates
                            // no file.
                            if (Directory.Exists(zenterixRoot) && File.Exists(startExeName))
                            {
                                var shortcutInfo = new ShortcutInfo
                                {
                                    WorkingDirectory = startupFileDir,
                                    TargetPath = startExeName,
                                    IconLocation = iconName,
                                    Arguments = "/auto",
                                    Description = "星河直播PC客户端"
                                };
                                ShellLinkHelper.CreateShortCut(sStartlinkPath, shortcutInfo);
                            }
                        }
                        else
                        {
                            // File.Delete raises no error when the shortcut is already gone.
                            File.Delete(sStartlinkPath);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        });
    }));

    #endregion

    #region 在线客服

    private DelegateCommand? _onlineServerCmd;

    public DelegateCommand OnlineServerCmd => _onlineServerCmd ?? (_onlineServerCmd = new DelegateCommand(o =>
    {
        try
        {
            var strUrl = "";
            // Audience and other users get different typeId values, and bDevEnv picks the test or
            // production host, giving four possible addresses.
            if (MainVm.bAudience)
            {
                strUrl = FXService.Instance.bDevEnv ? "https://kefu-test.example/s/dist/tpl/kefupc.html?product=HYPC&typeId=2" : "https://kefu.example/s/dist/tpl/kefupc.html?product=HYPC&typeId=2";
            }
            else
            {
                strUrl = FXService.Instance.bDevEnv ? "https://kefu-test.example/s/dist/tpl/kefupc.html?product=HYPC&typeId=3" : "https://kefu.example/s/dist/tpl/kefupc.html?product=HYPC&typeId=3";
            }
            var newurl = (string)strUrl.Clone();
            if (FXService.Instance.bLogined)
            {
                // The token is added only for a logged-in user; a guest opens the plain page.
                newurl = LoginService.Instance.GetWebTokenUri(strUrl);
            }

            if (newurl.Length > 0)
            {
                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo
                {
                    FileName = newurl,
                    UseShellExecute = true
                });
            }
            ReportClickEvent("客服");
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }));

    #endregion

    #region 小程序特效

    private DelegateCommand? _appletEffectCmd;

    public DelegateCommand AppletEffectCmd => _appletEffectCmd ?? (_appletEffectCmd = new DelegateCommand(o =>
    {
        try
        {
            // The parameter must parse as an integer, or the catch logs and nothing changes.
            var nRestoration = int.Parse(o.ToString() ?? string.Empty);
            if (SettingItems != null)
            {
                SettingItems.AppletVideoFilterMode = nRestoration;
                SaveAppConfig();
                // MainVm is told right away, but the toast says the effect starts with the next
                // live room.
                MainVm.NoticeAppletFilterModeChage();
                Helper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        ToastWnd toast = new ToastWnd();
                        toast.ShowToastWindow("下次进入直播间生效", "", true, false);
                    }
                    catch (Exception) { }
                });
            }
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }));

    #endregion

    #region Splitter设置切换

    /// <summary>
    /// One toast window shared by both download flows; each start replaces it with a fresh one,
    /// which the timer handlers then update.
    /// </summary>
    private ToastWnd downloadWnd1;

    /// <summary>
    /// Only modes 0 and 2 have a check box; any other value leaves both unchecked. Example: 2
    /// checks Splitter3 and unchecks Splitter1.
    /// </summary>
    void ChangeSplitterMode(int iType)
    {
        SettingItems.SplitterMode = iType;
        if (settingWindow != null)
        {
            settingWindow.Splitter1.IsChecked = SettingItems.SplitterMode == 0;
            settingWindow.Splitter3.IsChecked = SettingItems.SplitterMode == 2;
        }
    }

    private DelegateCommand? _SplitterChangeCmd;

    public DelegateCommand SplitterChangeCmd => _SplitterChangeCmd ?? (_SplitterChangeCmd = new DelegateCommand(o =>
    {
        int iType;
        try
        {
            // Parsing runs before the UI call, so a non-numeric parameter is logged here; the
            // casts below also need a string parameter.
            iType = int.Parse(o.ToString() ?? string.Empty);
            if (SettingItems != null)
            {
                Helper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        ToastWnd toast = new ToastWnd();
                        // "0" and "1" both mean normal mode and store 0. Example: stored 2 with
                        // parameter "1" differs, so 0 is stored and the restart toast shows;
                        // stored 0 with parameter "0" changes nothing.
                        if ((string)o == "0"
                            || (string)o == "1")
                        {
                            //切换到正常模式
                            if (SettingItems.SplitterMode != iType)
                            {
                                toast.ShowToastWindow("重启客户端生效！", "", true, false);
                                ChangeSplitterMode(0);
                            }
                        }
                        else if (hasFfmpeg)
                        {
                            if (SettingItems.SplitterMode != iType)
                            {
                                ChangeSplitterMode(iType);
                                toast.ShowToastWindow("重启客户端生效！", "", true, false);
                            }
                        }
                        else
                        {
                            WarningWnd wWnd = new WarningWnd();
                            wWnd.ShowWnd("礼物特效播放异常使用该模式", "注意：该模式会占用较多资源", "点击确认下载解码器");
                            wWnd.Owner = FXService.Instance.MainWnd;
                            // bAccept is read right after ShowWnd returns and decides between the
                            // download path and falling back to mode 0.
                            if (wWnd.bAccept)
                            {
                                if (!FfmpegDownloadHelper.Instance.bHasFetchConfig)
                                {
                                    toast.ShowToastWindow("未拉取到配置，请检查网络！", "0");
                                    ChangeSplitterMode(0);
                                }
                                else if (!hasFfmpeg)
                                {
                                    if (bDownloading)
                                    {
                                        ChangeSplitterMode(0);
                                        toast.ShowToastWindow("只能同时进行一项下载任务，请稍后重试", "0");
                                    }
                                    else if (!_ffmpegDownloadTimer.Enabled)
                                    {
                                        // The requested mode is stored before the download
                                        // finishes, while the check boxes are updated only when
                                        // the timer sees success and calls ChangeSplitterMode(2).
                                        SettingItems.SplitterMode = iType;
                                        FfmpegDownloadHelper.Instance.CheckFfmpegDownload();
                                        downloadWnd1 = new ToastWnd();
                                        // Removing the handler before adding it keeps one
                                        // subscription however many times a download is started.
                                        _ffmpegDownloadTimer.Elapsed -= _ffmpegDownloadTimer_Elapsed;
                                        _ffmpegDownloadTimer.Elapsed += _ffmpegDownloadTimer_Elapsed;
                                        _ffmpegDownloadTimer.AutoReset = true;
                                        _ffmpegDownloadTimer.Enabled = true;
                                        downloadWnd1.success.Visibility = Visibility.Hidden;
                                        downloadWnd1.failed.Visibility = Visibility.Hidden;
                                        if (Instance.settingWnd != null)
                                        {
                                            // The settings window drops Topmost so the download
                                            // toast can appear above it.
                                            Instance.settingWnd.Topmost = false;
                                        } 
                                        bDownloading = true;
                                        dFfmpegProgress = 0;
                                        dProgressOld = 0;
                                    }
                                }
                                else
                                {
                                    ChangeSplitterMode(iType);
                                    toast.ShowToastWindow("重启客户端生效！", "", true, false);
                                }
                            }
                            else
                            {
                                ChangeSplitterMode(0);
                            }
                        }
                        // Saves whatever mode the branches above left in SettingItems, including a
                        // mode stored ahead of a pending download.
                        SaveAppConfig();
                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogError(ex.Message);
                    }
                });
            }
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }));

    private void _ffmpegDownloadTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
    {
        Helper.InvokeOnUIAsync(() =>
        {
            // Ticks already queued to the UI thread when the timer stopped are dropped here.
            if (!_ffmpegDownloadTimer.Enabled)
            {
                return;
            }

            downloadWnd1.Topmost = true;
            //判断超时
            if (dProgressOld == dFfmpegProgress)
            {
                iFfmpegDownTime++;
                if (iFfmpegDownTime > 60)
                {
                    downloadWnd1.ShowToastWindow("连接超时，请重新尝试！", "0", false);
                    _ffmpegDownloadTimer.Stop();
                    _ffmpegDownloadTimer.Enabled = false;
                    bDownloading = false;
                    iFfmpegDownTime = 0;
                    return;
                }
            }
            else
            {
                iFfmpegDownTime = 0;
            }

            // Until the helper reports a finished unzip, the toast shows the percentage with one
            // decimal, for example 42.5.
            if (!FfmpegDownloadHelper.Instance.bZipSuccess)
            {
                downloadWnd1.toastText.Text = string.Format(@"正在下载...{0:F1}%", dFfmpegProgress);
                downloadWnd1.Owner = FXService.Instance.MainWnd;
                downloadWnd1.Show();
            }
            else
            {
                ChangeSplitterMode(2);
                bDownloading = false;
                downloadWnd1.ShowToastWindow("下载完成，重启客户端生效！", "", false);
                _ffmpegDownloadTimer.Stop();
                _ffmpegDownloadTimer.Enabled = false;
                // The helper's success flag is cleared so a later download starts from an
                // unfinished state.
                FfmpegDownloadHelper.Instance.bZipSuccess = false;
                iFfmpegDownTime = 0;
            }
            // Not reached on the timeout return, so a restarted download compares against the last
            // value stored before the stall.
            dProgressOld = dFfmpegProgress;
        });
    }

    #endregion

    #region 开启礼物特效的修复按钮

    private DelegateCommand? _RepareAppletCmd;

    public DelegateCommand RepareAppletCmd => _RepareAppletCmd ?? (_RepareAppletCmd = new DelegateCommand(o =>
    {
        try
        {
            Helper.InvokeOnUIAsync(() =>
            {
                try
                {
                    WarningWnd wWnd = new WarningWnd();
                    wWnd.ShowWnd("浏览器基础控件异常时使用该功能", "注意：修复需要占用较多资源", "点击确认开始修复");
                    wWnd.Owner = FXService.Instance.MainWnd;
                    if (wWnd.bAccept)
                    {
                        ToastWnd toast = new ToastWnd();
                        if (!bCefHasFetchConfig)
                        {
                            toast.ShowToastWindow("未拉取到配置，请检查网络！", "0");
                            return;
                        }

                        if (bDownloading)
                        {
                            toast.ShowToastWindow("只能同时进行一项下载任务，请稍后重试", "0");
                            return;
                        }

                        if (!_cefDownloadTimer.Enabled)
                        {
                            // Asks for the applet to restart before the component folder is
                            // deleted in the delayed task.
                            MsgService.PostMsg(new RestartApplet { bRestart = true });
                            DelayTaskHelp.Instance.AddTask(500, (obj) =>
                            {
                                try
                                {
                                //做一些删除工作
                                var pathCreate = new DirectoryInfo(sCefComponentDir + "\\" + sCefVersion);
                                    // Counters and progress are reset only when the version folder
                                    // exists; otherwise they keep their previous values.
                                    if (pathCreate.Exists == true)
                                    {
                                        bCefZipSuccess = false;
                                        dCefProgress = 0;
                                        iCefDownTime = 0;
                                        dProgressOld = 0;
                                        pathCreate.Delete(true);
                                    }
                                    // Same unsubscribe-then-subscribe step as the decoder flow, so
                                    // repeated repairs keep a single handler.
                                    _cefDownloadTimer.Elapsed -= _cefDownloadTimer_Elapsed;
                                    _cefDownloadTimer.Elapsed += _cefDownloadTimer_Elapsed;
                                    _cefDownloadTimer.AutoReset = true;
                                    _cefDownloadTimer.Enabled = true;
                                //sleep 500ms
                                Thread.Sleep(500);
                                    CefSharpReDownload msg = new CefSharpReDownload
                                    {
                                        bNeedProgress = true,
                                        bForceDownload = true
                                    };
                                    MsgService.PostMsg(msg);
                                    // The busy flag is set only after the request is posted, once
                                    // the delayed task has run.
                                    bDownloading = true;
                                }
                                catch (Exception)
                                {
                                    // On any failure in the delayed task the shared toast shows a
                                    // repair-failed message on the UI thread.
                                    Helper.InvokeOnUIAsync(() =>
                                    {
                                        downloadWnd1.ShowToastWindow("修复失败，请重启客户端再次尝试", "0", false);
                                    });
                                }
                            }, null);
                            if (Instance.settingWnd != null)
                            {
                                Instance.settingWnd.Topmost = false;
                            }
                            // Created right after the delayed task is scheduled, so it exists
                            // before the timer is enabled inside that task.
                            downloadWnd1 = new ToastWnd();
                            downloadWnd1.success.Visibility = Visibility.Hidden;
                            downloadWnd1.failed.Visibility = Visibility.Hidden;                           
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogHelper.LogError(ex.Message);
                }
            });
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }));

    private void _cefDownloadTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
    {
        Helper.InvokeOnUIAsync(() =>
        {
            // Same late-tick check as the decoder handler.
            if (!_cefDownloadTimer.Enabled)
            {
                return;
            }

            downloadWnd1.Topmost = true;
            //判断超时
            if (dProgressOld == dCefProgress)
            {
                iCefDownTime++;
                if (iCefDownTime > 60)
                {
                    downloadWnd1.ShowToastWindow("连接超时，请重新尝试！", "0", false);
                    _cefDownloadTimer.Enabled = false;
                    bDownloading = false;
                    iCefDownTime = 0;
                    return;
                }
            }
            else
            {
                iCefDownTime = 0;
            }

            // bCefZipSuccess comes only from CefSharpState messages, so the repair finishes when
            // such a message reports success.
            if (!bCefZipSuccess)
            {
                downloadWnd1.toastText.Text = string.Format(@"正在修复...{0:F1}%", dCefProgress);
                downloadWnd1.Owner = FXService.Instance.MainWnd;
                downloadWnd1.Show();
            }
            else
            {
                downloadWnd1.ShowToastWindow("修复完成，重进直播间生效！", "", false);
                _cefDownloadTimer.Enabled = false;
                bDownloading = false;
                iCefDownTime = 0;
            }
            dProgressOld = dCefProgress;
        });
    }

    #endregion

    #region 打开设置窗口

    /// <summary>
    /// Holds the single settings window; the Closed handler clears it so the next SettingCmd
    /// creates a new one.
    /// </summary>
    private SettingWindow? _settingWnd;

    /// <summary>
    /// 获取该窗口，主要用于弹出礼物特效下载提示
    /// </summary>
    public SettingWindow? settingWnd
    {
        get => _settingWnd;
    }

    private DelegateCommand? _settingCmd;

    /// <summary>
    /// 设置窗口
    /// </summary>
    public DelegateCommand SettingCmd => _settingCmd ?? (_settingCmd = new DelegateCommand(o =>
    {
        try
        {
            HidePopupAction?.Invoke();
            if (_settingWnd == null)
            {
                _settingWnd = new();
                _settingWnd.Closed += (s, e) =>
                {
                    try
                    {
                        _settingWnd = null;
                    }
                    catch { }
                };
                _settingWnd.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            }
            // An open window is hidden, shown again and activated, so a repeat click brings the
            // existing window forward instead of creating a second one.
            _settingWnd?.Hide();
            _settingWnd?.Show();
            _settingWnd?.Activate();
            ReportClickEvent("设置");
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }));

    public void ReportClickEvent(string sOption)
    {
        try
        {
            var sdkProps = new System.Collections.Generic.List<Tuple<string, string>>();
            sdkProps.Add(new Tuple<string, string>("option", sOption));

            // Carries the red-dot state at the moment of the click, so callers that clear the dot
            // first, such as UpdateCmd, report 0.
            sdkProps.Add(new Tuple<string, string>("is_reddot", bShowRedPoint ? "1" : "0"));
            WelriTo.ReportEventWithPropParam("click/setting_option", "点击设置项", sdkProps, "通用页面", "顶部导航/设置浮窗");
            LogHelper.LogInfo("[DBG] ReportClickEvent:sOption=" + sOption);
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }

    #endregion

    #region 反馈相关
    /// <summary>
    /// 获取json串中指定key字符串
    /// </summary>
    /// <param name="json"></param>
    /// <param name="key"></param>
    /// <returns></returns>
    public static string GetArribute(string json, string key)
    {
        try
        {
            // A simple text search, not a JSON parse. Example: {"result":"1","fbId":"ab"} with key
            // result finds "result":, removes every quote from the rest to get 1,fbId:ab}, and
            // cuts at the first comma, giving "1".
            key = "\"" + key + "\":";
            var index = json.IndexOf(key, StringComparison.Ordinal);
            if (index < 0)
            {
                return "";
            }

            json = json.Substring(index + key.Length);
            json = json.Replace("\"", "");

            index = json.IndexOf(",", StringComparison.Ordinal);
            if (index < 0)
            {
                // The last key has no comma after it. Example: key fbId leaves ab}, so the cut
                // falls at the closing brace, giving "ab".
                index = json.IndexOf("}", StringComparison.Ordinal);
            }

            if (index < 0)
            {
                return "";
            }

            // A value that holds a comma is cut at that comma. A null json throws, and the empty
            // catch turns that into "".
            return json.Substring(0, index);
        }
        catch
        {
        }

        return "";
    }


    public void ReqFeedBackHttp(string url, string id, string context, bool bIsVideoShow = false)
    {
        try
        {
            // The URL is passed as the work-item state, while id, context and bIsVideoShow are
            // captured by the lambda. Exceptions inside the work item are swallowed without
            // logging.
            ThreadPool.QueueUserWorkItem(state =>
            {
                try
                {
                    var surl = state as string;
                    if (!string.IsNullOrEmpty(surl))
                    {
                        // The POST has an empty body, so everything the request needs travels in
                        // the URL.
                        var ret = HttpUtils.HttpPost(surl, "");
                        System.Diagnostics.Debugger.Log(3, null, "[ZenterixLog] fbid: " + ret);
                        var result = GetArribute(ret, "result");
                        var fbId = GetArribute(ret, "fbId");
                        var description = GetArribute(ret, "description");
                        showResultToast(result, bIsVideoShow);
                        // Logs are uploaded and quality is reported only when result is exactly
                        // "1"; the upload also needs a non-empty fbId.
                        if (result == "1")
                        {
                            if (!string.IsNullOrEmpty(fbId))
                            {
                                LogUtils.UploadLogFile(fbId);
                            }
                            ZenterixReportHelper.feedbackQuality(id, context);
                        }
                        LogHelper.LogInfo($"用户主动发送反馈结果,uid={FXService.Instance.lUid},fbId={fbId},result={result},description={description}");
                    }
                }
                catch (Exception)
                {
                }
            }, url);
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }

    /// <summary>
    /// Only result "0" shows the failure toast; an empty result, "1" and any other value all show
    /// success. Example: a reply with no result key gives "" and a success toast.
    /// </summary>
    private void showResultToast(string result, bool bIsVideoShow = false)
    {
        try
        {
            Helper.InvokeOnUIAsync(() =>
            {
                try
                {
                    if (string.IsNullOrEmpty(result))
                    {
                        ToastWnd toast = new ToastWnd();
                        toast.ShowToastWindow("提交反馈成功", "1", true, bIsVideoShow);
                    }
                    else if (result == "0")
                    {
                        ToastWnd toast = new ToastWnd();
                        toast.ShowToastWindow("提交反馈失败\n请检查是否提交过于频繁", "0", true, bIsVideoShow);
                    }
                    else if (result == "1")
                    {
                        ToastWnd toast = new ToastWnd();
                        toast.ShowToastWindow("提交反馈成功", "1", true, bIsVideoShow);
                    }
                    else
                    {
                        ToastWnd toast = new ToastWnd();
                        toast.ShowToastWindow("提交反馈成功", "1", true, bIsVideoShow);
                    }
                }
                catch (Exception ex)
                {
                    LogHelper.LogError(ex.Message);
                }
            });
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }


    #endregion

    #region 动态开放功能

    private bool _bShowVideoesSetting;
    /// <summary>
    /// 短视频宫格菜单
    /// </summary>
    public bool bShowVideoesSetting
    {
        get => _bShowVideoesSetting;
        set => Set(nameof(bShowVideoesSetting), ref _bShowVideoesSetting, value);
    }
    private bool _bShowWebGameSetting;
    /// <summary>
    /// 网游brid开放使用礼物特效
    /// </summary>
    public bool bShowWebGameSetting
    {
        get => _bShowWebGameSetting;
        set => Set(nameof(bShowWebGameSetting), ref _bShowWebGameSetting, value);
    }
    private bool _bShowYowaSetting;
    /// <summary>
    /// yowa开放使用礼物特效
    /// </summary>
    public bool bShowYowaSetting
    {
        get => _bShowYowaSetting;
        set => Set(nameof(bShowYowaSetting), ref _bShowYowaSetting, value);
    }
    private string _sVideoesSettingName = "";
    public string sVideoesSettingName
    {
        get => _sVideoesSettingName;
        set => Set(nameof(sVideoesSettingName), ref _sVideoesSettingName, value);
    }
    private string _sWebGameSettingName = "";
    public string sWebGameSettingName
    {
        get => _sWebGameSettingName;
        set => Set(nameof(sWebGameSettingName), ref _sWebGameSettingName, value);
    }
    private string _sYowaSettingName = "";
    public string sYowaSettingName
    {
        get => _sYowaSettingName;
        set => Set(nameof(sYowaSettingName), ref _sYowaSettingName, value);
    }


    #endregion

    #region SkinEntrance
    /// <summary>
    /// 皮肤首页入口开关
    /// </summary>
    private bool _SkinVisible;
    public bool SkinVisible
    {
        get => _SkinVisible;
        set => Set(nameof(SkinVisible), ref _SkinVisible, value);
    }
    #endregion
    /// <summary>
    /// Defaults to true, and a failed or empty read reply leaves it true, so personalization counts
    /// as on until the server says otherwise.
    /// </summary>
    private bool _isUserOpenAd = true;
    /// <summary>
    /// 个性化开关(true:打开，false：关闭)
    /// </summary>
    public bool IsUserOpenAd
    {
        get => _isUserOpenAd;
        set => SetProperty(ref _isUserOpenAd, value);
    }
    string _pcInfoJson = "";
    public void GetUserAdPrivacy()
    {
        try
        {
            // The device-id JSON is built once and cached for both the read and the update
            // request.
            if (string.IsNullOrEmpty(_pcInfoJson))
            {
                _pcInfoJson = "{\"pcDeviceId\": \"" + Utils.GetDeviceID() + "\"}";
            }
            var req = new UserAdPrivacyReq()
            {
                userId = FXService.Instance.UserId(),
                webInfo = _pcInfoJson
            };
            var packet = new TafReq()
            {
                reqPack = WupHelper.MakeupPacket(req, "adui", "getUserAdPrivacy"),
                OnCallRsp = OnUserAdPrivacyRsp,
                reqContext = "getUserAdPrivacy"
            };
            NetService.Instance.Req(packet);
        }
        catch (Exception ex)
        {
            LogUtils.Error("Advertise", "GetUserAdPrivacy Exception: " + ex.Message);
        }
    }

    public void AdPrivacyClicked()
    {
        try
        {
            // Requests the opposite of the current state without changing IsUserOpenAd here.
            // Example: IsUserOpenAd true sends 0, and the reported status is 0 as well.
            var nCurState = IsUserOpenAd ? 0 : 1;
            UpdateUserAdPrivacy(nCurState);
            WelriTo.ReportEventWithPropParam("click/setting_popup_option", "", new System.Collections.Generic.List<Tuple<string, string>>()
            {
                new Tuple<string, string>("category", "个性化广告管理"),
                new Tuple<string, string>("option", "个性化广告"),
                new Tuple<string, string>("status", nCurState.ToString())
            }, "通用页面");
        }
        catch (Exception ex)
        {
            LogUtils.Log("ExtraBoxs.AnchorRecommend", ex.Message);
        }
    }

    private void UpdateUserAdPrivacy(int index)
    {
        try
        {
            if (string.IsNullOrEmpty(_pcInfoJson))
            {
                _pcInfoJson = "{\"pcDeviceId\": \"" + Utils.GetDeviceID() + "\"}";
            }
            // Example: index 1 gives {"showAdByProfile": 1}; the doubled braces in the
            // interpolated string produce literal braces.
            var strValue = $"{{\"showAdByProfile\": {index}}}";
            var req = new UserAdPrivacyReq()
            {
                userId = FXService.Instance.UserId(),
                webInfo = _pcInfoJson,
                value = strValue
            };
            var packet = new TafReq()
            {
                reqPack = WupHelper.MakeupPacket(req, "adui", "updateUserAdPrivacy"),
                OnCallRsp = OnUserAdPrivacyRsp,
                reqContext = "updateUserAdPrivacy"
            };
            NetService.Instance.Req(packet);
        }
        catch (Exception ex)
        {
            LogUtils.Error("Advertise", "UpdateUserAdPrivacy Exception: " + ex.Message);
        }
    }

    /// <summary>
    /// Handles read and update replies alike. Any failure leaves isOpenAd at true, so the finally
    /// step sets IsUserOpenAd to true for a failed read, while a failed update changes nothing. A
    /// non-string reqContext makes reqName null, and then neither branch applies.
    /// </summary>
    private void OnUserAdPrivacyRsp(TafRsp obj)
    {
        bool isOpenAd = true;
        string reqName = "getUserAdPrivacy";
        try
        {
            reqName = obj.reqContext as string;
            if (obj.iSuccess != 0 || obj.rspPack == null)
            {
                LogUtils.Error("Advertise", $"OnUserAdPrivacyRsp fail, reqName:{reqName}, obj.iSuccess:{obj.iSuccess}, obj.rspPack is null.");
                return;
            }
            if (obj.retCode != 0)
            {
                LogUtils.Error("Advertise", $"OnUserAdPrivacyRsp fail, reqName:{reqName}, obj.retCode:{obj.retCode}.");
                return;
            }
            var rsp = WupHelper.PacketToResp<UserAdPrivacyRsp>(obj.rspPack);
            if (rsp == null)
            {
                LogUtils.Error("Advertise", "OnUserAdPrivacyRsp fail, reqName:" + reqName + ", rsp is null.");
                return;
            }
            // The service's own status field must be 200 on top of the transport checks above.
            if (rsp.code != 200)
            {
                LogUtils.Error("Advertise", $"OnGetUserAdPrivacy fail, reqName:{reqName}, error message:{rsp.message}.");
                return;
            }

            // 如果获取的value的值为空
            if (string.IsNullOrWhiteSpace(rsp.value))
            {
                // 如果reqName是设置，则设置为相反的
                if (reqName == "updateUserAdPrivacy")
                {
                    IsUserOpenAd = !IsUserOpenAd;
                }
                return;
            }

            if (string.IsNullOrEmpty(rsp.value))
            {
                LogUtils.Error("Advertise", $"OnUserAdPrivacyRsp fail, reqName:{reqName}, json deserializeObject error, rsp.value{rsp.value}.");
                return;
            }
            var userAdCfg = JsonSerializer.Deserialize<showAdByProfileCfg>(rsp.value);
            if (userAdCfg == null)
            {
                LogUtils.Error("Advertise", $"OnUserAdPrivacyRsp fail, reqName:{reqName}, json deserializeObject error, rsp.value{rsp.value}.");
                return;
            }
            // Only 1 means on; 0 or any other number means off. Only a read reply applies this
            // value, in the finally step.
            isOpenAd = (userAdCfg.showAdByProfile == 1);
        }
        catch (Exception ex)
        {
            LogUtils.Error("Advertise", "OnUserAdPrivacyRsp Exception: " + ex.Message);
        }
        finally
        {
            if (reqName == "getUserAdPrivacy")
            {
                IsUserOpenAd = isOpenAd;
            }
        }
    }
    #endregion
}
