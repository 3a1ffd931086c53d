/*
 * Launches ad-sourced mini games and mini programs through a native host plugin. StartLaunchApplet
 * stamps and enqueues each request, then makes sure the plugin is installed, loaded and logged in.
 * A pair of background loops, started once by RunLaunchLoopOnce, launches queued items only while
 * the login event is set and expires launches that never answered. Login goes through a status
 * query, then auto login, then a login window whose reply returns through OnWxLoginResult,
 * GetWXLoginBuffer and ThirdAppLoginAync. Native callbacks finish TaskCompletionSource objects
 * passed as GCHandle user data, and every outcome is reported per queued item.
 */
using BelvaTra.MsgBus;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text.Json;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using Wup;
using System.Threading.Channels;
using BelvaTra.MsgBox;
using BelvaTra;
using BelvaTra.UI;
using BelvaTra.Net;
using Zenterix.Advertise.WeChatGame.View;
using BelvaTra.Login;
using Zenterix.Advertise.WeChatGame.Model;
using BelvaTra.Report;
using VelreNex.Applet;
using PriviZa;
using Zenterix.GameServerProxy;


namespace Zenterix.Advertise.WeChatGame.WMPF
{
    /// <summary>
    /// Each instance owns one launch queue, one login event and one one-shot host load. Native
    /// callback delegates are kept in readonly fields so they stay referenced for as long as the
    /// instance lives, because native code may call them after the registering call has returned.
    /// </summary>
    internal class WmpfHostHelper
    {
        #region Const,Member
        /// <summary>
        /// Bounds each native status or login call. Twice this value, 10 s, is the limit the expiry
        /// loop allows between the launch call and its callback.
        /// </summary>
        private readonly static TimeSpan WmpfApiTimeout = TimeSpan.FromSeconds(5);
        /// <summary>
        /// Tag sent with the login window request and compared on the reply; OnWxLoginResult
        /// rejects any reply carrying a different sGuid.
        /// </summary>
        private const string WmpfHostGuid = "71DFF2FD-4310-0E0C-6514-18BC528B92DB";
        // 微信小游戏的appid
        private const string ZenterixWxAppId = "YOUR_WECHAT_APP_ID";
        /// <summary>
        /// Guards the host load flags, _sdkVersion and the after-launch dictionary, which are
        /// touched from thread-pool tasks, native callbacks and the UI thread.
        /// </summary>
        private readonly object _lock = new object();
        /// <summary>
        /// Source of install and download state, local settings (the latest version) and the
        /// per-version directory from which the host DLL is loaded.
        /// </summary>
        private readonly WmpfPlugin _plugin;
        // 已经尝试加载过插件
        private bool _wmpfHostLoaded;
        // 插件是否可用
        private bool _wmpfHostEnable;
        // 启动回调
        private readonly WMPFWrapper.LaunchCallback _launchCallback;
        // 会话超时回调
        private readonly WMPFWrapper.SessionTimeoutCallback _sessionTimeoutCallback;
        // 插件是否登录完成
        private readonly ManualResetEvent _pluginLoginedEvent = new ManualResetEvent(false);
        // 小程序启动队列
        private readonly AppletQueue<WXAppletAdInfo> _appletQueue = new AppletQueue<WXAppletAdInfo>();
        // 奖励管理
        private WXLoginRewardHelper _rewardHelper;
        // 已启动小程序未打开消息汇报字典
        private readonly Dictionary<string, WXAppletAdInfo> _afterLaunchRepotInfo = new Dictionary<string, WXAppletAdInfo>();
        // 计时器
        private readonly Stopwatch _stopWatch;
        // 监听小程序队列是否已经开始运行
        private bool _launchLoopRunning = false;
        // 下载进度窗口（懒加载实例）
        private WXSDKDownloadingWnd _downloadWnd = null;
        // 当前sdk版本
        private string _sdkVersion = "0.0.0";

        // ams上报回调
        public Action<string, string, string, long, int> AMSPostReport;
        // 查看是否有登录过微信的缓存
        private string sLastCheckLoginTime = "";
        /// <summary>
        /// Together with sLastCheckLoginTime, caches the 30-day answer for one calendar day so
        /// IsEverLoginWXLast30Day computes it at most once per day.
        /// </summary>
        private bool bEverLoginWXLast30Day = false;
        // 日期格式
        private readonly string kDateTimeFormat = "yyyy-MM-dd";
        // 本地配置文件夹路径
        private string sConfigDir = "";
        // 本地配置文件路径
        private string sConfigPath = "";
        // 本地缓存文件名
        private readonly string kConfigcFileName = "wmpf.json";

        // 记录最后一次登录微信时间， 日期格式yyyy-MM-dd
        private string sLastLoginWXDateTime = "";
        /// <summary>
        /// Shared by every GetLoginStatusAsync call; the per-call state travels through the
        /// userData pointer, not through this delegate.
        /// </summary>
        private readonly WMPFWrapper.GetUserInfoCallback _getUserInfoCallbackForAsync;
        /// <summary>
        /// Shared by AutoLoginAync and ThirdAppLoginAync; both wait on a
        /// TaskCompletionSource&lt;int&gt; that this callback completes with the native error code.
        /// </summary>
        private readonly WMPFWrapper.LoginCallback _loginCallbackForAsync;
        #endregion

        #region Construct
        /// <summary>
        /// The order matters: the callback delegates exist before any native call can use them, and
        /// the config paths are built before LoadConfig reads them. The stopwatch starts before any
        /// request can be stamped. FXService.Instance must already be available here.
        /// </summary>
        public WmpfHostHelper()
        {
            // The wrapped plugin is created once, and every later install, enable or setting query
            // goes through this instance.
            _plugin = new WmpfPlugin("WmpfPlugin");
            _getUserInfoCallbackForAsync = new WMPFWrapper.GetUserInfoCallback(OnWmpfGetUserInfoForAsync);
            _loginCallbackForAsync = new WMPFWrapper.LoginCallback(OnWmpfLoginForAsync);
            _launchCallback = new WMPFWrapper.LaunchCallback(OnAppletLaunch);
            _sessionTimeoutCallback = new WMPFWrapper.SessionTimeoutCallback(OnSessionTimeout);
            // The persisted login date lives at <AppConfigPath>/Advertise/wmpf.json; the folder is
            // created only when SaveConfig first writes.
            sConfigDir = Path.Combine(FXService.Instance.AppConfigPath, "Advertise");
            sConfigPath = Path.Combine(sConfigDir, kConfigcFileName);
            // Fills sLastLoginWXDateTime before IsEverLoginWXLast30Day can be asked; a missing or
            // unreadable file leaves it empty.
            LoadConfig();
            // Every StartTimeSpan, LaunchTimeSpan and cost_time is an offset on this single
            // stopwatch, so the differences are unaffected by wall-clock changes.
            _stopWatch = Stopwatch.StartNew();
            // Fills the reported SDK version early, so events sent before the host is loaded carry
            // a real version instead of "0.0.0".
            TryGetPluginVersion();
        }

        /// <summary>
        /// 异步获取插件版本号
        /// </summary>
        private void TryGetPluginVersion()
        {
            // On a 32-bit OS nothing is read, and _sdkVersion stays "0.0.0".
            if (CanUsePlugin() == false)
                return;
            // Reading the local setting runs on the thread pool so the constructor does not wait
            // for it. Exceptions are only logged, and the version then stays unset until
            // EnsureWmpfHostLoaded sets it.
            Task.Run(() =>
            {
                try
                {
                    var setting = _plugin.GetLocalSetting();
                    // A null setting leaves the previous version in place.
                    if (setting != null)
                        SetSdkVersion(setting.LatestVersion);
                }
                catch (Exception ex)
                {
                    WXAppletLog.LogError("TryGetPluginVersion Exception: " + ex.Message);
                }
            });
        }

        /// <summary>
        /// 设置SDK版本号
        /// </summary>
        /// <param name="version"></param>
        private void SetSdkVersion(string version)
        {
            // Locked because the background version task and EnsureWmpfHostLoaded write this value
            // while the report builders read it on other threads.
            lock (_lock)
            {
                _sdkVersion = version;
            }
        }

        /// <summary>
        /// 获取SDK版本号
        /// </summary>
        /// <returns></returns>
        private string GetSdkVersion()
        {
            lock (_lock)
            {
                return _sdkVersion;
            }
        }

        #endregion

        #region IWxAppletInterface

        /// <summary>
        /// 是否可用，在64位系统
        /// </summary>
        /// <returns></returns>
        public bool CanUsePlugin()
        {
            // Only the OS bitness is checked; whether the plugin is installed or loaded is
            // answered by IsPluginEnable and EnsureWmpfHostLoaded.
            return OperatingSystemInfo.Is64BitOperatingSystem();
        }

        /// <summary>
        /// 插件是否可用
        /// </summary>
        /// <returns></returns>
        public bool IsPluginEnable()
        {
            // Once a load has been attempted, its cached outcome wins, so a failed load reports
            // false even if the plugin files are present.
            lock (_lock)
            {
                if (_wmpfHostLoaded)
                {
                    return _wmpfHostEnable;
                }
            }
            // Before any load attempt, the answer comes from the plugin's own install check, read
            // outside the lock.
            return _plugin.PluginEnable();
        }

