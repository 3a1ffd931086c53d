/*
 * Drives the client's self-update for the whole process through one lazily created instance. It
 * listens on a message bus for server config, connection, login and LAN-transfer messages, asks
 * the remote getMobileUpdateInfo service for update info, and then picks a silent, popup, red-dot
 * or forced path. Update info is fetched when the long connection first comes up and then by a
 * periodic loop, and it is kept in _updateInfo, which ToUpdate, ExecUpdate and the notice helpers
 * all read. Installation runs in a separate updater process that ToUpdateLib starts with a Base64
 * Jce parameter blob, after waiting briefly on events set by the server-config and login messages.
 * Silent updates may first try a LAN P2P fetch guarded by a timeout timer, and fall back once
 * through PerformOriOperation.
 */
using BelvaTra;
using BelvaTra.Management;
using BelvaTra.MsgBus;
using BelvaTra.Net;
using BelvaTra.Report;
using BelvaTra.Tools;
using BelvaTra.UI;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using System.Windows;
using System.Windows.Threading;
using Zenterix.Update.Player;
using VelreNex.WelriVo;
using VelreNex.NORRORIA;
using VelreNex.NORRORIA.SecPack;
using VelreNex.SolvoVo;
using Wup;
using QuaviNia.Utility;

namespace Zenterix.Update.ViewModel
{
    using System.Diagnostics;
    using System.Reflection;


    using Wup.Jce;

    /// <summary>
    /// 系统更新ViewModel类
    /// </summary>
    public class UpdateVM : ViewModelBase
    {
        /// <summary>显示当前版本</summary>
        private string _currentVersion = ToVersionContent("1.0.0.0", "当前版本");

        /// <summary>显示最大版本</summary>
        private string _updateVersion = ToVersionContent("5.0.0.0", "最新版本");

        /// <summary>
        /// 客户端当前版本
        /// </summary>
        private string _srcVersion;

        /// <summary>
        /// Only SecDownloadRsp messages whose sTaskGuid equals this value are reported as
        /// silent-update success or failure in SetBusRecv.
        /// </summary>
        private string m_sSilentUpdateGuid = "";

        /// <summary>
        /// Latest getMobileUpdateInfo response. It stays null until a response arrives, is replaced
        /// on every response by _reqBackDo, and is replaced by DoubleCheckUpdateInfo only under
        /// that method's conditions.
        /// </summary>
        private ZENTERIX.GetMobileUpdateInfoRsp _updateInfo = null;

        /// <summary>
        /// Parsed from P2pConfigRsp. CanUseP2p needs both its global enable flag and the business
        /// entry named by _p2pBusinessName to be 1.
        /// </summary>
        private P2pConfig _p2pConfig = null;

        /// <summary>
        /// Set when a HYLanTaskReadyRecv message arrives. The P2P timeout timer reads it together
        /// with _dP2pTransProgress to decide whether to fall back.
        /// </summary>
        private bool _bP2pHasTrans = false;

        /// <summary>
        /// Once-only guard that keeps PerformOriOperation to a single fallback per P2P attempt.
        /// StartP2pUpdate resets it for each new attempt.
        /// </summary>
        private bool _bOriPerformed = false;

        /// <summary>
        /// Last progress value from HYLanTaskProgressUpdate. A value of 0 or less when the timer
        /// fires counts as no transfer.
        /// </summary>
        private double _dP2pTransProgress = 0;

        /// <summary>
        /// One-shot watchdog for the LAN search. StartP2pUpdate replaces it for each attempt, and
        /// the timer stops itself in its Elapsed handler.
        /// </summary>
        private System.Timers.Timer _p2pTimeoutTimer;

        /// <summary>
        /// Base folder for update data. It holds versionConfig.ini and one save folder per new
        /// version, and both paths are passed to the updater process.
        /// </summary>
        private string _silenceUpdatePath = FXService.Instance.AppBasePath + "ZenterixUpdate\\";

        /// <summary>更新提示文本信息</summary>
        private string _sUpdateText = "";

        /// <summary>
        /// Ini file whose "version" key in section "RedPointCtrl" records the version whose red dot
        /// was already shown.
        /// </summary>
        private string _versionConfigPath = "";

        /// <summary>
        /// Lower-cased package MD5 from the update info. It is used both as the LAN task id and as
        /// the cached file name.
        /// </summary>
        private string _p2pTaskId = "";

        /// <summary>
        /// Cache folder under the user temp path where LAN-fetched packages are saved and looked up
        /// by MD5 name.
        /// </summary>
        private string _p2pCachePath = "";

        /// <summary>
        /// Tag sent with HYLanTaskReq and matched in OnHYLanSearchResource, so only searches
        /// carrying this tag are answered from the cache.
        /// </summary>
        private string _p2pUserdata = "liveupgrade";

        /// <summary>
        /// Name of the entry in _p2pConfig.business that must be enabled for CanUseP2p to return
        /// true.
        /// </summary>
        private string _p2pBusinessName = "update";

        /// <summary>
        /// P2P timeout passed to the updater process. It starts at 30 and HandleP2PConfig replaces
        /// it only with positive values.
        /// </summary>
        private int _updateP2PTimeoutMinutes = 30;

        /// <summary>
        /// Manual-reset event, so once set it stays signalled. It is set after every AppServerCfg
        /// message, even if handling throws; WaitNecessaryInfo waits on it up to 3 s and the check
        /// loop up to 5 s.
        /// </summary>
        private readonly ManualResetEvent _serverConfigEvent = new ManualResetEvent(false);

        /// <summary>
        /// Set on any LoginStateNotice. WaitNecessaryInfo waits on it for up to 2 s, and only when
        /// file P2P is enabled.
        /// </summary>
        private readonly ManualResetEvent _loginChangeEvent = new ManualResetEvent(false);

        /// <summary>
        /// u400
        /// </summary>
        public bool bHasReqCfg = false;

        /// <summary>
        /// 是否使用P2P下载更新包
        /// </summary>
        private bool _updateUseFileP2P = false;

        /// <summary>
        /// Notice window currently on screen, or null. The window's Closing handler resets it.
        /// </summary>
        private UpdateNoticeWnd _updateNoticeWnd = null;

        /// <summary>
        /// Named mutex owned while the popup is pending or shown, so the popup appears in only one
        /// process. It is released through DisposeMutexUpdateNotice.
        /// </summary>
        private Mutex _mutexUpdateNotice;

        /// <summary>
        /// Minutes between scheduled checks, written from the server strategy. It starts at 0, and
        /// a value of 0 or less makes the check loop exit.
        /// </summary>
        private int _checkUpdateIntervalMinutes;

        /// <summary>
        /// Ensures StartCheckUpdateLoop starts only one background loop. It is never cleared, so a
        /// loop that has exited is not restarted.
        /// </summary>
        private bool _checkUpdateLoopStarted = false;

        /// <summary>
        /// Guards the interval and the loop-started flag, which bus callbacks and the background
        /// loop touch from different threads.
        /// </summary>
        private readonly object _checkUpdateLock = new object();