        /// <summary>
        /// 刷新配置
        /// </summary>
        /// <param name="json"></param>
        public void AcceptServerConfig(string json)
        {
            // On a 32-bit OS the server config is dropped, not stored.
            if (CanUsePlugin() == false)
            {
                WXAppletLog.LogInfo("Can not use wmpf plugin");
                return;
            }
            // The JSON is handed straight to the plugin; this class neither parses nor keeps it.
            _plugin.AcceptServerConfig(json);
        }


        /// <summary>
        /// 登录状态改变通知
        /// </summary>
        /// <param name="notice"></param>
        public void AcceptLoginChanged(LoginStateChangeNotcie notice)
        {
            try
            {
                // _rewardHelper exists only after a successful window login has run ToGetReward.
                // Until then login changes are ignored, and any exception from the helper is
                // logged here and swallowed.
                _rewardHelper?.OnLoginChanged(notice);
            }
            catch (Exception ex)
            {
                WXAppletLog.LogError("AcceptLoginChanged Exception: " + ex.Message);
            }
        }

        /// <summary>
        /// 启动小游戏
        /// </summary>
        /// <param name="gameInfo"></param>
        /// <param name="appInfo"></param>
        /// <param name="iAdFrom">广告来源 0：云端 1：hmad</param>
        /// <param name="wxType">小程序类型 1:小游戏 2:小程序 3:游戏直播</param>
        /// <param name="reportInfo">小游戏数据数据</param>
        /// <returns></returns>
        public async ValueTask<bool> StartLaunchApplet(OpenMiniGame gameInfo, WxAdAppInfo appInfo, int iAdFrom, string wxType, VelreNex.WeChatGame.WXAppletStartReprotInfo reportInfo)
        {
            // Any exception, including one from building the config or info from a null argument,
            // is logged and yields false.
            try
            {
                // Copies the app fields so the queued item does not depend on appInfo after this
                // call.
                var config = new WXAdConfig
                {
                    wxType = wxType,
                    wxAppId = appInfo.WxAppId,
                    wxAppAdId = appInfo.WxAppAdId,
                    wxAppPath = appInfo.WxAppPath,
                    wxAppPosId = appInfo.WxAppPosId,
                    wxAppTraceId = appInfo.WxAppTraceId,
                    wxAppNetLogId = appInfo.WxAppNetLogId
                };
                // Stamped with the helper's stopwatch, so every later cost_time measures from the
                // moment of enqueue.
                var info = new WXAppletAdInfo(_stopWatch.Elapsed)
                {
                    sAdvId = gameInfo.AdvId,
                    config = config,
                    iAdFrom = iAdFrom,
                    sRewardAuth = appInfo.RewardAuth,
                    ShowType = (EAdvertiseType)gameInfo.AdType,
                    AdvUuid = gameInfo.AdvUuid,
                    extra = gameInfo.Extra,
                    process = gameInfo.Process,
                    startReport = reportInfo
                };

                // 开始启动小游戏上报 和 开始准备上报
                AmsEventReport(iAdFrom, 4000000, info.sAdvId, info.config);
                // Neither event is sent unless iAdFrom is 0, because AmsEventReport returns early
                // for any other source.
                AmsEventReport(iAdFrom, 4006001, info.sAdvId, info.config);

                WXAppletLog.LogInfo($"[StartLaunchApplet] {info.sAdvId}, " + "CanUsePlugin...");
                // On an unsupported OS the request is reported with SDK code 1 and a toast is
                // shown; it is never enqueued, so no later step sees it.
                if (CanUsePlugin() == false)
                {
                    ReportSdkResult(false, info.sAdvId, iAdFrom, appInfo.WxAppId, 1);
                    MsgBoxService.ShowToast(new ToastOption()
                    {
                        ToastType = ToastType.Error,
                        ToastText = "当前系统不支持小游戏/小程序组件"
                    });
                    WXAppletLog.LogError("[StartLaunchApplet] 启动失败，wmpf不能使用, wxType:" + wxType + ".");
                    return false;
                }
                // Starting the loops before enqueuing is harmless: the first one blocks until the
                // login event is set, so the item waits in the queue.
                RunLaunchLoopOnce();
                WXAppletLog.LogInfo($"[StartLaunchApplet] {info.sAdvId}, " + "Enqueue...");
                // From here on the item's fate is decided by the loops or by a failure path that
                // reports and clears the whole queue.
                _appletQueue.Enqueue(info);

                WXAppletLog.LogInfo($"[StartLaunchApplet] {info.sAdvId}, " + "check plugin downloading...");
                // While a download runs, the method returns true at once; the login flow resumes
                // from OnPluginInstalled when the plugin reports installation.
                if (_plugin.IsDownloading)
                {
                    ShowDownloadingWnd(info);
                    WXAppletLog.LogInfo("wmpf plugin downloading");
                    return true;
                }

                WXAppletLog.LogInfo($"[StartLaunchApplet] {info.sAdvId}, " + "check plugin enable...");
                // A missing plugin triggers an install and the same progress window;
                // OnPluginInstalled then continues the login or fails the queue with code 2.
                if (_plugin.PluginEnable() == false)
                {
                    // The install call is not awaited; completion arrives only through the
                    // installed callback registered in ShowDownloadingWnd.
                    _plugin.InstallPlugin();
                    ShowDownloadingWnd(info);
                    WXAppletLog.LogError("wmpf plugin downloading for retry");
                    return true;
                }

                WXAppletLog.LogInfo($"[StartLaunchApplet] {info.sAdvId}, " + "check plugin loaded...");
                // True here means the item may still be waiting: EnsureWmpfLogin also returns true
                // when it has only opened the login window.
                bool isSuccess = await EnsureWmpfLogin();

                WXAppletLog.LogInfo($"[StartLaunchApplet] {info.sAdvId}, success={isSuccess}");
                // The value reports whether the launch flow could proceed, not whether the applet
                // launched; that result is reported later from OnAppletLaunch or the expiry loop.
                return isSuccess;
            }
            catch (Exception ex)
            {
                WXAppletLog.LogError("WmpfHostHelper LaunchApplet exception: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Casting a value to int gives the act code reported by AMSReportWmpfLoginFailForQueue:
        /// Failed is 1, ApiError is 2 and Timeout is 3. Only Failed comes with a nonzero native
        /// code.
        /// </summary>
        private enum LoginResult
        {
            Success = 0,
            Failed = 1,
            ApiError = 2,
            Timeout = 3,
        }
        /// <summary>
        /// 确保微信小游戏登录,如果未登录或者登录失败，会弹窗
        /// </summary>
        /// <returns></returns>
        private async Task<bool> EnsureWmpfLogin()
        {
            // 尝试加载插件
            if (EnsureWmpfHostLoaded() == false)
            {
                // A host that fails to load stays failed for this instance, because
                // EnsureWmpfHostLoaded caches its first outcome.
                MsgBoxService.ShowToast(new ToastOption()
                {
                    ToastType = ToastType.Error,
                    ToastText = "小游戏/小程序组件无法使用"
                });
                // Every queued item, not only the newest, is reported with code 3, and the queue
                // is then emptied so none of them launches later.
                ReportSdkFailResultForQueue(3);
                _appletQueue.Clear();
                WXAppletLog.LogError("wmpf plugin not enable");
                return false;
            }

            // 不弹窗的情况下，先判断能否使用，如果能，直接启动小游戏
            var (status, getStatusResult) = await GetLoginStatusAsync(WmpfApiTimeout);
            // Both an API error and a timeout end the attempt; the status value is ignored in
            // those cases because it is kIlinkLoginUnknown.
            if (getStatusResult != GetLoginStatusResult.Success)
            {
                MsgBoxService.ShowToast(new ToastOption()
                {
                    ToastType = ToastType.Error,
                    ToastText = "小游戏/小程序组件启动失败，请重试"
                });
                // A timeout maps to SDK code 8, and any other status failure maps to 3.
                ReportSdkFailResultForQueue(getStatusResult == GetLoginStatusResult.Timeout ? 8 : 3);
                _appletQueue.Clear();
                WXAppletLog.LogError($"GetUserInfoSync Failed, {getStatusResult}");
                return false;
            }
            // Already logged in, so the launch loop is released and the queued items proceed
            // without any window.
            if (status == WmpfLoginStatus.kIlinkLoginOk)
            {
                // Setting the event lets the loop's WaitOne return and begin dequeuing.
                OnPluginLogin();
                return true;
            }
            else if (status == WmpfLoginStatus.kIlinkRequireAutoLogin)
            {
                // A failed, refused or timed-out auto login is not reported here; the flow drops
                // through to the login window.
                var (loginResult, loginErrorcode) = await AutoLoginAync(WmpfApiTimeout);
                if (loginResult == LoginResult.Success)
                {
                    OnPluginLogin();
                    return true;
                }
                else
                {
                    // 自动登录失败，走扫码登录流程
                }
            }
            // Also reached for any status other than logged-in or requires-auto-login. The reply
            // arrives later through OnWxLoginResult.
            ShowWxLoginWnd();
            // The queue is kept while the window is open, so its items launch once the window
            // login succeeds, or are failed and cleared if it does not.
            return true;
        }

        /// <summary>
        /// Loading is attempted once per instance. The flag is set before the attempt, so every
        /// later call, whether concurrent or after failure, gets the cached _wmpfHostEnable, which
        /// becomes true only when the load reaches its end. The lock makes concurrent callers wait
        /// for the first attempt to finish.
        /// </summary>
        private bool EnsureWmpfHostLoaded()
        {
            WXAppletLog.LogInfo("Call EnsureWmpfHostLoaded");
            lock (_lock)
            {
                if (_wmpfHostLoaded)
                {
                    WXAppletLog.LogInfo("EnsureWmpfHostLoaded Already Callled");
                    return _wmpfHostEnable;
                }
                _wmpfHostLoaded = true;
                try
                {
                    // 获取最新本地版本号
                    var setting = _plugin.GetLocalSetting();
                    if (setting == null)
                    {
                        WXAppletLog.LogError("EnsureWmpfHostLoaded setting is null");
                        return false;
                    }
                    // A successful settings read also refreshes the version used in reports, even
                    // if a later step fails.
                    SetSdkVersion(setting.LatestVersion);
                    var pluginPath = _plugin.GetPluginVersionDir(setting.LatestVersion);
                    // The host DLL is expected at <version dir>/host/wmpf_host_export.dll; if it
                    // is absent, the load fails without calling native code.
                    var wmpfHostDllPath = Path.Combine(pluginPath, "host", "wmpf_host_export.dll");
                    if (File.Exists(wmpfHostDllPath) == false)
                    {
                        WXAppletLog.LogError("EnsureWmpfHostLoaded not found dll: " + wmpfHostDllPath);
                        return false;
                    }
                    // A nonzero code from any init step marks the host as unusable for the rest of
                    // the instance's life.
                    int errorCode = WMPFWrapper.CreateWrapper(wmpfHostDllPath);
                    if (0 != errorCode)
                    {
                        WXAppletLog.LogError($"EnsureWmpfHostLoaded CreateWrapper failed: {errorCode}");
                        return false;
                    }

                    // 初始化wmpf
                    var wmpfRootPath = Path.Combine(FXService.Instance.AppConfigPath, "WMPF-ROOT");
                    if (Directory.Exists(wmpfRootPath) == false)
                    {
                        Directory.CreateDirectory(wmpfRootPath);
                    }
                    // Log level 0 is passed in the dev environment and 2 otherwise; the config is
                    // serialized with System.Text.Json before being handed to native code.
                    var config = new WmpfInitConfig()
                    {
                        WmpfRootDir = wmpfRootPath,
                        LogLevel = FXService.Instance.bDevEnv ? 0 : 2
                    };
                    string jsonConfig = JsonSerializer.Serialize(config);
                    errorCode = WMPFWrapper.InitWmpf(jsonConfig, pluginPath);
                    if (0 != errorCode)
                    {
                        WXAppletLog.LogError($"EnsureWmpfHostLoaded InitWmpf failed: {errorCode}");
                        return false;
                    }

                    // 设置回话超时回调
                    errorCode = WMPFWrapper.SetSessionTimeoutCallback(_sessionTimeoutCallback);
                    // Failing to register the timeout callback is only logged; the host still
                    // counts as enabled, and session expiry then goes unnoticed by
                    // OnSessionTimeout.
                    if (0 != errorCode)
                    {
                        WXAppletLog.LogError($"EnsureWmpfHostLoaded SetSessionTimeoutCallback failed: {errorCode}");
                    }
                    // Set only on this path, so an early return or an exception leaves it false.
                    _wmpfHostEnable = true;
                    WXAppletLog.LogInfo("EnsureWmpfHostLoaded Success");
                    return _wmpfHostEnable;
                }
                catch (Exception ex)
                {
                    WXAppletLog.LogError("EnsureWmpfHostLoaded exception: " + ex.Message);
                    return false;
                }
            }
        }

        /// <summary>
        /// 获取登录状态回调
        /// </summary>
        /// <param name="loginStatus"></param>
        /// <param name="loginType"></param>
        /// <param name="uin"></param>
        /// <param name="loginScene"></param>
        /// <param name="userData"></param>
        private void OnWmpfGetUserInfo(WmpfLoginStatus loginStatus, WmpfLoginType loginType, ulong uin, WmpfLoginScene loginScene, IntPtr userData)
        {
        }

        /// <summary>
        /// 登录回调
        /// </summary>
        /// <param name="loginType"></param>
        /// <param name="errorCode"></param>
        /// <param name="respPb"></param>
        /// <param name="respLen"></param>
        /// <param name="userData"></param>
        private void OnWmpfLogin(WmpfLoginType loginType, int errorCode, IntPtr respPb, int respLen, IntPtr userData)
        {
        }

        /// <summary>
        /// 会话超时，登录失效，重新登录
        /// </summary>
        private void OnSessionTimeout()
        {
            try
            {
                WXAppletLog.LogError("WmpfHost OnSessionTimeout...");
                // Resetting the event stops the launch loop from taking new items; items already
                // sent to the server keep going.
                OnPluginLogout();
                // The recovery runs off the native callback thread. It queries the status and, if
                // an auto login is needed, tries it once. Only success sets the event again;
                // otherwise the event stays reset until EnsureWmpfLogin or a window login sets it.
                _ = Task.Run(async () =>
                {
                    try
                    {
                        // A failed or timed-out query yields kIlinkLoginUnknown, so no auto login
                        // is tried and the task ends.
                        var (loginStatus, getLoginStatusResult) = await GetLoginStatusAsync(WmpfApiTimeout);
                        WXAppletLog.LogInfo($"OnSessionTimeout GetLoginStatusAsync result: {getLoginStatusResult}, loginStatus: {loginStatus}");
                        if (loginStatus == WmpfLoginStatus.kIlinkRequireAutoLogin)
                        {
                            var (loginResult, loginErrorcode) = await AutoLoginAync(TimeSpan.FromSeconds(5));
                            WXAppletLog.LogInfo($"OnSessionTimeout AutoLoginAync result: {loginResult}, errorCode: {loginErrorcode}");
                            if (loginResult == LoginResult.Success)
                            {
                                OnPluginLogin();
                                return;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        WXAppletLog.LogError("OnSessionTimeout Task Exception: " + ex.Message);
                    }
                });
            }
            catch (Exception ex)
            {
                WXAppletLog.LogError("OnSessionTimeout exception: " + ex.Message);
            }
        }
        #endregion

        #region Login Logic
        /// <summary>
        /// 微信登录url
        /// </summary>
        /// <returns></returns>
        private static string GetWxloginUrl()
        {
            // The environment flags are checked in order, so the dev environment wins over
            // pre-release, and anything else gets the production page.
            if (FXService.Instance.bDevEnv)
            {
                return $"https://test-hd.example/inner/wx-login-qrcode/index.html";
            }
            else if (FXService.Instance.bPreReleaseEnv)
            {
                return $"https://pre-hd.example/fe/wx-login-qrcode/index.html";
            }
            else
            {
                return $"https://hd.example/fe/wx-login-qrcode/index.html";
            }
        }

        /// <summary>
        /// Opens the login window for the newest queued item and reports that the window was
        /// opened; the whole queue waits for the reply.
        /// </summary>
        private void ShowWxLoginWnd()
        {
            try
            {
                // The most recently enqueued item decides the reward flag, the window type and the
                // reported ids.
                var info = _appletQueue.PeekLastOne();
                bool isAwardHYC = WXLoginRewardHelper.GetAwardZenterixCoinByAdInfo(info);
                // True only when wxType is exactly "2"; any other value, including null, shows the
                // other layout.
                bool isMiniGame = info.config.wxType == "2";
                // The window is requested by message; its reply must carry WmpfHostGuid back and
                // is handled by OnWxLoginResult.
                MsgService.PostMsg(new OpenWxLoginWndReq()
                {
                    sGuid = WmpfHostGuid,
                    sUrl = GetWxloginUrl(),
                    bIsAwardHYC = isAwardHYC,
                    bIsMiniGame = isMiniGame
                });
                // Both reports describe only the newest item, not the other queued ones.
                AmsEventReport(info.iAdFrom, 4006089, info.sAdvId, info.config);
                ReportOpenWxLogin(info.sAdvId, info.iAdFrom, info.config.wxAppId);
            }
            catch (Exception ex)
            {
                WXAppletLog.LogError("ShowWxLoginWnd exception: " + ex.Message);
            }
        }

        /// <summary>
        /// Each rejected reply sends the login-fail event with its own act code (3 for null, 2 for
        /// a foreign sGuid, 1 for an empty code), reports every queued item with SDK code 4 and
        /// empties the queue.
        /// </summary>
        public void OnWxLoginResult(OpenWxLoginWndRsp resp)
        {
            if (resp == null)
            {
                WXAppletLog.LogError("OnWxLoginResult resp is null");
                AMSReportWmpfLoginFailForQueue(3, 0);
                ReportSdkFailResultForQueue(4);
                _appletQueue.Clear();
                return;
            }
            if (resp.sGuid != WmpfHostGuid)
            {
                WXAppletLog.LogError("OnWxLoginResult sGuid mismatch");
                AMSReportWmpfLoginFailForQueue(2, 0);
                ReportSdkFailResultForQueue(4);
                _appletQueue.Clear();
                return;
            }
            if (string.IsNullOrEmpty(resp.sCode))
            {
                WXAppletLog.LogError("OnWxLoginResult sCode is empty");
                AMSReportWmpfLoginFailForQueue(1, 0);
                ReportSdkFailResultForQueue(4);
                _appletQueue.Clear();
                return;
            }
            // GetWXLoginBuffer is async void, so this returns before the login finishes and its
            // exceptions never reach the caller.
            GetWXLoginBuffer(resp.sCode);
        }

        /// <summary>
        /// 获取微信登录buffer 进行登录
        /// </summary>
        public async void GetWXLoginBuffer(string code)
        {
            try
            {
                // 获取登录buffer
                var (errorCode, loginBuffer) = LoginService.Instance.GetWxLoginBuffer(ZenterixWxAppId, code);
                // A nonzero code from the buffer request is reported as the act code, with origin
                // code 0; the queue is failed with code 4 and cleared.
                if (errorCode != 0)
                {
                    WXAppletLog.LogError($"Get LoginBuffer Failed, errorCode: {errorCode}");
                    AMSReportWmpfLoginFailForQueue(errorCode, 0);
                    ReportSdkFailResultForQueue(4);
                    _appletQueue.Clear();
                    MsgBoxService.ShowToast(new ToastOption()
                    {
                        ToastType = ToastType.Error,
                        ToastText = "小游戏/小程序组件登录失败，请重试"
                    });
                    return;
                }
                // 登录
                var (result, apiErrorcode) = await ThirdAppLoginAync(loginBuffer, WmpfApiTimeout);
                // On success the event is set first, which releases the loop. The reward is then
                // requested for the newest queued item, and today's date is stored.
                if (result == LoginResult.Success)
                {
                    OnPluginLogin();
                    // The reward helper replaces any earlier one and receives all later
                    // AcceptLoginChanged notices.
                    ToGetReward();
                    MarkLoginWXSuccess();
                }
                else
                {
                    WXAppletLog.LogError($"ThirdAppLogin Failed, result={result}");
                    // The act code is the LoginResult number; for example a timeout sends 3 with
                    // origin code 0, and a native failure code 12 sends 1 with origin 12.
                    AMSReportWmpfLoginFailForQueue((int)result, apiErrorcode);
                    // A timeout maps to SDK code 8, and a refused call or a failed login maps to
                    // 5.
                    ReportSdkFailResultForQueue(result == LoginResult.Timeout ? 8 : 5);
                    _appletQueue.Clear();
                    MsgBoxService.ShowToast(new ToastOption() 
                    {
                        ToastType = ToastType.Error,
                        ToastText = "小游戏/小程序组件登录失败，请重试"
                    });
                }
            }
            catch (Exception ex)
            {
                WXAppletLog.LogError("GetWXLoginBuffer Exception: " + ex.Message);
            }
        }

        /// <summary>
        /// 插件登录成功
        /// </summary>
        private void OnPluginLogin()
        {
            // A manual-reset event stays signaled, so every later loop iteration passes its wait
            // until OnPluginLogout resets it.
            _pluginLoginedEvent.Set();
        }

        /// <summary>
        /// 插件登录失败 登录态失效
        /// </summary>
        private void OnPluginLogout()
        {
            // Only affects items not yet dequeued; an item already past the second login check
            // still launches.
            _pluginLoginedEvent.Reset();
        }
        #endregion

        #region Reward Helper
        private void ToGetReward()
        {
            try
            {
                // Takes the newest queued item. Running this after OnPluginLogin means the loop
                // may already be dequeuing at the same moment.
                var info = _appletQueue.PeekLastOne();
                _rewardHelper = new WXLoginRewardHelper(info);
                // Any exception from constructing or calling the helper is logged; login success
                // has already been recorded.
                _rewardHelper.GetReward();
            }
            catch (Exception ex)
            {
                WXAppletLog.LogError("ToGetReward Exception: " + ex.Message);
            }
        }
        #endregion

        #region Launch Applet Loop
        /// <summary>
        /// 小程序启动循环 只运行一次wait login
        /// </summary>
        private void RunLaunchLoopOnce()
        {
            // The flag makes the two background tasks start once per instance; every later call
            // returns here.
            lock(this)
            {
                if (_launchLoopRunning)
                {
                    return;
                }
                _launchLoopRunning = true;
            }

            // The launch loop repeats forever: wait for login, wait for an item, check login
            // again, dequeue, then ask the server for a launch config. The launch happens in the
            // response callback, so this loop does not wait for it and may dequeue the next item
            // first.
            Task.Run(async () =>
            {
                while (true)
                {
                    // Blocks a thread-pool thread for as long as the plugin is not logged in.
                    _pluginLoginedEvent.WaitOne();
                    try
                    {
                        _appletQueue.WaitNext();
                        // A zero timeout polls the event without blocking. If login lapsed while
                        // waiting for an item, ReleaseWait is called and the item is not dequeued,
                        // so it stays for the next pass.
                        if (_pluginLoginedEvent.WaitOne(TimeSpan.Zero) == false)
                        {
                            // 二次判断登录态，如果登录态失效，不处理
                            _appletQueue.ReleaseWait();
                            continue;
                        }
                        // From here this item is no longer in the queue, so queue-wide failure
                        // reports and Clear no longer include it.
                        var info = _appletQueue.Dequeue();
                        // 向第三方业务后台获取小游戏启动配置
                        AmsEventReport(info.iAdFrom, 4006090, info.sAdvId, info.config);
                        // The server is asked for a launch config keyed by the user id, app id and
                        // app path.
                        AD.GetPcMiniProgramLaunchConfigReq req = new AD.GetPcMiniProgramLaunchConfigReq
                        {
                            tId = FXService.Instance.UserId(),
                            wxAppId = info.config.wxAppId,
                            wxAppPath = info.config.wxAppPath
                        };
                        // OnCallRsp runs when the server replies. Its own try/finally reports any
                        // failure, because the loop iteration has already moved on.
                        var tafReq = new TafReq()
                        {
                            reqPack = WupHelper.MakeupPacket(req, "adui", "getPcMiniProgramLaunchConfig"),
                            OnCallRsp = (rsp) =>
                            {
                                // Stays false on every early return or exception, so the finally
                                // block reports those as failures with act code 1 and SDK code 6.
                                bool isCalledLaunch = false;
                                try
                                {
                                    // A nonzero iSuccess or a missing payload counts as failure;
                                    // the log shows only iSuccess.
                                    if (rsp.iSuccess != 0 || rsp.rspPack == null)
                                    {
                                        WXAppletLog.LogError($"[RunLaunchLoopOnce] GetPcMiniProgramLaunchConfigRsp fail: {rsp.iSuccess}");
                                        return;
                                    }
                                    // 回调
                                    var launchRsp = WupHelper.PacketToResp<AD.GetPcMiniProgramLaunchConfigRsp>(rsp.rspPack);
                                    if (launchRsp == null)
                                    {
                                        WXAppletLog.LogError("[RunLaunchLoopOnce] GetPcMiniProgramLaunchConfigRsp rsp is null");
                                        return;
                                    }
                                    // 由于OnAppletLaunch回调会先于LaunchApplet返回，所以这里先add再启动，防止先回调找不到
                                    info.LaunchTimeSpan = _stopWatch.Elapsed;
                                    // The entry is keyed by app id, so a second launch of the same
                                    // app before the first callback replaces the first entry.
                                    AddAppletAfterLaunchAdInfo(info.config.wxAppId, info);
                                    // 启动小游戏
                                    WXAppletLog.LogInfo("[RunLaunchLoopOnce] launch " + info.sAdvId);
                                    // The server's data is passed unchanged as the launch
                                    // argument; the result arrives in OnAppletLaunch through the
                                    // field-held delegate.
                                    int errorCode = WMPFWrapper.LaunchApplet(info.config.wxAppId, launchRsp.data, _launchCallback);
                                    if (errorCode != 0)
                                    {
                                        WXAppletLog.LogError($"[RunLaunchLoopOnce] LaunchApplet fail: {errorCode}");
                                        return;
                                    }
                                    isCalledLaunch = true;
                                }
                                catch (Exception ex)
                                {
                                    WXAppletLog.LogError("[RunLaunchLoopOnce] GetPcMiniProgramLaunchConfigRsp Exception: " + ex.Message);
                                }
                                finally
                                {
                                    if (isCalledLaunch == false)
                                    {
                                        // 如果还没有调用过启动小游戏，则认为启动失败
                                        int costTime = (int)(_stopWatch.Elapsed - info.StartTimeSpan).TotalMilliseconds;
                                        AmsEventReport(info.iAdFrom, 4006009, info.sAdvId, info.config, 1, costTime);
                                        ReportSdkResult(false, info.sAdvId, info.iAdFrom, info.config.wxAppId, 6);
                                    }
                                }
                            }
                        };
                        // 异步获取服务端配置，并且调用小游戏启动
                        NetService.Instance.Req(tafReq);
                    }
                    catch (Exception ex)
                    {
                        // An exception ends only the current iteration; the loop goes back to
                        // waiting for login.
                        WXAppletLog.LogError("RunLaunchLoopOnce WaitDequeueNext Exception: " + ex.Message);
                    }
                }
            });

            // 检查小游戏启动超时
            Task.Run(async () =>
            {
                try
                {
                    while (true)
                    {
                        // The dictionary is scanned every 5 ms for the life of the process.
                        await Task.Delay(5);
                        List<WXAppletAdInfo> timeoutList = new List<WXAppletAdInfo>();
                        // Expired entries are first collected and then removed after the scan,
                        // because a Dictionary cannot be changed while it is being enumerated.
                        lock (_lock)
                        {
                            // 超时时间2倍检查
                            foreach (var pair in _afterLaunchRepotInfo)
                            {
                                WXAppletAdInfo info = pair.Value;
                                // The limit is twice WmpfApiTimeout, which is 10 s, counted from
                                // the launch call, so time spent waiting for login or for the
                                // server config does not count toward it.
                                if (_stopWatch.Elapsed - info.LaunchTimeSpan > WmpfApiTimeout * 2)
                                {
                                    timeoutList.Add(info);
                                }
                            }
                            foreach (var info in timeoutList)
                            {
                                // Removing the entry under the lock means a late OnAppletLaunch
                                // finds nothing and only logs, so each launch is reported by
                                // exactly one of the two paths.
                                _afterLaunchRepotInfo.Remove(info.config.wxAppId);
                            }
                        }
                        // 汇报超时
                        foreach (var info in timeoutList)
                        {
                            WXAppletLog.LogError("LaunchApplet Timeout for advId: " + info.sAdvId + ", appId: " + info.config.wxAppId);
                            // Example: an item enqueued at 2 s and launched at 4 s expires at
                            // about 14.005 s and reports a cost of about 12005 ms.
                            int costTime = (int)(_stopWatch.Elapsed - info.StartTimeSpan).TotalMilliseconds;
                            // The expiry is reported with act code 2 and SDK code 8, outside the
                            // lock so reporting does not block the launch callback.
                            AmsEventReport(info.iAdFrom, 4006009, info.sAdvId, info.config, 2, costTime);
                            ReportSdkResult(false, info.sAdvId, info.iAdFrom, info.config.wxAppId, 8);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // An exception ends the expiry loop for good; only the log records it.
                    WXAppletLog.LogError("Check LaunchApplet Timeout Exception: " + ex.Message);
                }
            });
        }

        /// <summary>
        /// 小游戏启动回调
        /// 该接口是异步接口，返回值0表示启动请求已发送，结果将在 WmpfLaunchCallback 回调函数返回。 当返回错误码不为0时，同样也会调用 WmpfLaunchCallback 回调带上 错误码和错误信息，以保证此 WmpfLaunchCallback 回调的统一性。
        /// 每次调用LaunchApplet之前，需要先获取一次登录态，
        /// </summary>
        /// <param name="appIdPtr">小游戏appId</param>
        /// <param name="resultCode">结果码</param>
        /// <param name="errorDescPtr">错误信息</param>
        private void OnAppletLaunch(IntPtr appIdPtr, int resultCode, IntPtr errorDescPtr)
        {
            try
            {
                // Both native strings are read as UTF-8, and a null pointer gives a null string.
                string appId = Marshal.PtrToStringUTF8(appIdPtr);
                string errorDesc = Marshal.PtrToStringUTF8(errorDescPtr);
                WXAppletLog.LogInfo($"OnAppletLaunch appId: {appId}, resultCode: {resultCode}, errorDesc: {errorDesc}");
                // The entry is taken and removed in one locked step, so this callback and the
                // expiry loop never both report the same launch.
                var info = GetAndRemoveAppletAfterLaunchAdInfo(appId);
                if (info == null)
                {
                    WXAppletLog.LogError(appId == null ? "OnAppletLaunch appletAdinfo appId is null" : "OnAppletLaunch appletAdinfo not found for appId: " + appId);
                    return;
                }
                // Only resultCode 0 counts as success. Failure reports SDK code 7 and act code 0,
                // with the native code as origin.
                bool success = resultCode == 0;
                // Cost runs from enqueue to callback; for example, stamped at 0.5 s and answered
                // at 3.0 s gives 2500 ms.
                int costTime = (int)(_stopWatch.Elapsed - info.StartTimeSpan).TotalMilliseconds;
                if (success)
                {
                    // 汇报请求成功
                    ReportSdkResult(true, info.sAdvId, info.iAdFrom, info.config.wxAppId, 0);
                    AmsEventReport(info.iAdFrom, 4006008, info.sAdvId, info.config, 0, costTime);
                }
                else
                {
                    // 汇报调用SDK错误
                    ReportSdkResult(false, info.sAdvId, info.iAdFrom, info.config.wxAppId, 7);
                    AmsEventReport(info.iAdFrom, 4006009, info.sAdvId, info.config, 0, costTime, resultCode);
                }
                // 启动小游戏数据上报
                var report = info.startReport;
                // The started notice is sent only for successful launches that carried report
                // data.
                if (report != null && success)
                {
                    AppletGameHelper.Instance.AppletStarted(report.sWXAppId, report.bAppletGame, report.sGameName, report.sIcon, report.sLaunchFrom);
                }
            }
            catch (Exception ex)
            {
                WXAppletLog.LogError("OnAppletLaunch exception: " + ex.Message);
            }
        }

        // 注册插件进度回调
        private void RegisterPluginCallbacks()
        {
            // Both plugin callbacks are pointed at this helper, so progress drives the window and
            // installation resumes the login flow.
            _plugin.SetPluginDwonloadingAction(OnPluginDownloading);
            _plugin.SetPluginInstalledAction(OnPluginInstalled);
        }
        private void ShowDownloadingWnd(WXAppletAdInfo info)
        {
            RegisterPluginCallbacks();
            // Runs on the UI thread. Each call creates a new window, and _downloadWnd tracks only
            // the newest one, which progress updates and the install callback close.
            BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
            {
                // 关联进度
                var window = new WXSDKDownloadingWnd(info.config?.wxType ?? "");
                // 复用同一窗口，通过新的 UpdateProgress(progress) 更新进度
                _downloadWnd = window;
                window.Show();
            });
        }

        // 实现插件进度回调
        private void OnPluginDownloading(int progress)
        {
            // 切换到 UI 线程更新进度
            BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
            {
                try
                {
                    // Progress that arrives with no window open is dropped.
                    _downloadWnd?.UpdateProgress(progress);
                }
                catch (Exception ex)
                {
                    WXAppletLog.LogError("OnPluginDownloading exception: " + ex.Message);
                }
            });
        }
        /// <summary>
        /// async void because it is a plugin callback; every exception is caught here, since none
        /// would reach a caller.
        /// </summary>
        private async void OnPluginInstalled(bool success)
        {
            WXAppletLog.LogInfo($"OnPluginInstalled: {success}");
            try
            {
                // Closing the window and any toast happen on the UI thread, while the login or
                // failure path below continues on the callback thread.
                BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        if (_downloadWnd != null)
                        {
                            _downloadWnd.Close();
                            _downloadWnd = null;
                        }
                        if (!success)
                        {
                            MsgBoxService.ShowToast(new ToastOption()
                            {
                                ToastType = ToastType.Error,
                                ToastText = "加载小游戏/小程序组件失败，请重试"
                            });
                        }
                    }
                    catch (Exception ex)
                    {
                        WXAppletLog.LogError("OnPluginInstalled exception: " + ex.Message);
                    }
                });

                // On success, the items queued during the download are carried on by the same
                // login flow StartLaunchApplet uses.
                if (success)
                {
                    await EnsureWmpfLogin();
                }
                else
                {
                    // On failure every queued item is reported with code 2 and the queue is
                    // emptied.
                    ReportSdkFailResultForQueue(2);
                    _appletQueue.Clear();
                }
            }
            catch (Exception ex)
            {
                WXAppletLog.LogError("OnPluginInstalled exception: " + ex.Message);
            }
        }

        #endregion

        #region AppletAdInfo Cache
        // 添加启动小游戏的广告信息到缓存字典
        private void AddAppletAfterLaunchAdInfo(string appId, WXAppletAdInfo info)
        {
            // Indexer assignment overwrites, so a duplicate app id keeps only the newest entry.
            lock (_lock)
            {
                _afterLaunchRepotInfo[appId] = info;
            }
        }

        // 获取并且移除启动一个小游戏的广告信息
        private WXAppletAdInfo GetAndRemoveAppletAfterLaunchAdInfo(string appId)
        {
            // Returns null for an unknown or already-expired app id.
            lock (_lock)
            {
                if (_afterLaunchRepotInfo.TryGetValue(appId, out WXAppletAdInfo info))
                {
                    _afterLaunchRepotInfo.Remove(appId);
                    return info;
                }
                return null;
            }
        }

        #endregion

        #region Report
        /// <summary>
        /// Serialized by property name: ts is milliseconds since the epoch, ei is the event id and
        /// biz carries the ad fields.
        /// </summary>
        public class EventInfo
        {
            public long ts { get; set; }
            public long ei { get; set; }
            public BizInfo biz { get; set; }
        }

        /// <summary>
        /// Same shape as EventInfo, but with a biz block that also carries act_code,
        /// origin_error_code and cost_time.
        /// </summary>
        public class EventInfoV2
        {
            public long ts { get; set; }
            public long ei { get; set; }
            public BizInfoWithActCode biz { get; set; }
        }

        /// <summary>
        /// Defaults stay when no WXAdConfig is given; wx_type 2 is also kept when wxType is not an
        /// integer.
        /// </summary>
        public class BizInfo
        {
            public string aid { get; set; } = "";
            public string traceid { get; set; } = "";
            public string pid { get; set; } = "";
            public int wx_type { get; set; } = 2;
            public int wx_sdk_type { get; set; } = 1;
            public string wx_sdk_ver { get; set; } = "";
            public string net_log_id { get; set; } = "";
        }

        /// <summary>
        /// The extra fields are filled only when a WXAdConfig is supplied; otherwise they serialize
        /// as 0.
        /// </summary>
        public class BizInfoWithActCode
        {
            public int act_code { get; set; }
            public int origin_error_code { get; set; }
            public int cost_time { get; set; }
            public string aid { get; set; } = "";
            public string traceid { get; set; } = "";
            public string pid { get; set; } = "";
            public int wx_type { get; set; } = 2;
            public int wx_sdk_type { get; set; } = 1;
            public string wx_sdk_ver { get; set; } = "";
            public string net_log_id { get; set; } = "";
        }

        /// <summary>
        /// Envelope with one event; the fixed defaults are sent unchanged, and av and wmpf_sdk_ver
        /// are filled per report.
        /// </summary>
        public class WXAmsEventInfo
        {
            public List<EventInfo> events { get; set; }
            public int ct { get; set; } = 1;
            public int os { get; set; } = 2;
            public string av { get; set; } = "";
            public int sdk_st { get; set; } = 2;
            public string wmpf_sdk_ver { get; set; } = "";
            public string pkg { get; set; } = "custom_define.zenterix.pc";
        }

        /// <summary>
        /// Same envelope as WXAmsEventInfo, carrying the V2 event shape.
        /// </summary>
        public class WXAmsEventInfoV2
        {
            public List<EventInfoV2> events { get; set; }
            public int ct { get; set; } = 1;
            public int os { get; set; } = 2;
            public string av { get; set; } = "";
            public int sdk_st { get; set; } = 2;
            public string wmpf_sdk_ver { get; set; } = "";
            public string pkg { get; set; } = "custom_define.zenterix.pc";
        }

        /// <summary>
        /// 汇报启动小游戏结果, 0000002号表
        /// </summary>
        /// <param name="success"></param>
        /// <param name="adId"></param>
        /// <param name="adSource"></param>
        /// <param name="wxAppId"></param>
        /// <param name="errorcode"></param>
        private void ReportSdkResult(bool success, string adId, int adSource, string wxAppId, int errorcode)
        {
            // result is "1" or "0" and error_code is the caller's stage code; pcwx_login is read
            // at the moment of reporting.
            var eventProps = new List<Tuple<string, string>>
            {
                new Tuple<string, string>("result", success ? "1" : "0"),
                new Tuple<string, string>("error_code", errorcode.ToString()),
                new Tuple<string, string>("adid", adId),
                new Tuple<string, string>("adsource", adSource.ToString()),
                new Tuple<string, string>("wxa_appid", wxAppId),
                new Tuple<string, string>("trigger_type", "4"),
                new Tuple<string, string>("pcwx_login", JSSDKWrapper.HasLoginWeChat() ? "1" : "0")
            };
            // The value is empty; all data travels as props.
            WelriTo.ReportEventWithPropParam("state/wechat_game_sdkresult", value: "", propsParam: eventProps);
        }

        /// <summary>
        /// 汇报启动拉起微信登录, 0000002号表
        /// </summary>
        /// <param name="adId"></param>
        /// <param name="adSource"></param>
        /// <param name="wxAppId"></param>
        private void ReportOpenWxLogin(string adId, int adSource, string wxAppId)
        {
            // Same event as ReportSdkResult, with result "2" and error_code "0" marking that the
            // login window was opened.
            var eventProps = new List<Tuple<string, string>>
            {
                new Tuple<string, string>("result", "2"),
                new Tuple<string, string>("error_code", "0"),
                new Tuple<string, string>("adid", adId),
                new Tuple<string, string>("adsource", adSource.ToString()),
                new Tuple<string, string>("wxa_appid", wxAppId),
                new Tuple<string, string>("trigger_type", "4"),
                new Tuple<string, string>("pcwx_login", JSSDKWrapper.HasLoginWeChat() ? "1" : "0")
            };
            WelriTo.ReportEventWithPropParam("state/wechat_game_sdkresult", value: "", propsParam: eventProps);
        }

        /// <summary>
        /// 汇报启动小游戏结果 for queue
        /// </summary>
        private void ReportSdkFailResultForQueue(int errorCode)
        {
            try
            {
                // Reads without removing; callers clear the queue afterwards. The same code is
                // reported for each queued item.
                var list = _appletQueue.PeekAll();
                foreach (var info in list)
                {
                    ReportSdkResult(false, info.sAdvId, info.iAdFrom, info.config.wxAppId, errorCode);
                }
            }
            catch (Exception ex)
            {
                WXAppletLog.LogError("ReportSdkResultCombine Exception: " + ex.Message);
            }
        }

        /// <summary>
        /// 汇报登录失败 for queue
        /// </summary>
        private void AMSReportWmpfLoginFailForQueue(int actCode, int errorCode)
        {
            try
            {
                var list = _appletQueue.PeekAll();
                foreach (var info in list)
                {
                    // One login-fail event per queued item, with cost 0; items from a source other
                    // than 0 are dropped inside AmsEventReport.
                    AmsEventReport(info.iAdFrom, 4006091, info.sAdvId, info.config, actCode, 0, errorCode);
                }
            }
            catch (Exception ex)
            {
                WXAppletLog.LogError("AMSReportWmpfLogin Exception: " + ex.Message);
            }
        }

        /// <summary>
        /// 获取ams上报sdk wxType:2
        /// </summary>
        /// <param name="lEventId"></param>
        /// <param name="extraInfo"></param>
        /// <returns></returns>
        private string GetAmsReportEventJson(long lEventId, WXAdConfig extraInfo)
        {
            // An exception yields an empty string, which AmsEventReport still passes on.
            string amsJson = "";
            try
            {
                var info = new WXAmsEventInfo();

                info.av = FXService.Instance.ExeVersion;
                // 版本号设置为当前使用的插件版本号
                info.wmpf_sdk_ver = GetSdkVersion();
                // If building the event fails, events stays null and the envelope is still
                // serialized.
                var evInfo = GenerateEventInfo(lEventId, extraInfo);
                if (evInfo != null)
                {
                    info.events = new List<EventInfo>();
                    info.events.Add(evInfo);
                }
                // Property names are written exactly as declared, because no naming policy is
                // configured.
                amsJson = JsonSerializer.Serialize(info);
            }
            catch { }
            return amsJson;
        }

        /// <summary>
        /// 获取ams上报sdk wxType:2
        /// </summary>
        /// <param name="lEventId"></param>
        /// <param name="iActCode"></param>
        /// <param name="extraInfo"></param>
        /// <param name="iCostTime"></param>
        /// <param name="iOriginErrorCode"></param>
        /// <returns></returns>
        private string GetAmsReportEventJsonV2(long lEventId, int iActCode, WXAdConfig extraInfo, int iCostTime, int iOriginErrorCode)
        {
            string amsJson = "";
            try
            {
                var info = new WXAmsEventInfoV2();

                info.av = FXService.Instance.ExeVersion;
                // 版本号设置为当前使用的插件版本号
                info.wmpf_sdk_ver = GetSdkVersion();
                // Identical to the V1 builder apart from the event type and the extra fields
                // passed on.
                var evInfo = GenerateEventInfoV2(lEventId, iActCode, extraInfo, iCostTime, iOriginErrorCode);
                if (evInfo != null)
                {
                    info.events = new List<EventInfoV2>();
                    info.events.Add(evInfo);
                }
                amsJson = JsonSerializer.Serialize(info);
            }
            catch { }
            return amsJson;
        }

        private EventInfo GenerateEventInfo(long lEventId, WXAdConfig extraInfo)
        {
            try
            {
                EventInfo eventInfo = new EventInfo();

                // The epoch is converted to local time and subtracted from local now, giving
                // milliseconds since the epoch.
                DateTime origin = TimeZoneInfo.ConvertTime(new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc), TimeZoneInfo.Local);
                eventInfo.ts = (long)(DateTime.Now - origin).TotalMilliseconds;

                eventInfo.ei = lEventId;
                eventInfo.biz = new BizInfo();
                // With a null config, only ts and ei are meaningful and biz keeps its defaults.
                if (extraInfo != null)
                {
                    eventInfo.biz.aid = extraInfo.wxAppAdId;
                    eventInfo.biz.traceid = extraInfo.wxAppTraceId;
                    eventInfo.biz.pid = extraInfo.wxAppPosId;
                    eventInfo.biz.net_log_id = extraInfo.wxAppNetLogId;
                    eventInfo.biz.wx_sdk_ver = GetSdkVersion();
                    int type = 2;
                    // wxType "3" gives 3. A non-numeric or null wxType keeps 2, because the failed
                    // parse's 0 is never assigned.
                    if (int.TryParse(extraInfo.wxType, out type))
                    {
                        eventInfo.biz.wx_type = type;
                    }
                }

                return eventInfo;
            }
            catch
            { }
            // Reached only when an exception is swallowed.
            return null;
        }

        private EventInfoV2 GenerateEventInfoV2(long lEventId, int iActCode, WXAdConfig extraInfo, int iCostTime, int iOriginErrorCode)
        {
            try
            {
                EventInfoV2 eventInfo = new EventInfoV2();

                DateTime origin = TimeZoneInfo.ConvertTime(new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc), TimeZoneInfo.Local);
                eventInfo.ts = (long)(DateTime.Now - origin).TotalMilliseconds;

                eventInfo.ei = lEventId;
                eventInfo.biz = new BizInfoWithActCode();
                if (extraInfo != null)
                {
                    eventInfo.biz.aid = extraInfo.wxAppAdId;
                    eventInfo.biz.traceid = extraInfo.wxAppTraceId;
                    eventInfo.biz.pid = extraInfo.wxAppPosId;
                    eventInfo.biz.net_log_id = extraInfo.wxAppNetLogId;

                    // Set only when a config is present, so a null config drops the act code and
                    // cost as well.
                    eventInfo.biz.act_code = iActCode;
                    eventInfo.biz.wx_sdk_ver = GetSdkVersion();
                    eventInfo.biz.cost_time = iCostTime;
                    eventInfo.biz.origin_error_code = iOriginErrorCode;
                    int type = 2;
                    if (int.TryParse(extraInfo.wxType, out type))
                    {
                        eventInfo.biz.wx_type = type;
                    }
                }

                return eventInfo;
            }
            catch
            { }
            return null;
        }

        private void AmsEventReport(int iAdFrom, long lEid, string sAdId, WXAdConfig extraInfo, int iActCode = -1, int iCostTime = 0, int iOriginErrorCode = 0)
        {
            try
            {
                // Only source 0 is reported; any other source returns before any JSON is built.
                if (iAdFrom != 0)
                {
                    return;
                }
                string amsJson = "";
                // The default act code of -1 selects the V1 format without act, cost or origin
                // fields; any act code of 0 or above selects V2.
                if (iActCode <= -1)
                {
                    amsJson = GetAmsReportEventJson(lEid, extraInfo);
                }
                else
                {
                    amsJson = GetAmsReportEventJsonV2(lEid, iActCode, extraInfo, iCostTime, iOriginErrorCode);
                }
                // With no subscriber nothing is sent. The subscriber receives the JSON, the tag
                // "WMPF", the ad id, the event id and the act code.
                AMSPostReport?.Invoke(amsJson, "WMPF", sAdId, lEid, iActCode);
            }
            catch (Exception ex)
            {
                WXAppletLog.LogError($"[WMPF] DoPCAmsExtraClickReportAsync error! id:{sAdId}, msg:{ex.Message}");
            }
        }
        #endregion

        #region Persistent
        /// <summary>
        /// 本地配置信息
        /// </summary>
        public class LocalConfigInfo
        {
            /// <summary>
            /// 上次微信登录的日期 yyyy-MM-dd
            /// </summary>
            public string LastLoginWXDate { get; set; } = "";
        }