        /// <summary>
        /// 构造函数
        /// </summary>
        private UpdateVM()
        {
            // Any failure here is logged and swallowed, so the singleton is still built, though
            // possibly with empty paths.
            try
            {
                this._srcVersion = FXService.Instance.ExeVersion;
                this._versionConfigPath = Path.Combine(_silenceUpdatePath, "versionConfig.ini");
                // Assigned through the property, not the field, so bound views get the change
                // notification.
                CurrentVersion = ToVersionContent(FXService.Instance.ExeVersion, "当前版本");
                // The callback must be in place before Register so that every message delivered to
                // the bus reaches SetBusRecv.
                this.m_bus.InvokeBusRecv = this.SetBusRecv;
                MsgService.Register(m_bus);

                //监听下载播放器消息
                var playerUpModel = PlayerUpdateHelper.Instance;
                // Player download requests raised by PlayerUpdateHelper are forwarded to the bus
                // by OnDownloadReq.
                playerUpModel.downloadAct += this.OnDownloadReq;

                // Cache folder under the user temp path, e.g. "...\Temp\HYUpdate\".
                // CheckLocalFileExist and the LAN task handlers use it.
                this._p2pCachePath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "HYUpdate\\");
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// 显示单例对象
        /// </summary>
        public static UpdateVM Instance
        {
            get
            {
                // Lazy creates the instance on first access, and its default mode runs the private
                // constructor only once even under concurrent access.
                return LazyInstance.Value;
            }
        }

        private static string ToVersionContent(string version, string prefix)
        {
            return prefix + ("：v" + version);
        }

        public string UpdateEventDesc()
        {
            if (this._updateInfo == null)
            {
                return "";
            }
            return this._srcVersion + "-" + this._updateInfo.sNewVersion;
        }

        /// <summary>
        /// 当前客户端版本
        /// </summary>
        public string CurrentVersion
        {
            get
            {
                return this._currentVersion;
            }

            set
            {
                this.Set(ref this._currentVersion, value);
            }
        }

        /// <summary>
        /// 可更新版本
        /// </summary>
        public string UpdateVersion
        {
            get
            {
                return this._updateVersion;
            }

            set
            {
                this.Set(ref this._updateVersion, value);
            }
        }

        /// <summary>
        /// 提示信息
        /// </summary>
        public string sUpdateText
        {
            get
            {
                return this._sUpdateText;
            }

            set
            {
                this.Set(ref this._sUpdateText, value);
            }
        }



        /// <summary>
        /// Releases the popup mutex handle if one is held. It is called when the notice window
        /// closes or fails to open, so another process can show the notice later.
        /// </summary>
        public void DisposeMutexUpdateNotice()
        {
            try
            {
                _mutexUpdateNotice?.Dispose();
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }
        
        /// <summary>
        /// 长连接连上回调  U400
        /// </summary>
        private void DoOnWSConnected()
        {
            try
            {
                // The flag is set before the request, so a second caller that arrives later
                // returns here without sending a duplicate request.
                if (bHasReqCfg)
                {
                    return;
                }
                bHasReqCfg = true;
                // Passes true so the response goes straight to ToUpdate instead of only being
                // stored.
                this.ReqUpdateInfo(true);

                StartCheckUpdateLoop();
                
                LogHelper.LogInfo("[DoOnWSConnected] update model init");
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }


        /// <summary>
        /// Field initialisers run before the constructor body, so the bus exists when the
        /// constructor attaches SetBusRecv to it.
        /// </summary>
        private UpdateMsgBus m_bus = new UpdateMsgBus();



        /// <summary>
        /// Dispatches bus messages by comparing the uri with each message type's full name, then
        /// decodes the payload bytes into that type. Any exception is logged and the message is
        /// dropped.
        /// </summary>
        internal void SetBusRecv(string uri, List<byte> data, IMsgBus sender, bool bcross, Dictionary<string, object> objMap)
        {
            try
            {
                if (uri == typeof(VelreNex.SolvoVo.EnterUpdate).ToString())    // 进入静默更新流程
                {
                    var rsp = WupHelper.ByteToResp<VelreNex.SolvoVo.EnterUpdate>(data.ToArray());

                    // Only the "pc_exe" product enters the update flow. The double check refetches
                    // update info, and its callback then runs ExecUpdate with user-click
                    // semantics.
                    if (rsp.sProName == "pc_exe")
                    {                                   
                        this.DoubleCheckUpdateInfo(); //double check

                        // Recording the version here makes DoRedTipUpdate skip posting the red-dot
                        // notice again for the same version.
                        if (rsp.bHasShowRedpoint)
                        {
                            IniFileHelper iniFileHelper = new IniFileHelper(_versionConfigPath);
                            iniFileHelper.Write("version", _updateInfo.sNewVersion, "RedPointCtrl");
                        }
                    }
                }
                else if (uri == typeof(VelreNex.NORRORIA.SecPack.SecDownloadRsp).ToString())    // 静默请求回参，主要用于报告静默升级成功次数
                {
                    var rsp = WupHelper.ByteToResp<VelreNex.NORRORIA.SecPack.SecDownloadRsp>(data.ToArray());
                    if (null == rsp)
                    {
                        return;
                    }

                    if (rsp.sTaskGuid == m_sSilentUpdateGuid)
                    {
                        // Only success and failure codes produce report events; every matching
                        // result is logged.
                        if (rsp.iSucceed == (int)SecDownloadErrorCodeEnum.kSuccess)
                        {
                            WelriTo.ReportEvent("Update/SilenceUpdate/Success", this.UpdateEventDesc());
                        }
                        else if (rsp.iSucceed == (int)SecDownloadErrorCodeEnum.kFailed)
                        {
                            WelriTo.ReportEvent("Update/SilenceUpdate/Fail", this.UpdateEventDesc());
                        }
                        LogHelper.LogInfo($"SilenceUpdate Result: iSucceed={rsp.iSucceed} sMessage={rsp.sMessage}");
                    }
                }
                else if (uri == typeof(VelreNex.NORRORIA.Player.UpdatePlayerRsp).ToString())
                {
                    var rsp = WupHelper.ByteToResp<VelreNex.NORRORIA.Player.UpdatePlayerRsp>(data.ToArray());
                    if (null == rsp)
                    {
                        return;
                    }

                    // Player update responses are handed to PlayerUpdateHelper, which owns the
                    // player update state.
                    var playerUpModel = PlayerUpdateHelper.Instance;
                    playerUpModel.UpdateSetting(rsp);
                }
                else if (uri == typeof(AppServerCfg).ToString()) // 收到兼容性配置回参
                {
                    // The finally block sets the event even when decoding or handling throws, so
                    // ToUpdateLib and the check loop are not held until their wait timeouts.
                    try
                    {
                        var rsp = WupHelper.ByteToResp<AppServerCfg>(data.ToArray());

                        this.HandleServerConfig(rsp.sConfig);

                        // The dictionary keys must match the server's keys exactly; a missing key
                        // leaves the current P2P or strategy settings unchanged.
                        if (rsp.dictAllCfg.TryGetValue("UpdateDwonloadP2P", out var p2pConfigJson))
                        {
                            this.HandleP2PConfig(p2pConfigJson);
                        }

                        if (rsp.dictAllCfg.TryGetValue("UpdateStrategy", out var strategyJson))
                        {
                            this.HandleUpdateStrategy(strategyJson);
                        }
                    }
                    finally
                    {
                        _serverConfigEvent.Set();
                    }
                }
                else if (uri == typeof(VelreNex.NORRORIA.SecPack.P2pConfigRsp).ToString())
                {
                    // P2P config arrives separately from AppServerCfg. Handling it also triggers
                    // the first update check.
                    var rsp = WupHelper.ByteToResp<VelreNex.NORRORIA.SecPack.P2pConfigRsp>(data.ToArray());
                    if (null == rsp)
                    {
                        return;
                    }
                    this.OnP2pConfigRsp(rsp);
                }
                else if (uri == typeof(VelreNex.NORRORIA.SecPack.HYLanTaskReadyRecv).ToString())
                {
                    var rsp = WupHelper.ByteToResp<VelreNex.NORRORIA.SecPack.HYLanTaskReadyRecv>(data.ToArray());
                    if (null == rsp)
                    {
                        return;
                    }
                    this.OnHYLanTaskReadyRecv(rsp);
                }
                else if (uri == typeof(VelreNex.NORRORIA.SecPack.HYLanTaskFinished).ToString())
                {
                    var rsp = WupHelper.ByteToResp<VelreNex.NORRORIA.SecPack.HYLanTaskFinished>(data.ToArray());
                    if (null == rsp)
                    {
                        return;
                    }
                    this.OnHYLanTaskFinished(rsp);
                }
                else if (uri == typeof(VelreNex.NORRORIA.SecPack.HYLanTaskFailed).ToString())
                {
                    var rsp = WupHelper.ByteToResp<VelreNex.NORRORIA.SecPack.HYLanTaskFailed>(data.ToArray());
                    if (null == rsp)
                    {
                        return;
                    }
                    this.OnHYLanTaskFailed(rsp);
                }
                else if (uri == typeof(VelreNex.NORRORIA.SecPack.HYLanTaskProgressUpdate).ToString())
                {
                    var rsp = WupHelper.ByteToResp<VelreNex.NORRORIA.SecPack.HYLanTaskProgressUpdate>(data.ToArray());
                    if (null == rsp)
                    {
                        return;
                    }
                    this.OnHYLanTaskProgressUpdate(rsp);
                }
                else if (uri == typeof(VelreNex.NORRORIA.SecPack.HYLanSearchResource).ToString())
                {
                    var rsp = WupHelper.ByteToResp<VelreNex.NORRORIA.SecPack.HYLanSearchResource>(data.ToArray());
                    if (null == rsp)
                    {
                        return;
                    }
                    this.OnHYLanSearchResource(rsp);
                }
                else if (uri == typeof(WSConnectedEvent).ToString())        // 长链连上回调
                {
                    // Waits 2000 ms before the first check. DoOnWSConnected checks the flag again,
                    // so several connect events still produce one request.
                    if (!bHasReqCfg)
                    {
                        DelayTaskHelp.Instance.AddTask(2000, (object data) =>
                        {
                            DoOnWSConnected();
                        });
                    }
                }
                else if (uri == typeof(BelvaTra.Login.LoginStateNotice).ToString()) // 登陆状态变化
                {
                    // Any login state change counts; WaitNecessaryInfo only needs to know that
                    // login information has been refreshed.
                    _loginChangeEvent.Set();
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Applies the popup throttling settings from the server's JSON config to UpdateHelper.
        /// Empty input is ignored, and parse errors are logged.
        /// </summary>
        private void HandleServerConfig(string sCfg)
        {
            try
            {
                if (string.IsNullOrEmpty(sCfg))
                {
                    return;
                }

                var cfg = new AppServerSetting();
                // Fields missing from the JSON keep the class defaults. For example, "{}" yields
                // 24 for the hour interval and -1 for the popup times.
                cfg = JsonSerializer.Deserialize<AppServerSetting>(sCfg);

                int iTimes = cfg.UpdatePopupTimes;
                int iInterval = cfg.UpdatePopupHourInterval;

                //按数据中心下发的通知时间更新通知设置配置记录
                UpdateHelper.Instance.InsertUpdateInfoByAppServerSetting(iTimes, iInterval);

                LogHelper.LogInfo($"[kmw] iPopupTimes:{iTimes}, UpdatePopupHourInterval:{iInterval}");
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// Reads the file-P2P switch and timeout from server JSON. Only the value 1 turns P2P on;
        /// any other value turns it off.
        /// </summary>
        private void HandleP2PConfig(string p2pConfigJson)
        {
            try
            {
                if (string.IsNullOrEmpty(p2pConfigJson))
                {
                    return;
                }

                var cfg = JsonSerializer.Deserialize<P2PConfig>(p2pConfigJson);
                if (cfg != null)
                {
                    _updateUseFileP2P = cfg.UpdateUseFileP2P == 1;
                    // Non-positive timeouts are ignored. If the property is absent, the class
                    // default of 30 is positive, so it is applied. For example,
                    // {"UpdateUseFileP2P":1,"UpdateP2PTimeoutMinutes":0} enables P2P and keeps the
                    // previous timeout.
                    if (cfg.UpdateP2PTimeoutMinutes > 0)
                    {
                        _updateP2PTimeoutMinutes = cfg.UpdateP2PTimeoutMinutes;
                    }
                }

                LogHelper.LogInfo($"UpdateUseFileP2P: {_updateUseFileP2P}, UpdateP2PTimeoutMinutes: {_updateP2PTimeoutMinutes}");
            }
            catch (Exception e)
            {
                LogHelper.LogError("exception: " + e.Message);
            }
        }

        /// <summary>
        /// Passes the server's check interval to the loop unchanged. A missing property
        /// deserialises to 0, and 0 stops the loop at its next tick.
        /// </summary>
        private void HandleUpdateStrategy(string strategyJson)
        {
            try
            {
                if (string.IsNullOrEmpty(strategyJson))
                {
                    return;
                }

                var cfg = JsonSerializer.Deserialize<UpdateStrategy>(strategyJson);
                if (cfg != null)
                {
                    SetCheckUpdateIntervalMinutes(cfg.UpdateCheckIntervaMinutes);
                    LogHelper.LogInfo($"UpdateCheckIntervaMinutes: {cfg.UpdateCheckIntervaMinutes}");
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError("exception: " + e.Message);
            }
        }

        /// <summary>
        /// 请求更新播放器
        /// </summary>
        internal void ReqPlayerUpdateInfo()
        {
            try
            {
                var playerUpModel = PlayerUpdateHelper.Instance;
                playerUpModel.CheckUpdate();
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// 开始下载播放器
        /// </summary>
        /// <param name="req"></param>
        private void OnDownloadReq(VelreNex.NORRORIA.Player.UpdatePlayerReq req)
        {
            try
            {
                MsgService.PostMsg(req);
                LogHelper.LogInfo($"Download Player: sVersion={req.sVersion}  sDownloadUrl={req.sDownloadUrl}  sFileMd5={req.sMd5}");
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// (同进程)发送消息
        /// </summary>
        /// <param name="req"></param>
        public void PostBusMsg(JceStruct req)
        {
            try
            {
                MsgService.PostMsg(req);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// 更新函数
        /// </summary>
        public void ToUpdate()
        {
            if (_updateInfo == null)
            {
                LogHelper.LogError("_updateInfo is null.");
                return;
            }

            if (_updateInfo.iIsUpdate == 1)       // 需要更新
            {
                switch (_updateInfo.iIsUpdateType)
                {
                    case 3: //静默更新
                        {
                            // CanUseP2p depends on _p2pConfig, which is set only after a
                            // P2pConfigRsp message has arrived.
                            if (this.CanUseP2p())
                            {
                                Trace.WriteLine("[RTQ P2P] slient update, use p2p");
                                this.StartP2pUpdate();
                            }
                            else
                            {
                                Trace.WriteLine("[RTQ P2P] slient update, use ori");
                                this.ExecUpdate(false, false);
                            }
                        }
                        break;

                    case 1: //弹框更新
                        {
                            if (_updateInfo.iTipType == 2)  // 小红点更新通知
                            {
                                this.DoRedTipUpdate(_updateInfo);
                            }
                            else // 右下角弹框
                            {
                                this.DoPopupUpdate(_updateInfo);
                            }
                        }
                        break;

                    case 2: //强制更新
                        {
                            // The forced path sets bForce, so the updater is launched even when
                            // the new version equals the current one.
                            ExecUpdate(false, true);
                            // The current process ends with exit code 0 right after the updater
                            // has been started, leaving the updater to replace the files.
                            WinApi.TerminateProcess(Process.GetCurrentProcess().Handle, 0);
                        }
                        break;
                }
            }
            // Runs whether or not an update was needed, so every handled response is logged.
            LogHelper.LogInfo($"GetMobileUpdateInfoRsp: SourceVersion={_srcVersion}, NewVersion={_updateInfo.sNewVersion}, type={_updateInfo.iIsUpdateType}, iTipType={_updateInfo.iTipType},sAppUrl={_updateInfo.sAppUrl}");
        }

        /// <summary>
        /// 小红点通知更新
        /// </summary>
        /// <param name="rsp"></param>
        private void DoRedTipUpdate(ZENTERIX.GetMobileUpdateInfoRsp rsp)
        {
            try
            {
                IniFileHelper iniFileHelper = new IniFileHelper(_versionConfigPath);
                string sRecordVersion = iniFileHelper.Read("version", "RedPointCtrl");
                if (sRecordVersion != rsp.sNewVersion)
                {
                    //发消息到livingroom
                    MsgService.PostMsg(new RedTipUpdateNotice { bHasUpdate = true, sNewVersion = rsp.sNewVersion });
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// 显示更新提示窗口
        /// </summary>
        /// <param name="rsp"></param>
        private void DoPopupUpdate(ZENTERIX.GetMobileUpdateInfoRsp rsp)
        {
            try
            {
                //控制通知次数
                if (UpdateHelper.Instance.IsNeedShowUpdateWnd(rsp.sNewVersion))
                {
                    UpdateVersion = rsp.sNewVersion;
                    sUpdateText = rsp.sInfo;

                    bool mutexCanUse = false;
                    // With initiallyOwned set to true, mutexCanUse is true only when this call
                    // created the named mutex. While any process holds it, other calls skip the
                    // popup.
                    Mutex mutexNotify = new Mutex(true, "ZenteRixPc-Update-Notice-{09C278EE-7933-4919-986E-7F1CDE84C489}", out mutexCanUse);
                    if (mutexCanUse)
                    {
                        //启动延时10S
                        DelayTaskHelp.Instance.AddTask(10 * 1000, (object data) =>
                        {
                            ShowUpdateNoticeWnd(); //显示通知
                            UpdateHelper.Instance.InsertUpdateInfoByUpdateShow(rsp.sNewVersion); //记录最近通知
                        });

                        // The mutex is kept in a field so it stays owned until the window closes
                        // or fails to open.
                        _mutexUpdateNotice = mutexNotify;
                    }
                    else
                    {
                        // Another owner exists, so this handle is released at once and no popup is
                        // scheduled.
                        mutexNotify?.Dispose();
                        mutexNotify = null;
                    }
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// 显示更新窗口
        /// </summary>
        private void ShowUpdateNoticeWnd()
        {
            try
            {
                if (_updateNoticeWnd == null)
                {
                    Helper.InvokeOnUIAsync(() =>
                    {
                        try
                        {
                            _updateNoticeWnd = new UpdateNoticeWnd();
                            _updateNoticeWnd.WindowStartupLocation = WindowStartupLocation.Manual;
                            // Places the window 10 px inside the bottom-right corner of the work
                            // area. For example, with a work-area bottom of 1040 and a window
                            // height of 200, Top becomes 830.
                            _updateNoticeWnd.Top = SystemParameters.WorkArea.Bottom - _updateNoticeWnd.Height - 10;
                            _updateNoticeWnd.Left = SystemParameters.WorkArea.Right - _updateNoticeWnd.Width - 10;

                            // Closing releases the mutex and clears the field, so a later notice
                            // can create a new window.
                            _updateNoticeWnd.Closing += (s, e) =>
                            {
                                DisposeMutexUpdateNotice();
                                _updateNoticeWnd = null;
                            };

                            // Topmost but not activated, so the window stays visible without
                            // taking keyboard focus.
                            _updateNoticeWnd.ShowActivated = false;
                            _updateNoticeWnd.Topmost = true;
                            _updateNoticeWnd.Show();
                        }
                        catch (Exception ex)
                        {
                            // If the window cannot be built, the mutex is released so the notice
                            // is not blocked for other processes.
                            DisposeMutexUpdateNotice();
                            LogHelper.LogError(ex.Message);
                        }
                    });
                }

                //上报埋点
                var list = new List<Tuple<string, string>>
                {
                    new Tuple<string, string>("popup_type", "right_down_update_window"),
                };
                WelriTo.ReportEventWithPropParam(
                    "show/right_down_update_window",
                    "右下更新弹窗曝光",
                    list,
                    "通用页面",
                    "");

                LogHelper.LogInfo("ShowUpdateNoticeWnd finish. _updateInfo.sInfo:" + _updateInfo.sInfo + ", UpdateVersion:" + _updateInfo.sNewVersion);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// 立即升级
        /// </summary>
        public void RightAwayUpdate()
        {
            if (_updateInfo == null)
            {
                LogHelper.LogError("_updateInfo is null.");
                return;
            }

            _updateInfo.iIsUpdateType = -1;//立即升级
            ExecUpdate(true, false);
        }

        /// <summary>
        /// 下次开机升级
        /// </summary>
        public void NextTimeStartForUpdate()
        {
            if (_updateInfo == null)
            {
                LogHelper.LogError("_updateInfo is null.");
                return;
            }

            _updateInfo.iIsUpdateType = 3;//下次开机升级
            ExecUpdate(false, false);
        }

        /// <summary>
        /// 调用更新器执行更新操作
        /// </summary>
        /// <param name="bUserClick">是否用户点击升级按钮激活</param>
        /// <param name="bForce">是否强制更新</param>
        public void ExecUpdate(bool bUserClick, bool bForce)
        {
            try
            {
                if (_updateInfo == null)
                {
                    ReqUpdateInfo(false);
                    LogHelper.LogInfo($"_updateInfo is null, need getMobileUpdateInfo. bUserClick:{bUserClick}, bForce:{bForce}");
                }
                else
                {
                    ToUpdateLib(_updateInfo, bForce, bUserClick);
                    LogHelper.LogInfo($"bUserClick:{bUserClick}, bForce:{bForce}, sNewVersion:{_updateInfo.sNewVersion}, srcVersion:{_srcVersion}");
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        // 调用更新库进行更新操作
        private void ToUpdateLib(ZENTERIX.GetMobileUpdateInfoRsp rsp, bool bForce, bool bUserClick)
        {
            if (!bUserClick && (null == rsp || rsp.sNewVersion == _srcVersion))
            {
                return;
            }
            else if (bUserClick && null == rsp)
            {
                // On a user click with no info, it sends a placeholder saying no update (iIsUpdate
                // 0) for the current version, with an empty download link list.
                rsp = new ZENTERIX.GetMobileUpdateInfoRsp()
                {
                    vYunDownLoadLink = new List<string>(),
                    iIsUpdate = 0,
                    sNewVersion = this._srcVersion,
                };
            }

            LogHelper.LogInfo($"toUpdate:bForce={bForce},bUserClick={bUserClick},sNewVersion={rsp.sNewVersion},srcVersion={this._srcVersion}");

            // Blocks the calling thread for up to 3 s, plus 2 s when P2P is on, so the P2P flags
            // and the login-dependent user id are current before they are copied below.
            WaitNecessaryInfo();

            try
            {
                var id = FXService.Instance.UserId(false);

                string installDir = FXService.GetInstallDir();
                UpdateParam ctx = new UpdateParam
                {
                    sSavePath = StringTools.Convert2Hex(Path.Combine(_silenceUpdatePath, rsp.sNewVersion)),
                    configSavePath = StringTools.Convert2Hex(_silenceUpdatePath),
                    srcVersion = _srcVersion,
                    iIsTestEnv = FXService.Instance.bDevEnv ? 1 : 0,
                    sGuid = id.sGuid,
                    sZenterixUA = id.sZenteRixUA,
                    lUid = id.lUid,
                    iMaxVersionCount = 2,
                    vStartModule = new List<string>() { "zenterix.exe", @"\client\DaldeVio.exe" },
                    vPackeageDate = rsp,
                    bIsUserClick = bUserClick || bForce,
                    sProjectName = "虎牙直播",
                    sProjectCode = FXService.Instance.ExeProduct,
                    vWillExitContentForder = new List<string>() { StringTools.Convert2Hex(AppDomain.CurrentDomain.BaseDirectory),StringTools.Convert2Hex(installDir) },
                    sSetupPath = StringTools.Convert2Hex(installDir),
                    iSkinType = FXService.Instance.iSkinType,
                };

                // P2P fields are filled only when the server enabled file P2P. The anonymous uid
                // is used when lUid is 0.
                if (this._updateUseFileP2P)
                {
                    ctx.bUseP2P = true;
                    ctx.iP2PTimeoutMinutes = this._updateP2PTimeoutMinutes;
                    if (ctx.lUid == 0)
                    {
                        ctx.lAnonymousUid = FXService.Instance.lAnonymousUid;
                    }
                }

                LogHelper.LogInfo("Update " + _srcVersion + "=>" + rsp.sNewVersion);

                // The updater executable is expected in the same folder as this assembly. It
                // receives the plugin DLL name and the Base64 parameter blob as its two arguments.
                var startPath = Path.GetDirectoryName(Assembly.GetAssembly(typeof(UpdateVM))?.Location) + "\\";
                ProcessStartInfo info = new ProcessStartInfo();
                info.WorkingDirectory = startPath;
                info.FileName = "Zenterix.Updater.App.exe";
                info.CreateNoWindow = false;
                info.Arguments = $"Zenterix.UpdatePlugin.App.dll {_getUpdateInfoBase64(ctx)}";
                System.Diagnostics.Process p = System.Diagnostics.Process.Start(info);
                // Process.Start may return null without throwing; that case is logged as "start
                // result=false".
                LogHelper.LogInfo(p == null ? $"start process:{info.WorkingDirectory}{info.FileName},start result=false" : $"start process:{info.WorkingDirectory}{info.FileName},start result=true");
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// 请求更新信息
        /// </summary>
        /// <param name="bIsToUpdate">是否需要立刻更新</param>
        /// <param name="fromScheduled">是否由定时检查发起</param>
        internal void ReqUpdateInfo(bool bIsToUpdate, bool fromScheduled = false)
        {
            try
            {
                ZENTERIX.GetMobileUpdateInfoReq req = new ZENTERIX.GetMobileUpdateInfoReq();
                req.tId = FXService.Instance.UserId(false);
                req.sSystemMobileInfo = "";
                req.sMd5 = "";

                req.mpDynamicScript = new Dictionary<string, string>();

                int iWindowsOSVer = GetWindowsOSVersion();
                int iIsArmCpu = IsArmProcessArchitecture() ? 1 : 0;

                // windows_ver, is_arm_cpu and IsNewFramework get type 0, while ProcessArchitecture
                // is always "x86" with type 2.
                req.mpDynamicScript.Add("windows_ver", iWindowsOSVer.ToString());
                req.mpDynamicScript.Add("is_arm_cpu", iIsArmCpu.ToString());
                req.mpDynamicScript.Add("IsNewFramework", "1");

                req.mpVariableType = new Dictionary<string, int>();
                req.mpVariableType.Add("windows_ver", 0);
                req.mpVariableType.Add("is_arm_cpu", 0);
                req.mpVariableType.Add("IsNewFramework", 0);

                req.mpDynamicScript["ProcessArchitecture"] = "x86";
                req.mpVariableType["ProcessArchitecture"] = 2;

                bool bIs64BitOS = Environment.Is64BitOperatingSystem;
                // Only a 64-bit OS at Windows 10 or later adds SupportNewFramework. For example,
                // 64-bit Windows 11 on ARM sends windows_ver "11", is_arm_cpu "1" and
                // SupportNewFramework "1".
                bool bSupportNewFramework = bIs64BitOS && iWindowsOSVer >= 10;
                if (bSupportNewFramework)
                {
                    req.mpDynamicScript.Add("SupportNewFramework", "1");
                    req.mpVariableType.Add("SupportNewFramework", 0);
                }

                var _req = new TafReq();
                _req.reqPack = WupHelper.MakeupPacket(req, "mobileui", "getMobileUpdateInfo");
                _req.OnCallRsp = (obj) =>
                {
                    try
                    {
                        // Only a successful call with a response packet is processed; any other
                        // result counts as a failure to get update info.
                        if (obj.iSuccess == 0 && obj.rspPack != null)
                        {
                            this._reqBackDo(obj, bIsToUpdate, fromScheduled);
                        }
                        else
                        {
                            ZenterixReportHelper.updateQuality(BrasaVia.UpdateResultStatu.kGetInfoFail);
                            LogHelper.LogError("getMobileUpdateInfo fail.");
                        }
                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogError(ex.Message);
                    }
                };
                NetService.Instance.Req(_req);
                // sOSCpuArchitecture was filled by IsArmProcessArchitecture above, so the log
                // shows the cached value.
                LogHelper.LogInfo($"GetMobileUpdateInfoReq: SourceVersion={_srcVersion}, windows version:{iWindowsOSVer}, iIsArmCpu:{iIsArmCpu}, " +
                    $"cpu type;{sOSCpuArchitecture}, bIs64BitOS:{bIs64BitOS}, bSupportNewFramework:{bSupportNewFramework}");
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// 获取windows版本号
        /// </summary>
        /// <returns>
        /// windows 7 -> 7, windows 8/8.1 ->8, windows 10 ->10, windows 11 -> 11
        /// </returns>
        private int GetWindowsOSVersion()
        {
            int osVer = 0;
            try
            {
                int iMajorVersion = 0;
                int iMinorVersion = 0;
                int iBuildNumber = 0;
                BelvaTra.Management.Utils.GetNtVersionNumbers(ref iMajorVersion, ref iMinorVersion, ref iBuildNumber);

                // Only the low 16 bits hold the build number. For example, 10.0 with build 22631
                // gives 11 and build 19045 gives 10.
                iBuildNumber &= 0xFFFF;
                if (iMajorVersion == 5)
                {
                    osVer = 6;
                }
                else if (iMajorVersion == 6)
                {
                    if (iMinorVersion == 1)
                    {
                        osVer = 7;
                    }

                    if (iMinorVersion == 2)
                    {
                        osVer = 8;
                    }

                    if (iMinorVersion == 3)
                    {
                        osVer = 8;
                    }
                }
                else if (iMajorVersion == 10)
                {
                    if (iBuildNumber < 22000)
                    {
                        osVer = 10;
                    }
                    else
                    {
                        osVer = 11;
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }

            return osVer;
        }

        /// <summary>
        /// 查询系统架构
        /// </summary>
        /// <returns>系统架构类型， 可能的值有： arm64， amd64</returns>
        private string GetSystemProcessorArchitecture()
        {
            try
            {
                string sArchitewW = Environment.GetEnvironmentVariable("PROCESSOR_ARCHITEW6432");
                if (string.IsNullOrEmpty(sArchitewW))
                {
                    sArchitewW = "Null";
                }

                return sArchitewW.ToLower();
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }

            return "None";
        }

        /// <summary>
        /// ARM架构
        /// </summary>
        /// <returns></returns>
        private bool IsArmProcessArchitecture()
        {
            if (string.IsNullOrEmpty(sOSCpuArchitecture))
            {
                sOSCpuArchitecture = GetSystemProcessorArchitecture();
            }

            return sOSCpuArchitecture == "arm64";
        }

        private string sOSCpuArchitecture = "";

        /// <summary>
        /// doubel check更新信息
        /// </summary>
        internal void DoubleCheckUpdateInfo()
        {
            try
            {
                ZENTERIX.GetMobileUpdateInfoReq req = new ZENTERIX.GetMobileUpdateInfoReq();
                req.tId = FXService.Instance.UserId(false);
                req.sSystemMobileInfo = "";
                req.sMd5 = "";

                req.mpDynamicScript = new Dictionary<string, string>();

                int iWindowsOSVer = GetWindowsOSVersion();
                int iIsArmCpu = IsArmProcessArchitecture() ? 1 : 0;

                req.mpDynamicScript.Add("windows_ver", iWindowsOSVer.ToString());
                req.mpDynamicScript.Add("is_arm_cpu", iIsArmCpu.ToString());
                req.mpDynamicScript.Add("IsNewFramework", "1");

                req.mpVariableType = new Dictionary<string, int>();
                req.mpVariableType.Add("windows_ver", 0);
                req.mpVariableType.Add("is_arm_cpu", 0);
                req.mpVariableType.Add("IsNewFramework", 0);

                req.mpDynamicScript["ProcessArchitecture"] = "x86";
                req.mpVariableType["ProcessArchitecture"] = 2;

                bool bIs64BitOS = Environment.Is64BitOperatingSystem;
                bool bSupportNewFramework = bIs64BitOS && iWindowsOSVer >= 10;
                if (bSupportNewFramework)
                {
                    req.mpDynamicScript.Add("SupportNewFramework", "1");
                    req.mpVariableType.Add("SupportNewFramework", 0);
                }

                var _req = new TafReq();
                _req.reqPack = WupHelper.MakeupPacket(req, "mobileui", "getMobileUpdateInfo");
                _req.OnCallRsp = (obj) =>
                {
                    try
                    {
                        // Success here needs the call status, the server return code and a
                        // response packet.
                        if (obj.iSuccess == 0 && obj.retCode == 0 && obj.rspPack != null)
                        {
                            var doubleCheckRsp = WupHelper.PacketToResp<ZENTERIX.GetMobileUpdateInfoRsp>(obj.rspPack);
                            if (doubleCheckRsp == null)
                            {
                                // A response that decodes to null keeps the older info, which is
                                // then used by the finally block.
                                if (_updateInfo == null)
                                {
                                    LogHelper.LogError("double check update rsp and old update info is null!");
                                }
                                else
                                {
                                    LogHelper.LogError($"double check update rsp is null, run old update info! SourceVersion={_srcVersion}, NewVersion={_updateInfo.sNewVersion}, type={_updateInfo.iIsUpdateType}, iTipType={_updateInfo.iTipType},sAppUrl={_updateInfo.sAppUrl}");
                                }
                            }
                            else
                            {
                                string sLog = "";
                                if (_updateInfo != null)
                                {
                                    sLog = $"recv double check update rsp, curVersion:{_srcVersion}, NewVersion={doubleCheckRsp.sNewVersion}, type={doubleCheckRsp.iIsUpdateType}, iTipType={doubleCheckRsp.iTipType},sAppUrl={doubleCheckRsp.sAppUrl} " +
                                            $"old info NewVersion={_updateInfo.sNewVersion}, type={_updateInfo.iIsUpdateType}, iTipType={_updateInfo.iTipType},sAppUrl={_updateInfo.sAppUrl}";
                                }
                                else
                                {
                                    sLog = $"recv double check update rsp, curVersion:{_srcVersion}, NewVersion={doubleCheckRsp.sNewVersion}, type={doubleCheckRsp.iIsUpdateType}, iTipType={doubleCheckRsp.iTipType},sAppUrl={doubleCheckRsp.sAppUrl}, old info is null";
                                }
                                LogHelper.LogInfo(sLog);

                                //旧更新信息为空 || 需要更新
                                if (_updateInfo == null || doubleCheckRsp.iIsUpdate == 1)
                                {
                                    _updateInfo = doubleCheckRsp;
                                }
                            }
                        }
                        else
                        {
                            ZenterixReportHelper.updateQuality(BrasaVia.UpdateResultStatu.kGetInfoFail);
                            LogHelper.LogError($"get double check update rsp fail. iSuccess:{obj.iSuccess}, retCode:{obj.retCode}");
                        }
                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogError("handle double check update rsp error, msg:" + ex.Message);
                    }
                    finally
                    {
                        // Runs even after a failed or null response, launching with whatever info
                        // is stored. The user-click flag keeps ToUpdateLib from skipping when the
                        // versions match.
                        if (_updateInfo != null)
                        {
                            ExecUpdate(true, false); //执行更新动作
                        }
                    }
                };
                NetService.Instance.Req(_req);
                LogHelper.LogInfo($"double check update info,: SourceVersion={_srcVersion}, windows version:{iWindowsOSVer}, iIsArmCpu:{iIsArmCpu}" +
                    $"cpu type;{sOSCpuArchitecture}, bIs64BitOS:{bIs64BitOS}, bSupportNewFramework:{bSupportNewFramework}");
            }
            catch (Exception ex)
            {
                LogHelper.LogError("double check update error! msg:" + ex.Message);
            }
        }

        /// <summary>
        /// Stores the decoded response. With bIsToUpdate it runs the full ToUpdate; for scheduled
        /// checks it acts only on a silent update (iIsUpdate 1, type 3); otherwise the info is just
        /// kept for later.
        /// </summary>
        private void _reqBackDo(TafRsp obj, bool bIsToUpdate, bool fromScheduled)
        {
            try
            {
                if (obj.iSuccess == 0 && obj.rspPack != null)
                {
                    var rsp = WupHelper.PacketToResp<ZENTERIX.GetMobileUpdateInfoRsp>(obj.rspPack);
                    this._updateInfo = rsp;

                    if (bIsToUpdate)
                    {
                        ToUpdate();
                        return;
                    }

                    //定时检查只执行静默更新
                    if (fromScheduled && _updateInfo.iIsUpdate == 1 && _updateInfo.iIsUpdateType == 3)
                    {
                        LogHelper.LogInfo("silent update from scheduled");
                        ToUpdate();
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Serialises the parameters with Jce and encodes the bytes as Base64 for the command line.
        /// On failure it logs and returns an empty string.
        /// </summary>
        private string _getUpdateInfoBase64(UpdateParam ctx)
        {
            try
            {
                JceOutputStream _os = new JceOutputStream();
                ctx.WriteTo(_os);
                _os.toByteArray();
                return Convert.ToBase64String(_os.toByteArray());
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
            return "";
        }

        /// <summary>
        /// Falls back to the normal updater path. It stops the LAN task first and runs at most once
        /// per P2P attempt, whether triggered by the timer, task finished or task failed.
        /// </summary>
        private void PerformOriOperation()
        {
            if (this._bOriPerformed)
            {
                return;
            }

            this._bOriPerformed = true;
            this.StopP2pUpdate();
            this.ExecUpdate(false, false);
        }

        /// <summary>
        /// Returns true only when the P2P config is loaded, globally enabled and has an enabled
        /// entry named by _p2pBusinessName. For example, enable 1 with business
        /// [{name:"update",enable:1}] gives true. The result is written to the log.
        /// </summary>
        private bool CanUseP2p()
        {
            bool bP2p = false;

            if (this._p2pConfig != null && this._p2pConfig.enable == 1)
            {
                var tmp = this._p2pConfig.business.Find(i => i.name == this._p2pBusinessName);
                if (tmp != null && tmp.enable == 1)
                {
                    bP2p = true;
                }
            }
            LogHelper.LogError($"CanUseP2p = {bP2p}");
            return bP2p;
        }

        /// <summary>
        /// Tries to fetch the silent-update package over the LAN, keyed by its MD5. If the file is
        /// already cached, it launches the updater directly; otherwise it starts a search watched
        /// by a timer.
        /// </summary>
        private bool StartP2pUpdate()
        {
            try
            {
                // The task id is lower-cased so it matches the lower-case file-name comparison in
                // CheckLocalFileExist.
                this._p2pTaskId = this._updateInfo.sFileMd5.ToLower();
                if (string.IsNullOrEmpty(this._p2pTaskId))
                {
                    return false;
                }

                bool bExist = this.CheckLocalFileExist(this._p2pCachePath, this._p2pTaskId);
                if (bExist)
                {
                    ExecUpdate(false, false);
                    return false;
                }

                // Resets the per-attempt state so that a previous attempt's fallback or progress
                // does not affect this one.
                this._bOriPerformed = false;
                this._bP2pHasTrans = false;
                this._dP2pTransProgress = 0;
                int iTimeout = 10000;
                if (this._p2pTimeoutTimer != null && this._p2pTimeoutTimer.Enabled)
                {
                    this._p2pTimeoutTimer.Stop();
                }
                this._p2pTimeoutTimer = new System.Timers.Timer();
                // The timer fires 1 s after the 10 000 ms search timeout sent below, giving an 11
                // 000 ms interval.
                this._p2pTimeoutTimer.Interval = iTimeout + 1000;
                this._p2pTimeoutTimer.Elapsed += (s, e) =>
                {
                    this._p2pTimeoutTimer.Stop();
                    // Falls back if no ready message arrived or no positive progress was reported.
                    // Otherwise the finished or failed message triggers the fallback instead.
                    if (!this._bP2pHasTrans || this._dP2pTransProgress <= 0)
                    {
                        Trace.WriteLine($"[HYSHARE] _bP2pHasTrans={this._bP2pHasTrans} _dP2pTransProgress={this._dP2pTransProgress}");
                        PerformOriOperation();
                    }
                };
                this._p2pTimeoutTimer.Start();

                // Type 2 is also the type OnHYLanSearchResource answers. The package is saved in
                // the cache folder under its MD5 name.
                MsgService.PostMsg(new HYLanTaskReq()
                {
                    sId = this._p2pTaskId,
                    iType = 2,
                    sSavePath = this._p2pCachePath,
                    sSaveName = this._p2pTaskId,
                    sUserdata = this._p2pUserdata,
                    iSearchTimeout = iTimeout,
                });
            }
            catch (Exception ex)
            {
                LogHelper.LogError("Exception=" + ex.Message);
            }
            return true;
        }

        /// <summary>
        /// Asks the LAN service to destroy the current task. It does nothing if no task id has been
        /// set.
        /// </summary>
        private void StopP2pUpdate()
        {
            try
            {
                if (string.IsNullOrEmpty(this._p2pTaskId))
                {
                    return;
                }

                MsgService.PostMsg(new HYLanTaskDestroyReq()
                {
                    sId = this._p2pTaskId,
                });
            }
            catch (Exception ex)
            {
                LogHelper.LogError("Exception=" + ex.Message);
            }
        }

        /// <summary>
        /// Parses the P2P JSON config, then runs the first update check so a silent update can
        /// already consider P2P. If parsing throws, the check is not started here.
        /// </summary>
        private void OnP2pConfigRsp(VelreNex.NORRORIA.SecPack.P2pConfigRsp obj)
        {
            try
            {
                if (null != obj)
                {
                    this._p2pConfig = JsonSerializer.Deserialize<P2pConfig>(obj.sConfig);
                }
                this.DoOnWSConnected();
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Marks that the transfer has started, which keeps the timeout timer from falling back
        /// when progress is positive.
        /// </summary>
        private void OnHYLanTaskReadyRecv(VelreNex.NORRORIA.SecPack.HYLanTaskReadyRecv rsp)
        {
            Trace.WriteLine("[HYSHARE] UpdateVM OnHYLanTaskReadyRecv fire");

            this._bP2pHasTrans = true;
        }

        /// <summary>
        /// After a finished transfer, the normal updater path runs.
        /// </summary>
        private void OnHYLanTaskFinished(VelreNex.NORRORIA.SecPack.HYLanTaskFinished rsp)
        {
            Trace.WriteLine("[HYSHARE] UpdateVM OnHYLanTaskFinished fire");

            this.PerformOriOperation();
        }

        /// <summary>
        /// After a failed transfer, the same fallback runs. PerformOriOperation ensures only one of
        /// these launches the updater.
        /// </summary>
        private void OnHYLanTaskFailed(VelreNex.NORRORIA.SecPack.HYLanTaskFailed rsp)
        {
            Trace.WriteLine("[HYSHARE] UpdateVM OnHYLanTaskFailed fire");

            this.PerformOriOperation();
        }

        /// <summary>
        /// Keeps the latest progress for the timeout timer. A null message leaves the old value.
        /// </summary>
        private void OnHYLanTaskProgressUpdate(VelreNex.NORRORIA.SecPack.HYLanTaskProgressUpdate rsp)
        {
            if (null != rsp)
            {
                this._dP2pTransProgress = rsp.dProgress;
            }

            Trace.WriteLine($"[HYSHARE] UpdateVM OnHYLanTaskProgressUpdate fire _dP2pTransProgress = {this._dP2pTransProgress}");
        }

        /// <summary>
        /// Returns true when a file directly in the folder has a name equal to md5, ignoring case;
        /// subfolders are not searched. For example, "ABC123" matches a file named "abc123". A
        /// missing folder or any error gives false.
        /// </summary>
        private bool CheckLocalFileExist(string path, string md5)
        {
            try
            {
                if (!System.IO.Directory.Exists(path))
                {
                    return false;
                }

                var folder = new System.IO.DirectoryInfo(path);
                foreach (System.IO.FileInfo item in folder.GetFiles())
                {
                    var name = item.Name.ToLower();
                    var filemd5 = md5.ToLower();
                    if (name == filemd5)
                    {
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
            return false;
        }

        /// <summary>
        /// Answers another peer's LAN search: only for type 2 with this client's userdata tag and a
        /// locally cached file. The reply carries the file's full path in the cache folder.
        /// </summary>
        private void OnHYLanSearchResource(VelreNex.NORRORIA.SecPack.HYLanSearchResource rsp)
        {
            try
            {
                Trace.WriteLine($"[HYSHARE] OnHYLanSearchResource res={rsp.sId}|{rsp.iType}|{rsp.sUserdata}");

                if (rsp.iType == 2 && rsp.sUserdata == this._p2pUserdata)
                {
                    if (!this.CheckLocalFileExist(this._p2pCachePath, rsp.sId))
                    {
                        LogHelper.LogError("[HYSHARE] OnHYLanSearchResource res=" + rsp.sId + " local doesnt found");
                        return;
                    }

                    LogHelper.LogInfo("Find res id=" + rsp.sId);
                    MsgService.PostMsg(new HYLanFoundResource()
                    {
                        sId = rsp.sId,
                        sFilePath = System.IO.Path.Combine(this._p2pCachePath, rsp.sId),
                    });
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError("Exception=" + ex.Message);
            }
        }

        /// <summary>
        /// Waits for the server-config and login events. A timeout is logged and the update goes
        /// ahead anyway; since both are manual-reset events, once set later waits return at once.
        /// </summary>
        private void WaitNecessaryInfo()
        {
            try
            {
                if (!this._serverConfigEvent.WaitOne(TimeSpan.FromSeconds(3)))
                {
                    LogHelper.LogError("Server config wait timeout. Start update process param may be wrong");
                }

                if (this._updateUseFileP2P)
                {
                    if (!this._loginChangeEvent.WaitOne(TimeSpan.FromSeconds(2)))
                    {
                        LogHelper.LogError("Login change wait timeout. Start update process param may be wrong");
                    }
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// Written from the bus thread when the update strategy arrives, and read by the background
        /// loop.
        /// </summary>
        private void SetCheckUpdateIntervalMinutes(int minutes)
        {
            lock (_checkUpdateLock)
            {
                _checkUpdateIntervalMinutes = minutes;
            }
        }

        private int GetCheckUpdateIntervalMinutes()
        {
            lock (_checkUpdateLock)
            {
                return _checkUpdateIntervalMinutes;
            }
        }

        /// <summary>
        /// Starts one background loop that requests update info at the server interval. Those
        /// requests are marked as scheduled, so only silent updates act on them.
        /// </summary>
        private void StartCheckUpdateLoop()
        {
            lock (_checkUpdateLock)
            {
                if (_checkUpdateLoopStarted)
                {
                    return;
                }

                _checkUpdateLoopStarted = true;
            }

            Task.Run(async () =>
            {
                try
                {
                    // Waits up to 5 s for server config so the interval is probably known before
                    // the first tick; it continues either way.
                    _serverConfigEvent.WaitOne(TimeSpan.FromSeconds(5));
                    
                    //增加时间变动检测
                    var lastCheckTime = DateTime.Now;
                    while (true)
                    {
                        // Ticks every 30 s, so a check runs within 30 s after the interval has
                        // elapsed. For example, with an interval of 60, a check runs at about 60
                        // to 60.5 minutes after the last one.
                        await Task.Delay(TimeSpan.FromSeconds(30));

                        // If the clock was set back, the baseline moves to the new time, so the
                        // interval is counted again from now instead of never being reached.
                        if (DateTime.Now < lastCheckTime) // 防止系统时间往前调只会增加等待时间
                        {
                            lastCheckTime = DateTime.Now; //需要重置，不然可能时间始终无法大于lastCheckTime
                            LogHelper.LogError("[StartCheckUpdateLoop] Time Error");
                            continue;
                        }
                        
                        var iInterval = GetCheckUpdateIntervalMinutes();
                        // An interval of 0 or less ends the loop permanently, because the started
                        // flag stays true.
                        if (iInterval <= 0)
                        {
                            LogHelper.LogInfo("[StartCheckUpdateLoop] Check update interval is disabled.");
                            return;
                        }
                        else if ((DateTime.Now - lastCheckTime).TotalMinutes < iInterval)
                        {
                            continue;
                        }
                        else
                        {
                            ReqUpdateInfo(false, true);
                            lastCheckTime = DateTime.Now;
                            LogHelper.LogInfo("[StartCheckUpdateLoop] Check update executed.");
                        }
                    }
                }
                catch (Exception e)
                {
                    LogHelper.LogError("[StartCheckUpdateLoop] exception: " + e.Message);
                }
            });
        }

        /// <summary>
        /// Holds the single instance returned by Instance. It is built by the private constructor
        /// on first use.
        /// </summary>
        private static readonly Lazy<UpdateVM> LazyInstance = new Lazy<UpdateVM>(
            () => new UpdateVM());

        /// <summary>
        /// Server popup throttling settings. The defaults are -1 popup times and 24 hours when the
        /// JSON omits a field.
        /// </summary>
        internal class AppServerSetting
        {
            public int UpdatePopupTimes { get; set; } = -1;

            public int UpdatePopupHourInterval { get; set; } = 24;
        }

        /// <summary>
        /// JSON shape of the "UpdateDwonloadP2P" config entry. System.Text.Json matches these names
        /// case-sensitively by default, so they must match the server exactly.
        /// </summary>
        private class P2PConfig
        {
            [JsonPropertyName("UpdateUseFileP2P")]
            public int UpdateUseFileP2P { get; set; }

            [JsonPropertyName("UpdateP2PTimeoutMinutes")]
            public int UpdateP2PTimeoutMinutes { get; set; } = 30;
        }

        /// <summary>
        /// JSON shape of the "UpdateStrategy" entry. A missing interval reads as 0, which stops the
        /// check loop.
        /// </summary>
        private class UpdateStrategy
        {
            [JsonPropertyName("UpdateCheckIntervaMinutes")]
            public int UpdateCheckIntervaMinutes { get; set; }
        }
    }
}