        /// <summary>
        /// 最近30天是否登录过微信
        /// </summary>
        internal bool IsEverLoginWXLast30Day()
        {
            try
            {
                // With no stored date, the answer is false and nothing is cached.
                if(string.IsNullOrWhiteSpace(sLastLoginWXDateTime))
                {
                    return false;
                }
                // Repeat calls on the same calendar day return the cached answer without parsing
                // again.
                string sDate = DateTime.Now.ToString(kDateTimeFormat);
                if (sDate == sLastCheckLoginTime)
                {
                    return bEverLoginWXLast30Day;
                }
                // The parse result is ignored; a malformed date becomes DateTime.MinValue, giving
                // a huge span and a false answer.
                DateTime.TryParseExact(sLastLoginWXDateTime, kDateTimeFormat, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out DateTime lastLoginWXDate);
                // A stored date later than now returns true without updating the cache.
                if (lastLoginWXDate.Ticks > DateTime.Now.Ticks)
                {
                    return true;
                }
                // The stored date is midnight of its day. At 23:00 of the 29th day after it, the
                // span is about 29.96 days and gives true; at noon of the 30th day it is 30.5 days
                // and gives false.
                TimeSpan sp = DateTime.Now - lastLoginWXDate;
                sLastCheckLoginTime = sDate;
                bEverLoginWXLast30Day = sp.TotalDays <= 30;
                return bEverLoginWXLast30Day;
            }
            catch(Exception ex)
            {
                WXAppletLog.LogError("IsEverLoginWXLast30Day Exception:" + ex.Message);
            }
            return false;
        }


        /// <summary>
        /// 记录微信登录
        /// </summary>
        private void MarkLoginWXSuccess()
        {
            try
            {
                string date = DateTime.Now.ToString(kDateTimeFormat);
                // A second login on the same day neither changes state nor rewrites the file.
                if(sLastLoginWXDateTime == date)
                {
                    return;
                }
                WXAppletLog.LogInfo($"update last login wx date, old:" + sLastCheckLoginTime + ", new:" + date);
                // Updates the cache directly, so IsEverLoginWXLast30Day answers true for the rest
                // of today without recomputing.
                sLastLoginWXDateTime = date;
                sLastCheckLoginTime = date;
                bEverLoginWXLast30Day = true;
                // Save failures are logged; the in-memory date is still updated.
                SaveConfig();
            }
            catch (Exception ex)
            {
                WXAppletLog.LogError("MarkLoginWX Exception:" + ex.Message);
            }
        }

        /// <summary>
        /// 从本地加载配置
        /// </summary>
        private void LoadConfig()
        {
            try
            {
                // With no file, nothing is loaded and sLastLoginWXDateTime stays empty.
                if (File.Exists(sConfigPath) == false)
                {
                    return;
                }
                string json = "";
                using (StreamReader sr = new StreamReader(sConfigPath))
                {
                    json = sr.ReadToEnd();
                }
                // A JSON null yields a null config and is ignored, while malformed JSON throws and
                // is logged.
                var config = JsonSerializer.Deserialize<LocalConfigInfo>(json);
                if (config == null)
                {
                    return;
                }
                sLastLoginWXDateTime = config.LastLoginWXDate;
            }
            catch (Exception ex)
            {
                WXAppletLog.LogError("LoadConfig error:" + ex.Message);
            }
            finally
            {
                // Logs the date in effect, whether or not loading succeeded.
                WXAppletLog.LogInfo("LastLoginWXDate:" + sLastLoginWXDateTime);
            }
        }

        /// <summary>
        /// 保存配置到本地
        /// </summary>
        private void SaveConfig()
        {
            try
            {
                // The old file is deleted before writing, and the folder is created if missing.
                if (File.Exists(sConfigPath))
                {
                    File.Delete(sConfigPath);
                }
                if (Directory.Exists(sConfigDir) == false)
                {
                    Directory.CreateDirectory(sConfigDir);
                }
                var config = new LocalConfigInfo() { LastLoginWXDate = sLastLoginWXDateTime };
                string json = JsonSerializer.Serialize(config);
                // CreateText writes a fresh file containing only the serialized date.
                using (var sr = File.CreateText(sConfigPath))
                {
                    sr.Write(json);
                    sr.Flush();
                }
            }
            catch (Exception ex)
            {
                WXAppletLog.LogError("SaveConfig Exception:" + ex.Message);
            }
        }
        #endregion

        #region Async method
        private void OnWmpfGetUserInfoForAsync(WmpfLoginStatus loginStatus, WmpfLoginType loginType, ulong uin, WmpfLoginScene loginScene, IntPtr userData)
        {
            try
            {
                WXAppletLog.LogInfo($"[OnWmpfGetUserInfoForAsync] LoginStatus: {loginStatus}");
                // userData is the GCHandle pointer made by GetLoginStatusAsync; it is turned back
                // into the handle to reach the waiting TaskCompletionSource.
                var userDataHandle = GCHandle.FromIntPtr(userData);
                if (userDataHandle.Target == null)
                {
                    WXAppletLog.LogError($"[OnWmpfGetUserInfoForAsync] handle target is null");
                    return;
                }
                var task = (TaskCompletionSource<WmpfLoginStatus>)userDataHandle.Target;
                // Completes the awaited task; if the caller has already timed out, the result is
                // set but nobody reads it.
                task.SetResult(loginStatus);
                // The handle is freed only after the result is set; nothing else frees it.
                userDataHandle.Free();
            }
            catch (Exception ex)
            {
                WXAppletLog.LogError("[OnWmpfGetUserInfoForAsync] Exception: " + ex.Message);
            }
        }
        private void OnWmpfLoginForAsync(WmpfLoginType loginType, int errorCode, IntPtr respPb, int respLen, IntPtr userData)
        {
            try
            {
                WXAppletLog.LogInfo($"[OnWmpfLoginForAsync] WmpfLoginType: {loginType}, errorCode: {errorCode}");
                var userDataHandle = GCHandle.FromIntPtr(userData);
                if (userDataHandle.Target == null)
                {
                    WXAppletLog.LogError($"[OnWmpfLoginForAsync] handle target is null");
                    return;
                }
                // The target must be the TaskCompletionSource<int> allocated by AutoLoginAync or
                // ThirdAppLoginAync.
                var task = (TaskCompletionSource<int>)userDataHandle.Target;
                // Completes the waiting call with the raw native code, which that call maps to
                // Success (0) or Failed.
                task.SetResult(errorCode);
                userDataHandle.Free();
            }
            catch (Exception ex)
            {
                WXAppletLog.LogError("[OnWmpfLoginForAsync] Exception: " + ex.Message);
            }
        }
        /// <summary>
        /// EnsureWmpfLogin maps Timeout to SDK code 8, and ApiError to 3.
        /// </summary>
        private enum GetLoginStatusResult
        {
            Success = 0,
            ApiError = 1,
            Timeout = 2,
        }
        /// <summary>
        /// 异步GetLoginStatus
        /// </summary>
        /// <returns></returns>
        private async ValueTask<(WmpfLoginStatus status, GetLoginStatusResult result)> GetLoginStatusAsync(TimeSpan timeout)
        {
            try
            {
                var getUserInfoTCS = new TaskCompletionSource<WmpfLoginStatus>();
                // GCHandle.Alloc keeps the completion source reachable while only native code
                // holds its pointer.
                var pGetUserInfoTCS = GCHandle.ToIntPtr(GCHandle.Alloc(getUserInfoTCS));
                // A nonzero return means no callback is expected, so the method returns at once
                // without waiting.
                int errorCode = WMPFWrapper.GetUserInfo(_getUserInfoCallbackForAsync, pGetUserInfoTCS);
                if (errorCode != 0)
                {
                    WXAppletLog.LogError($"[GetLoginStatusAsync] GetUserInfo Failed: {errorCode}");
                    return (WmpfLoginStatus.kIlinkLoginUnknown, GetLoginStatusResult.ApiError);
                }
                var timeOutTask = Task.Delay(timeout);
                // Races the callback against the timeout; on timeout the status is
                // kIlinkLoginUnknown and the result is Timeout.
                if (await Task.WhenAny(getUserInfoTCS.Task, timeOutTask) == timeOutTask)
                {
                    WXAppletLog.LogError("[GetLoginStatusAsync] GetUserInfo timeout");
                    return (WmpfLoginStatus.kIlinkLoginUnknown, GetLoginStatusResult.Timeout);
                }
                // The task has already completed here, so the await returns the status
                // immediately.
                return (await getUserInfoTCS.Task, GetLoginStatusResult.Success);
            }
            catch (Exception ex)
            {
                WXAppletLog.LogError("[GetLoginStatusAsync] Exception: " + ex.Message);
                return (WmpfLoginStatus.kIlinkLoginUnknown, GetLoginStatusResult.ApiError);
            }
        }

        /// <summary>
        /// 异步自动登录
        /// </summary>
        /// <returns></returns>
        private async ValueTask<(LoginResult result, int apiErrorcode)> AutoLoginAync(TimeSpan timeout)
        {
            try
            {
                var loginTCS = new TaskCompletionSource<int>();
                var pLoginTCS = GCHandle.ToIntPtr(GCHandle.Alloc(loginTCS));
                // Same pattern as the status query: the pointer is passed as user data and
                // completed by OnWmpfLoginForAsync.
                int errorCode = WMPFWrapper.AutoLogin(_loginCallbackForAsync, pLoginTCS);
                if (errorCode != 0)
                {
                    WXAppletLog.LogError($"[AutoLoginAync] AutoLogin Failed: {errorCode}");
                    return (LoginResult.ApiError, 0);
                }
                var timeOutTask = Task.Delay(timeout);
                if (await Task.WhenAny(loginTCS.Task, timeOutTask) == timeOutTask)
                {
                    WXAppletLog.LogError("[AutoLoginAync] timeout");
                    return (LoginResult.Timeout, 0);
                }
                var loginResult = await loginTCS.Task;
                // A callback code of 0 gives (Success, 0), and code 12 gives (Failed, 12);
                // refusal, timeout and exceptions report 0 as the native code.
                return (loginResult == 0 ? LoginResult.Success : LoginResult.Failed, loginResult);
            }
            catch (Exception ex)
            {
                WXAppletLog.LogError("[AutoLoginAync] Exception: " + ex.Message);
                return (LoginResult.ApiError, 0);
            }
        }

        /// <summary>
        /// 异步第三方业务登录
        /// </summary>
        /// <returns></returns>
        private async ValueTask<(LoginResult result, int apiErrorcode)> ThirdAppLoginAync(string loginBuffer, TimeSpan timeout)
        {
            try
            {
                var loginTCS = new TaskCompletionSource<int>();
                var pLoginTCS = GCHandle.ToIntPtr(GCHandle.Alloc(loginTCS));
                // The buffer comes from LoginService and is passed through unchanged; result
                // mapping matches AutoLoginAync.
                int errorCode = WMPFWrapper.ThirdAppLogin(loginBuffer, _loginCallbackForAsync, pLoginTCS);
                if (errorCode != 0)
                {
                    WXAppletLog.LogError($"[ThirdLoginAync] ThirdLogin Failed: {errorCode}");
                    return (LoginResult.ApiError, 0);
                }
                var timeOutTask = Task.Delay(timeout);
                if (await Task.WhenAny(loginTCS.Task, timeOutTask) == timeOutTask)
                {
                    WXAppletLog.LogError("[ThirdLoginAync] timeout");
                    return (LoginResult.Timeout, 0);
                }
                var loginResult = await loginTCS.Task;
                return (loginResult == 0 ? LoginResult.Success : LoginResult.Failed, loginResult);
            }
            catch (Exception ex)
            {
                WXAppletLog.LogError("[ThirdLoginAync] Exception: " + ex.Message);
                return (LoginResult.ApiError, 0);
            }
        }

        /// <summary>
        /// 查询微信是否已经在线（可以启动小游戏）
        /// </summary>
        /// <returns></returns>
        public async ValueTask<bool> IsWmpfLoginedAsync()
        {
            // The checks run from cheapest to costliest: OS, install, host load, status query and
            // possibly an auto login.
            try
            {
                if (CanUsePlugin() == false)
                {
                    WXAppletLog.LogError($"[IsWmpfLoginedAsync] plugin not support");
                    return false;
                }
                if (_plugin.PluginEnable() == false)
                {
                    WXAppletLog.LogError($"[IsWmpfLoginedAsync] plugin not enable");
                    return false;
                }
                // May perform the one-shot host load, whose outcome then holds for the rest of the
                // instance.
                if (EnsureWmpfHostLoaded() == false)
                {
                    WXAppletLog.LogError($"[IsWmpfLoginedAsync] plugin not loaded");
                    return false;
                }

                // 查询登录态，如果已登录，直接返回
                var (status, getStatusResult) = await GetLoginStatusAsync(WmpfApiTimeout);
                // A failed or timed-out status query gives kIlinkLoginUnknown and falls through to
                // false.
                if (status == WmpfLoginStatus.kIlinkLoginOk)
                {
                    return true;
                }
                else if (status == WmpfLoginStatus.kIlinkRequireAutoLogin)
                {
                    // An auto login made here does not set the login event, so it does not release
                    // the launch loop by itself.
                    var (loginResult, loginErrorcode) = await AutoLoginAync(WmpfApiTimeout);
                    return loginResult == LoginResult.Success;
                }
                return false;
            }
            catch (Exception ex)
            {
                WXAppletLog.LogError($"[IsWmpfLoginedAsync] Exception: " + ex.Message);
                return false;
            }
        }
        #endregion
    }
}
