/*
 * Runs the start-live page as one shared view model: it moves eStartLiveState from login through
 * the authentication check, channel lookup and live-type choice, then launches an engine process
 * through ProcessManager and follows its events. UpdateStartLiveState(true) starts an asynchronous
 * chain. The auth-type config leads either to a profile check or straight to the channel request,
 * and the channel reply asks for the live type. LiveType 0 then waits for LoadingViewModel to
 * report an engine folder and starts presenterModule.exe; any other LiveType starts the Presenter
 * executable next to the application. Process start-up, pipe errors and living-state changes come
 * back as ProcessManager events. The handlers share CenterInfo, NeedUpdate, LiveType and
 * iAnchorInitState, and the start-up wait is woken through AnchorEventHandle.
 */
using Zenterix.AnchorFrame.Func;
using Zenterix.AnchorFrame.ViewModel;
using Zenterix.MessageBus;
using Zenterix.MessageBus.CmdLog;
using static Zenterix.MessageBus.CommImpl;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Threading;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using Zenterix.MessageBus.CmdReport;
using Zenterix.AnchorFrame.TafLocal;
using Zenterix.RoomRankView;
using Zenterix.MessageBus.CmdNet;
using Wup;
using ZENTERIX;
using Zenterix.MessageBus.CMD.CmdPresenter;
using Zenterix.MessageBus.CmdPresenter;
using Zenterix.MessageBus.CmdLogin;
using Zenterix.MessageBus.CmdJiaoYou;
using MsgBus;
using NetImpl = Zenterix.MessageBus.NetImpl;
using TafReq = Zenterix.MessageBus.CmdNet.TafReq;
using LocalCenter = MsgBus.LocalCenter;
using LocalComm = MsgBus.LocalComm;
using ELocalActivity = MsgBus.LocalComm.CommActivity.ActivityType;

namespace Zenterix.AnchorFrame.ViewModel
{
    /// <summary>
    /// Singleton view model that is built only through Instance(). Network callbacks, the bus and
    /// thread-pool work all write the same instance, so its properties can change off the UI
    /// thread.
    /// </summary>
    public class AnchorViewModel : ViewModelBase
    {
        /// <summary>
        /// Page states that the view switches on. Mode_SpaceNotEnough is used for both low disk
        /// space and a locked engine file; only sComTipText tells them apart.
        /// </summary>
        public enum StartLiveState : int
        {
            Mode_NoLogin = 0,
            Mode_Authen = 1,
            Mode_Loading = 2,
            Mode_ReLoad = 3,
            Mode_ReLive = 4,
            Mode_Failure = 5,
            Mode_Ready = 6,
            Mode_OK = 7,
            Mode_CreateChannel = 8,
            Mode_SelectEngine = 9,
            Mode_SpaceNotEnough = 10,
            Mode_ReloadNew = 11, //主播端独立开播：重新加载主播引擎
        };

        /// <summary>
        /// Filled once by Instance() under LockInstance.
        /// </summary>
        private static AnchorViewModel _instance = null;
        private static Object LockInstance = new Object();

        /// <summary>
        /// Set in _initAction from the "-yyver", "-templatever" and "-yysdkver" command-line
        /// arguments; each stays "" when its argument is absent.
        /// </summary>
        public static string sYYVersion = "";
        public static string sTamplateVersion = "";
        public static string sYYSDKVersion = "";
        /// <summary>
        /// Static name/value table parsed from the command line by _initEnvironment and read
        /// through getStartEventParamItem.
        /// </summary>
        public static Dictionary<string, string> startupEventArgs = new Dictionary<string, string>();
        private GalaSoft.MvvmLight.Command.RelayCommand _loadNewestCmd = null;
        public GalaSoft.MvvmLight.Command.RelayCommand LoadNewestCmd
        {
            get
            {
                // Re-runs the login-driven state chain with the current login flag, then posts a
                // click event and an empty log line. Any exception is swallowed, so a failure
                // leaves the state as it was.
                return _loadNewestCmd ?? (_loadNewestCmd = new GalaSoft.MvvmLight.Command.RelayCommand(() =>
                {
                    try
                    {
                        UpdateStartLiveState(CenterInfo.Instance().bLogined);

                        ClickEvent eventInfo = new ClickEvent();
                        eventInfo.sEventKey = "ChooseAnchorVersion/LoadLatestVersion";
                        Impl.PostMessage(eventInfo);

                        Impl.PostMessage(new TafLog("", false));
                    }
                    catch (System.Exception ex)
                    {
                    }
                }));
            }
        }

        private RelayCommand _loginCommand = null;
        /// <summary>
        /// 登录
        /// </summary>
        public RelayCommand LoginCommand
        {
            get
            {
                return _loginCommand ?? (_loginCommand = new RelayCommand(() =>
                {
                    try
                    {
                        ReqLoginWnd reqLoginWnd = new ReqLoginWnd();
                        Impl.PostMessage(reqLoginWnd);
                    }
                    catch (System.Exception ex)
                    {
                    }
                }));
            }
        }

        private RelayCommand<Object> _refreshAuthenCommand = null;
        /// <summary>
        /// Re-runs the login-driven state chain so a finished web verification can be picked up.
        /// Only the parameter "1" adds the click-tracking event, and exceptions are logged rather
        /// than thrown.
        /// </summary>
        public RelayCommand<Object> RefreshAuthenCommand => _refreshAuthenCommand = _refreshAuthenCommand ?? new RelayCommand<Object>((param) =>
        {
            try
            {
                Impl.PostMessage(new TafLog($"authen refresh btn is clicked"));

                UpdateStartLiveState(CenterInfo.Instance().bLogined);

                if (param != null && param.ToString() == "1")
                {
                    ClickEvent eventInfo = new ClickEvent();
                    eventInfo.sEventKey = "Anchor/VerifiedPage_A/Refresh";
                    Impl.PostMessage(eventInfo);
                }
            }
            catch (Exception ex)
            {
                Impl.PostMessage(new TafLog(ex.Message, true));
            }

        });

        private RelayCommand<Object> _reLoadCommand = null;
        /// <summary>
        /// Retries loading after a failure. The state goes to Mode_Loading before anything else.
        /// With LiveType 0, parameter "1" first deletes the known engine folder, so
        /// LoadingViewModel has to prepare it again before EventStartupPath fires. Any other
        /// LiveType starts the Presenter executable instead. With LiveType 0, a null parameter
        /// throws at ToString; the outer catch logs it, and the state stays Mode_Loading.
        /// </summary>
        public RelayCommand<Object> ReLoadCommand => _reLoadCommand = _reLoadCommand ?? new RelayCommand<Object>((param) =>
        {
            try
            {
                eStartLiveState = StartLiveState.Mode_Loading;
                if (LiveType == 0)
                {
                    if (param.ToString() == "1")
                    {
                        try
                        {
                            if (!string.IsNullOrEmpty(EnginePath) && Directory.Exists(EnginePath))
                            {
                                Directory.Delete(EnginePath, true);
                            }
                        }
                        catch (Exception ex)
                        {
                            Impl.PostMessage(new TafLog(ex.Message, true));
                        }
                    }

                    LoadingViewModel.Instance().Start(CenterInfo.Instance().UserId(false).lUid);
                }
                else
                {
                    StartNewPresenterModule();
                }

                TafLog tafLog = new TafLog(string.Format("ReLoadCommand Is Clicked"));

                Impl.PostMessage(tafLog);
            }
            catch (Exception ex)
            {
                TafLog tafLog = new TafLog(ex.Message, true);

                Impl.PostMessage(tafLog);
            }
        });

        private RelayCommand<Object> _reLoadNewCmd = null;
        /// <summary>
        /// Retry for the Mode_ReloadNew page. It always takes the Presenter-executable path,
        /// whatever LiveType holds.
        /// </summary>
        public RelayCommand<Object> ReLoadNewCmd => _reLoadNewCmd = _reLoadNewCmd ?? new RelayCommand<Object>((param) => 
        {
            try
            {
                eStartLiveState = StartLiveState.Mode_Loading;
                StartNewPresenterModule();

                TafLog tafLog = new TafLog(string.Format("ReLoadNewCmd Is Clicked"));

                Impl.PostMessage(tafLog);
            }
            catch (Exception ex)
            {
                TafLog tafLog = new TafLog(ex.Message, true);
                Impl.PostMessage(tafLog);
            }
        });

        private RelayCommand _goAuthenCommand = null;
        /// <summary>
        /// Opens the verification page in the default browser. The web-token version of the address
        /// is used when FuncWebtokenUri returns a non-empty string; otherwise the plain address is
        /// opened. The click event is posted only if Process.Start did not throw.
        /// </summary>
        public RelayCommand GoAuthenCommand => _goAuthenCommand = _goAuthenCommand ?? new RelayCommand(() =>
        {
            try
            {
                string sUrl = CenterInfo.Instance().FuncWebtokenUri("https://i.streamhost.example/index.php?m=ProfileAuth&goPage=auth_peo");
                if (sUrl.Length > 0)
                {
                    Process.Start(new ProcessStartInfo(sUrl));
                }
                else
                {
                    Process.Start(new ProcessStartInfo("https://i.streamhost.example/index.php?m=ProfileAuth&goPage=auth_peo"));
                }

                ClickEvent eventInfo = new ClickEvent();
                eventInfo.sEventKey = "Anchor/VerifiedPage_A/ToWebVerified";
                Impl.PostMessage(eventInfo);
            }
            catch (System.Exception ex)
            {
            }
        });

        private RelayCommand _vc2008Command = null;
        /// <summary>
        /// This and the following link commands each open one fixed address through the shell, and
        /// any exception from Process.Start is swallowed.
        /// </summary>
        public RelayCommand Vc2008Command => _vc2008Command = _vc2008Command ?? new RelayCommand(() =>
        {
            try
            {
                Process.Start(new ProcessStartInfo("https://www.microsoft.com/zh-CN/download/details.aspx?id=10986"));
            }
            catch (System.Exception ex)
            {
            }
        });

        private RelayCommand _dircteXCommand = null;
        public RelayCommand DircteXCommand => _dircteXCommand = _dircteXCommand ?? new RelayCommand(() =>
        {
            try
            {
                Process.Start(new ProcessStartInfo("http://policyres.game.portal.example/policy/video_plugins/Jun2010.7z"));
            }
            catch (System.Exception ex)
            {
            }
        });

        private RelayCommand _dircteXResultCommand = null;
        /// <summary>
        /// DirectX2010修复文档
        /// </summary>
        public RelayCommand DircteResultXCommand => _dircteXResultCommand = _dircteXResultCommand ?? new RelayCommand(() =>
        {
            try
            {
                Process.Start(new ProcessStartInfo("https://help.streamhost.example/323"));
            }
            catch (System.Exception ex)
            {
            }
        });


        private RelayCommand _onlineCommand = null;
        public RelayCommand OnlineCommand => _onlineCommand = _onlineCommand ?? new RelayCommand(() =>
        {
            try
            {
                Process.Start(new ProcessStartInfo("http://gm.portal.example/user/center/centerOpen.do?product=APP&source=PORTAL"));
            }
            catch (System.Exception ex)
            {
            }
        });

        private RelayCommand _clientDownLoadCommand = null;
        public RelayCommand ClientDownLoadCommand => _clientDownLoadCommand = _clientDownLoadCommand ?? new RelayCommand(() =>
        {
            try
            {
                Process.Start(new ProcessStartInfo("http://download.streamhost.example/pc/ClientInstall.exe"));
            }
            catch (System.Exception ex)
            {
            }
        });

        /// <summary>
        /// Uses MvvmLight Set, so PropertyChanged is raised only when the value actually changes.
        /// The start-up wait sets it from a thread-pool thread.
        /// </summary>
        private StartLiveState _eStartLiveState = StartLiveState.Mode_NoLogin;
        /// <summary>
        /// 开播状态
        /// </summary>
        public StartLiveState eStartLiveState
        {
            get
            {
                return _eStartLiveState;
            }
            set
            {
                Set(() => eStartLiveState, ref _eStartLiveState, value);
            }
        }

        /// <summary>
        /// Engine folder from the last valid EventStartupPath. ReLoadCommand with parameter "1"
        /// deletes it; it is "" until the first successful path arrives.
        /// </summary>
        private string EnginePath = "";
        /// <summary>
        /// Whether the next OnCallEventAnchorRoom may re-run UpdateStartLiveState. That handler
        /// clears it after use. A login change inside the anchor room also clears it, and one
        /// outside sets it again.
        /// </summary>
        private bool NeedUpdate = true;
        private string _sComTipText = "";
        public string sComTipText
        {
            get
            {
                return _sComTipText;
            }
            set
            {
                Set(() => sComTipText, ref _sComTipText, value);
            }
        }


        /// <summary>
        /// 0 means the engine has reported that it is ready. It is reset to -1 before each engine
        /// start and on a pipe error, and every write goes through iAnchorInitState so the wait
        /// handle is signalled.
        /// </summary>
        int _iAnchorInitState = -1;

        private ProcessManager processMgr = null;

        /// <summary>
        /// Backing field is declared near AuthRefreshEvent. OnCallEventLivingState updates it from
        /// the engine's living flag.
        /// </summary>
        public bool bLivingState
        {
            get
            {
                return _bLivingState;
            }
            set
            {
                Set(() => bLivingState, ref _bLivingState, value);
            }
        }
        // 显聊天
        private bool _bChatVisible = false;
        public bool bChatVisible
        {
            get
            {
                return _bChatVisible;
            }
            set
            {
                Set(() => bChatVisible, ref _bChatVisible, value);
            }
        }

        // 认证类型
        public int AuthenType { get; set; }

        // 直播类型
        private int LiveType { get; set; }
        /// <summary>
        /// Game id passed to EmojiStart when a live session begins.
        /// </summary>
        public int iCurGameId { get; set; }
        /// <summary>
        /// Manual-reset event used only by SetAnchorIsActive and the start-up wait in
        /// OnCallPipeStartup. It starts unsignalled.
        /// </summary>
        private EventWaitHandle AnchorEventHandle = new EventWaitHandle(false, EventResetMode.ManualReset);

        /// <summary>
        /// DateTime ticks taken just before an engine start. The start-up handler subtracts it to
        /// get the load time, then clears it to 0.
        /// </summary>
        private long _lAnchorStartTime = 0;
        public  Int64 lAnchorStartTime {
            set {
                _lAnchorStartTime = value;
            }
            get {
                return _lAnchorStartTime;
            }
        }

        /// <summary>
        /// Each write, including -1, queues SetAnchorIsActive. So 0 leaves AnchorEventHandle
        /// signalled, and any other value sends a short pulse.
        /// </summary>
        public int iAnchorInitState
        {
            get
            {
                return _iAnchorInitState;
            }
            set
            {
                _iAnchorInitState = value;
                SetAnchorIsActive(0 == _iAnchorInitState ? true : false);
            }
        }

        // 默认初始化
        private AnchorViewModel()
        {
            // processMgr must exist before DoInit, because _initAction subscribes to its events.
            processMgr = new ProcessManager();

            DoInit();
        }

        /// <summary>
        /// 设置EngineWnd的窗口句柄
        /// </summary>
        public void SetHwnd(IntPtr hwnd)
        {
            try
            {
                // Hands the engine the host window handle; exceptions are ignored.
                processMgr.hClientWnd = hwnd;
            }
            catch (Exception ex)
            {
            }
        }

        // 初始化
        public void DoInit()
        {
            // Each call runs _initAction again, which re-parses the arguments and adds the +=
            // event subscriptions once more.
            _initAction();
        }
        /// <summary>
        /// 单例
        /// </summary>
        public static AnchorViewModel Instance()
        {
            // Double-checked lock: the outer test avoids locking once the instance exists, and the
            // inner test stops two threads that both saw null from each building it.
            if (_instance == null)
            {
                lock (LockInstance)
                {
                    if (_instance == null)
                    {
                        _instance = new AnchorViewModel();
                    }
                }
            }

            return _instance;
        }
        /// <summary>
        /// 是否可以打开
        /// </summary>
        internal bool IsEngineActive()
        {
            // Reports what ProcessManager says about the engine process.
            return processMgr.ProcessIsActive();
        }
        /// <summary>
        /// 通知Engine窗口消息
        /// </summary>
        public void NoticeWindowMsg(int iMsg)
        {
            try
            {
                // Forwards a window message number to the engine. processMgr may be null-checked
                // here, but exceptions are still swallowed.
                processMgr?.NoticeWindowMessage(iMsg);
            }
            catch (Exception ex)
            {
            }
        }

        // 初始化环境
        private void _initEnvironment()
        {
            // Splits each argument at '=' and keeps only the first two pieces. For example,
            // "-yyver=9.1" stores "-yyver" → "9.1", and "a=b=c" stores "a" → "b". Arguments
            // without '=' are skipped, and a repeated key keeps its last value.
            string[] args = Environment.GetCommandLineArgs();
            foreach (string arg in args)
            {
                string[] results = arg.Split('=');
                if (results.Length > 1)
                {
                    startupEventArgs[results[0]] = results[1];
                }
            }
        }

        /// <summary>
        /// 读取配置
        /// </summary>
        public static string getStartEventParamItem(string key)
        {
            // Returns "" instead of throwing for a missing key.
            if (startupEventArgs.ContainsKey(key))
            {
                return startupEventArgs[key];
            }
            return "";
        }

        // 初始化动作
        private void _initAction()
        {
            try
            {
                // Must run before the three version reads below, which look up the table it fills.
                _initEnvironment();
                sYYVersion = getStartEventParamItem("-yyver");
                sTamplateVersion = getStartEventParamItem("-templatever");
                sYYSDKVersion = getStartEventParamItem("-yysdkver");

                // 本地消息
                LocalCommImpl.Instance().Register(LocalCommDefine.LC_CMD_AnchorCreateRoom, OnCallEventAnchorRoom);
                // Create-room and exit messages from the local bus drive OnCallEventAnchorRoom and
                // OnCallEventExitAnchor.
                LocalCommImpl.Instance().Register(LocalCommDefine.LC_CMD_ExitAnchor, OnCallEventExitAnchor);

                // Login changes from CenterInfo reach OnCallAnchorLogin.
                CenterInfo.Instance().ActLoginState += OnCallAnchorLogin;

                // 事件通知
                processMgr.EventProcessStartup += OnCallPipeStartup;
                // Engine pipe failures and living-state reports feed the page state; the loader's
                // disk, file-lock and engine-path results do the same through the three
                // subscriptions below.
                processMgr.EventError += OnCallPipeError;
                processMgr.EventLivingState += OnCallEventLivingState;
                LoadingViewModel.Instance().EventCapacity += OnCallEventCapacity;
                LoadingViewModel.Instance().EventFileInUsed += OnCallEventFileInUsed;
                LoadingViewModel.Instance().EventStartupPath += OnCallEventStartupPath;

                // 发给子房间进程
                Impl.Register(typeof(SdkServiceOpReq), (Object obj) =>
                {
                    try
                    {
                        SdkServiceOpReq param = obj as SdkServiceOpReq;

                        if (param == null)
                            return;

                        processMgr.SendToServiceData(param.vData);
                    }
                    catch
                    {

                    }
                });

                // Treated like a logout: state goes to Mode_NoLogin, NeedUpdate is cleared so the
                // room message does not re-query, and a LoginState packet tells the engine.
                Impl.Register(typeof(JiaoYouLivingLoginOut), (Object obj) => 
                {
                    NeedUpdate = false;
                    UpdateStartLiveState(false);
                    processMgr?.SendToCPlusProtocal(new LoginState());
                });
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// 更新启播状态
        /// </summary>
        internal void UpdateStartLiveState(bool bFlags)
        {
            // With true, the page shows Mode_Ready and asks for dynamic config; the rest of the
            // chain continues in OnReqAuthenTypeAction when the reply arrives. With false, it
            // shows Mode_NoLogin and hides chat. The log line reads CenterInfo.bLogined, not
            // bFlags, so the two can differ.
            try
            {
                if (bFlags)
                {
                    eStartLiveState = StartLiveState.Mode_Ready;

                    ReqDynamicConfig config = new ReqDynamicConfig();
                    config.condition = new Dictionary<string, string>();
                    config.condition.Add("PresenterAuthType", "1");
                    config.callBack += OnReqAuthenTypeAction;

                    NetImpl.Impl.GetDynamicConfig(config);
                }
                else
                {
                    eStartLiveState = StartLiveState.Mode_NoLogin;
                    bChatVisible = false;
                }

                string sText = string.Format("login state = {0}", CenterInfo.Instance().bLogined);
                Impl.PostMessage(new TafLog(sText));
            }
            catch (Exception ex)
            {
                TafLog tafLog = new TafLog(ex.Message, true);
                Impl.PostMessage(tafLog);
            }
        }

        /// <summary>
        /// 请求认证返回
        /// </summary>
        private void OnReqAuthenTypeAction(Dictionary<string, string> configs)
        {
            // An AuthenType of 1 skips the certification check and goes straight to the channel
            // request. Every other value, including the 0 returned for missing or unreadable
            // config, first fetches the user profile.
            try
            {
                AuthenType = GetPresenterAuthenType(configs);
                if (AuthenType != 1)
                {
                    GetUserProfileReq req = new GetUserProfileReq();
                    req.tId = CenterInfo.Instance().UserId(true);
                    req.lUid = CenterInfo.Instance().UserId(false).lUid;

                    TafReq tafReq = new TafReq();
                    tafReq.Pack = WupHelper.MakeupPacket(req, "huyauserui", "getUserProfile");
                    // The profile reply, or a null packet, comes back through act3 into
                    // OnReqUserProfileAction.
                    tafReq.act3 += OnReqUserProfileAction;

                    NetImpl.Impl.NetRequest(tafReq);

                    string sText = string.Format("tid.uid={0}, uid={1}", req.tId.lUid, req.lUid);
                    Impl.PostMessage(new TafLog(sText));
                }
                else
                {
                    ReqMobilePresenterChannel();
                }

                string sText1 = string.Format("type={0}, 0-before 1-after", AuthenType);
                Impl.PostMessage(new TafLog(sText1));
            }
            catch (Exception ex)
            {
                TafLog tafLog = new TafLog(ex.Message, true);
                Impl.PostMessage(tafLog);
            }
        }

        /// <summary>
        /// 请求用户资料返回
        /// </summary>
        private void OnReqUserProfileAction(UniPacket pack, Object obj, int iRetCode)
        {
            // A missing packet or an empty profile shows Mode_Authen and raises AuthRefreshEvent,
            // the same result as an uncertified user. Only iCertified == 1 continues to the
            // channel request, and only if the user is still logged in when the reply lands.
            try
            {
                if (pack == null)
                {
                    eStartLiveState = StartLiveState.Mode_Authen;
                    AuthRefreshEvent?.Invoke();
                    Impl.PostMessage(new TafLog("packet is null", true));
                    return;
                }
                GetUserProfileRsp rsp = WupHelper.PacketToResp<GetUserProfileRsp>(pack);
                if (rsp == null || rsp.tUserProfile == null || rsp.tUserProfile.tPresenterBase == null)
                {
                    eStartLiveState = StartLiveState.Mode_Authen;
                    AuthRefreshEvent?.Invoke();
                    Impl.PostMessage(new TafLog("rsp is null", true));
                    return;
                }

                if (rsp.tUserProfile.tPresenterBase.iCertified == 1)
                {
                    if (CenterInfo.Instance().bLogined)
                    {
                        eStartLiveState = StartLiveState.Mode_Loading;
                        ReqMobilePresenterChannel();
                    }
                    else
                    {
                        eStartLiveState = StartLiveState.Mode_NoLogin;
                        bChatVisible = false;
                        TafLog log = new TafLog("recv user profile but user is no login");
                        Impl.PostMessage(log);
                    }
                }
                else
                {
                    eStartLiveState = StartLiveState.Mode_Authen;
                    AuthRefreshEvent?.Invoke();
                }

                // Logged for every profile that reached the certification check.
                string sText = string.Format("iCertified={0}, code:{1}", rsp.tUserProfile.tPresenterBase.iCertified, iRetCode);
                Impl.PostMessage(new TafLog(sText));
            }
            catch (Exception ex)
            {
                TafLog tafLog = new TafLog(ex.Message, true);
                Impl.PostMessage(tafLog);
            }
        }

        // 请求信道信息
        private void ReqMobilePresenterChannel()
        {
            try
            {
                // Asks for the user's channel pair; the reply goes to
                // OnReqMobilePresenterChannelAction.
                GetMobilePresenterChannelReq req = new GetMobilePresenterChannelReq();
                req.tId = CenterInfo.Instance().UserId(true);

                TafReq tafReq = new TafReq();
                tafReq.Pack = WupHelper.MakeupPacket(req, "mobileui", "getMobilePresenterChannel");
                tafReq.act = OnReqMobilePresenterChannelAction;

                NetImpl.Impl.NetRequest(tafReq);

                Impl.PostMessage(new TafLog(""));
            }
            catch (Exception ex)
            {
                TafLog tafLog = new TafLog(ex.Message, true);
                Impl.PostMessage(tafLog);
            }
        }

        /// <summary>
        /// 信道信息返回
        /// </summary>
        private void OnReqMobilePresenterChannelAction(UniPacket pack)
        {
            try
            {
                // A null packet or response only logs. The state set earlier, Mode_Ready or
                // Mode_Loading, stays, and the live-type request is not made.
                if (pack == null)
                {
                    TafLog tafLog = new TafLog("pack is null", true);

                    Impl.PostMessage(tafLog);
                    return;
                }

                GetMobilePresenterChannelRsp rsp = WupHelper.PacketToResp<GetMobilePresenterChannelRsp>(pack);
                if (rsp == null)
                {
                    TafLog tafLog = new TafLog("channel rsp is null", true);
                    Impl.PostMessage(tafLog);
                    return;
                }

                // The ids are copied only when both are non-zero; otherwise processMgr keeps
                // whatever it held before.
                if (rsp.tChannelPair != null && rsp.tChannelPair.lSid != 0 && rsp.tChannelPair.lTid != 0)
                {
                    processMgr.lTid = rsp.tChannelPair.lTid;
                    processMgr.lSid = rsp.tChannelPair.lSid;
                }

                // 请求直播类型
                ReqDynamicConfig config = new ReqDynamicConfig();
                config.condition = new Dictionary<string, string>();
                config.condition.Add("PCNewLiveType", "1");
                config.callBack += OnReqLiveTypeAction;

                NetImpl.Impl.GetDynamicConfig(config);
                Impl.PostMessage(new TafLog(""));
            }
            catch (Exception ex)
            {
                TafLog tafLog = new TafLog(ex.Message, true);
                Impl.PostMessage(tafLog);
            }
        }

        /// <summary>
        /// 请求直播类型返回
        /// </summary>
        private void OnReqLiveTypeAction(Dictionary<string, string> configs)
        {
            try
            {
                // LiveType 0 starts the LoadingViewModel download path, which reports back through
                // EventStartupPath. Any other value shows Mode_OK and starts the Presenter
                // executable at once. Exceptions here are swallowed without a log.
                LiveType = GetLiveType(configs);
                if (LiveType == 0)
                {
                    eStartLiveState = StartLiveState.Mode_Loading;
                    LoadingViewModel.Instance().Start(CenterInfo.Instance().UserId(false).lUid);
                }
                else
                {
                    eStartLiveState = StartLiveState.Mode_OK;
                    StartNewPresenterModule();
                }

                string sText = string.Format("type={0}, 0-old 1-new", LiveType);
                Impl.PostMessage(new TafLog(sText));
            }
            catch (Exception ex)
            {
            }
        }

        // 启动进程
        private void StartNewPresenterModule()
        {
            try
            {
                // The path of the entry assembly is the starting point for finding the Presenter
                // executable.
                string sAssemberName = System.Reflection.Assembly.GetEntryAssembly().Location;
                int nIndex = sAssemberName.LastIndexOf('\\');
                if (nIndex > 0)
                {
                    // Cuts the entry assembly path at its last backslash and also drops the five
                    // characters before it, then looks for Presenter\ZenterixPresenter.exe under
                    // what is left. For example, "D:\Tv\abcde\Main.exe" has its last '\' at index
                    // 11, so Substring(0, 6) gives "D:\Tv\". If the last backslash is at index 1
                    // to 4, the length is negative, so Substring throws and the catch below logs
                    // it.
                    string sName = sAssemberName.Substring(0, nIndex - 5);
                    string sDirName = System.IO.Path.Combine(sName, "Presenter\\ZenterixPresenter.exe");

                    // Before starting, iAnchorInitState is reset to -1, which also sends a pulse,
                    // and the start time is recorded for the load metric. A missing executable
                    // shows Mode_ReloadNew, whose retry is ReLoadNewCmd.
                    if (System.IO.File.Exists(sDirName))
                    {
                        iAnchorInitState = -1;
                        lAnchorStartTime = DateTime.Now.Ticks;
                        processMgr.Start(sDirName);

                        Impl.PostMessage(new TafLog("new anchor exe is started"));
                    }
                    else
                    {
                        eStartLiveState = StartLiveState.Mode_ReloadNew;
                        string sText = string.Format("exe is not exist: {0}", sDirName);
                        Impl.PostMessage(new TafLog(sText));
                    }
                }
            }
            catch (Exception ex)
            {
                TafLog tafLog = new TafLog(ex.Message, true);
                Impl.PostMessage(tafLog);
            }
        }

        /// <summary>
        /// 获取认证类型
        /// </summary>
        private int GetPresenterAuthenType(Dictionary<string, string> configs)
        {
            // Reads the "PresenterAuthenSwitch" entry. A null or empty dictionary, a missing key
            // or an empty value gives 0. "1" gives 1, and text that is not a number, such as "on",
            // makes int.Parse throw; the catch returns 0.
            try
            {
                if (configs == null || configs.Count == 0)
                {
                    return 0;
                }

                if (!configs.ContainsKey("PresenterAuthenSwitch"))
                {
                    return 0;
                }

                string sAuthen = configs["PresenterAuthenSwitch"];
                if (string.IsNullOrEmpty(sAuthen))
                {
                    return 0;
                }
                return int.Parse(sAuthen);
            }
            catch (Exception ex)
            {

            }
            return 0;
        }

        /// <summary>
        /// Same parsing as GetPresenterAuthenType, on the "PCNewLiveSwitchV3" entry: absent, empty
        /// or non-numeric values all give 0, which selects the LoadingViewModel path.
        /// </summary>
        private int GetLiveType(Dictionary<string, string> configs)
        {
            try
            {
                if (configs == null || configs.Count == 0)
                {
                    return 0;
                }

                if (!configs.ContainsKey("PCNewLiveSwitchV3"))
                {
                    return 0;
                }

                string sLive = configs["PCNewLiveSwitchV3"];
                if (string.IsNullOrEmpty(sLive))
                {
                    return 0;
                }
                return int.Parse(sLive);
            }
            catch (Exception ex)
            {

            }
            return 0;
        }

        /// <summary>
        /// 获取认证UrlToken
        /// </summary>
        public string GetAuthenWebUrl()
        {
            // Returns "" when logged out or on an exception. Otherwise it picks the test or
            // production page by environment and returns it wrapped by GetWebtokenUri.
            try
            {
                if (!CenterInfo.Instance().bLogined)
                {
                    return "";
                }

                string url = "https://aq.streamhost.example/p/auth/auth_peo.html?appId=YOUR_APP_ID";
                if (NetImpl.Impl.IsTestEnviroment())
                {
                    url = "http://aq-test.streamhost.example/p/auth/auth_peo.html?appId=YOUR_APP_ID";
                }
                return CenterInfo.Instance().GetWebtokenUri(url);
            }
            catch (Exception ex)
            {
                Impl.PostMessage(new TafLog(ex.Message, true));
            }
            return "";
        }

        private bool _bLivingState = false;
        /// <summary>
        /// Raised each time the profile reply leaves the page at Mode_Authen.
        /// </summary>
        public event Action AuthRefreshEvent;

        // 本地消息处理
        /// <summary>
        /// 登录状态更新
        /// </summary>
        private void OnCallAnchorLogin(long uri, bool login)
        {
            // Acts only while the current activity is the anchor room. There it refreshes the
            // state at once and clears NeedUpdate, and on logout it tells the engine, clears
            // bAnchorStartLive and disposes processMgr. Elsewhere it sets NeedUpdate, so the next
            // create-room message does the refresh.
            try
            {

                if (CenterInfo.Instance().CurActivity == ELocalActivity.EA_Anchor_Room)
                {
                    NeedUpdate = false;
                    UpdateStartLiveState(login);
                    if (!login)
                    {
                        processMgr?.SendToCPlusProtocal(new LoginState());
                        CenterInfo.Instance().bAnchorStartLive = false;
                        processMgr?.Dispose();
                    }
                }
                else
                {
                    NeedUpdate = true;
                }

                string sText = string.Format("IsNeedUpdate={0}, IsLogined={1}", NeedUpdate, login);
                Impl.PostMessage(new TafLog(sText));
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// 上报打开主播进程的进度
        /// </summary>
        public void reportAnchorStartState(int iState, int iTime)
        {
            // Sends one quality metric: iRetCode carries the init state (0 when ready) and
            // iSuccess the elapsed time in ticks. A 60-second wait is 600,000,000 ticks, within
            // int range; an interval above about 214.7 seconds would not fit the int the caller
            // casts to.
            try
            {
                Metric metric = new Metric();
                metric.vDimension = new List<ZENTERIX.Dimension>();
                metric.sMetricName = "pc.huyapc.anchorload.loadstate.back";
                metric.eUnit = 15;
                metric.iTS = DateTime.Now.Ticks;
                metric.iSuccess = iTime; //成功时上报时间间隔
                metric.iRetCode = iState;

                MetricSet metricSet = new MetricSet();
                metricSet.tId = CenterInfo.Instance().UserId(false);
                metricSet.vMetric = new List<ZENTERIX.Metric>();
                metricSet.vMetric.Add(metric);

                List<byte> bytes = WupHelper.RespToBytes(metricSet).ToList();
                if (bytes != null)
                {
                    NetImpl.Impl.ReportQuality(bytes);
                }
            }
            catch (System.Exception ex)
            {
                Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", ex.Message), true));
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// 设置主播是否激活
        /// </summary>
        public void SetAnchorIsActive(bool bActive)
        {
            // Runs on a pool thread so the caller does not block during the 2 ms sleep. When the
            // engine is not active, Set then Reset makes a short pulse: waiters wake, see
            // iAnchorInitState is not 0 and wait again. When it is active, the event stays
            // signalled, so later waits return at once.
            ThreadPool.QueueUserWorkItem(state =>
            {
                if (AnchorEventHandle == null)
                {
                    return;
                }
                if (!bActive)
                {
                    AnchorEventHandle.Set();
                    Thread.Sleep(2);
                    AnchorEventHandle.Reset();
                }
                else
                {
                    AnchorEventHandle.Set();
                }
            });
        }

        // 事件处理
        // 进程启动
        private void OnCallPipeStartup(object sender, StartupEventArgs args)
        {
            // When logged out, it only shows Mode_NoLogin. Otherwise the wait for engine readiness
            // runs on a pool thread so this event handler returns at once.
            try
            {
                if (!CenterInfo.Instance().bLogined)
                {
                    eStartLiveState = StartLiveState.Mode_NoLogin;
                    bChatVisible = false;
                }
                else
                {
                    ThreadPool.QueueUserWorkItem(state =>
                    {
                        if (args.bStartup)
                        {
                            bool bRet = false;
                            int nCount = 0;
                            // Waits for the engine to report that it is ready. There are at most
                            // 60 rounds of one second each, so about a minute in all. The loop
                            // stops early only when iAnchorInitState becomes 0; a not-active pulse
                            // does not end it. When the time runs out, the code still goes on to
                            // Mode_OK below, unless the engine's pipe broke meanwhile.
                            while (!bRet && nCount++ < 60 && iAnchorInitState != 0)
                            {
                                bRet = AnchorEventHandle.WaitOne(1000) && iAnchorInitState == 0;
                            }
                            // The engine died during start-up; the pipe error handler has already
                            // set the page state.
                            if (iAnchorInitState != 0 && !processMgr.bPipeConnected)
                            {
                                return;
                            }

                            eStartLiveState = StartLiveState.Mode_OK;

                            // iAnchorInitState is 0 when the engine reported ready, and otherwise
                            // the value left after the 60-second limit.
                            reportAnchorStartState(iAnchorInitState, (int)(DateTime.Now.Ticks-lAnchorStartTime));

                            // The log shows only spend.Seconds, the seconds part of the time span,
                            // so a 75-second load logs as 15.
                            TimeSpan spend = TimeSpan.FromTicks(DateTime.Now.Ticks - lAnchorStartTime);
                            Impl.PostMessage(new TafLog(string.Format("process start up = {0} and login state={1},iAnchorInitState={2},time={3}.{4}", args.bStartup, CenterInfo.Instance().bLogined, iAnchorInitState, spend.Seconds, spend.Milliseconds % 1000)));
                            lAnchorStartTime = 0;

                            // Marks the engine usable. The presenter room is told only when it is
                            // the current activity.
                            CenterInfo.Instance().bAnchorEngineOk = true;
                            if (CenterInfo.Instance().CurActivity == ELocalActivity.EA_Presenter_Room)
                            {
                                CenterInfo.Instance().PostMessage(LocalCenterDefine.LM_MEK_ANCHOR_STATE, true);
                            }
                        }
                        else
                        {
                            // A failed start-up shows Mode_Failure straight away, with no wait.
                            eStartLiveState = StartLiveState.Mode_Failure;
                        }
                        // The loader hears the start-up result in both branches.
                        LoadingViewModel.Instance()?.OnPresentEngineProcessStartup(args.bStartup);
                    });
                }

                // Logged before the pool-thread wait finishes, so it does not show the final
                // state.
                string sText = string.Format("process start up = {0} and login state={1}", args.bStartup, CenterInfo.Instance().bLogined);
                Impl.PostMessage(new TafLog(sText));
            }
            catch (System.Exception ex)
            {
            }
        }

        /// <summary>
        /// 摧毁完进程通知
        /// </summary>
        private void OnCallPipeError(object sender, EventArgs args)
        {
            try
            {
                // Writing -1 also pulses AnchorEventHandle, which wakes a start-up wait still in
                // progress so it can see that the pipe is gone.
                iAnchorInitState = -1;

                // Chooses between the login prompt and the relive page, based on whether the user
                // was logged in before the action that ended the engine.
                if (!CenterInfo.Instance().bLoginStateBeforeAction)
                {
                    eStartLiveState = StartLiveState.Mode_NoLogin;
                }
                else
                {
                    eStartLiveState = StartLiveState.Mode_ReLive;
                }

                if (CenterInfo.Instance().bIsPresenter)
                {
                    bChatVisible = false;
                }

                CenterInfo.Instance().bAnchorEngineOk = false;

                string sText = string.Format("pipe is error and login state={0}", CenterInfo.Instance().bLogined);
                Impl.PostMessage(new TafLog(sText, true));

                // Presenter-room listeners are told that the engine process exited, but only while
                // that room is current.
                if (CenterInfo.Instance().CurActivity == ELocalActivity.EA_Presenter_Room)
                {
                    Impl.PostMessage(new PresenterProcessExitEvent());
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// 更新直播状态
        /// </summary>
        private void OnCallEventLivingState(object sender, LivingStateEventArgs args)
        {
            // Instance() here is this same singleton. The engine's living flag is copied into
            // CenterInfo and into bLivingState, listeners are told, and ProcessManager is set up
            // for pushing.
            try
            {
                CenterInfo.Instance().bAnchorStartLive = args.bLiving;
                AnchorViewModel.Instance().bLivingState = args.bLiving;
                CenterInfo.Instance().ActAnchorChanged?.Invoke(args.bLiving);
                processMgr?.InitAnchorPush(args.bLiving);

                // Going live turns on chat and the room rank, registers their server URIs and
                // starts emojis for the current room and game.
                if (args.bLiving)
                {
                    AnchorViewModel.Instance().bChatVisible = true;
                    Impl.PostMessage(new ReportEvent { sEventKey = "event/anchor/living/success" });

                    // 开启弹幕通知
                    NetServerFunc.Instance().RegisterByUri(WatchFrame.InteractiveView.Impl.GetRegisterList());
                    WatchFrame.InteractiveView.Impl.ChatStart(true);

                    // 房间榜单通知
                    RoomRankImpl.DoStart(true);
                    NetServerFunc.Instance().RegisterByUri(RoomRankImpl.GetRegisterList());

                    WatchFrame.InteractiveView.Impl.EmojiStart(CenterInfo.Instance().lRoomPid, iCurGameId);
                }
                else
                {
                    // Going offline unregisters the same URI lists and clears the room game, tid
                    // and sid, so the next session starts from zero.
                    AnchorViewModel.Instance().bChatVisible = false;
                    NetServerFunc.Instance().UnRegisterByUri(WatchFrame.InteractiveView.Impl.GetRegisterList());
                    WatchFrame.InteractiveView.Impl.ChatStart(false);

                    //关闭房间榜单排行榜
                    NetServerFunc.Instance().UnRegisterByUri(RoomRankImpl.GetRegisterList());

                    CenterInfo.Instance().iRoomGameID = 0;
                    CenterInfo.Instance().lRoomTid = 0;
                    CenterInfo.Instance().lRoomSid = 0;
                }

                // Either way, the center gets a room-changed notice marking this as the anchor's
                // own room, with bEnter equal to the living flag.
                LocalCenter.NotifyRoomChanged notify = new LocalCenter.NotifyRoomChanged();
                notify.bEnter = args.bLiving;
                notify.bAnchor = true;
                CenterInfo.Instance().PostMessage(LocalCenterDefine.LM_MEK_ROOM_CHANGED, notify);
            }
            catch
            {

            }
        }

        // 本地消息提示开播
        private void OnCallEventAnchorRoom(LocalCommDefine commDefine, object obj)
        {
            // Ignores any payload that is not CommAnchor. When logged out, it shows the login
            // window on the UI thread, but only if the main window is visible. The rest still
            // runs.
            try
            {
                if (!(obj is LocalComm.CommAnchor))
                {
                    return;
                }
                if (!CenterInfo.Instance().bLogined)
                {
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        try
                        {
                            if (System.Windows.Application.Current.MainWindow != null && System.Windows.Application.Current.MainWindow.IsVisible)
                            {
                                CenterInfo.Instance().ShowLoginWnd();
                            }
                        }
                        catch
                        {

                        }
                    });
                }
                //主播端独立开播，点击开播按钮默认进入个人房间
                CenterInfo.Instance().lRoomPid = CenterInfo.Instance().UserId(false).lUid;
                // Room sid and tid are cleared so that the channel reply, not an old room,
                // supplies them.
                CenterInfo.Instance().lRoomSid = 0;
                CenterInfo.Instance().lRoomTid = 0;
                // 已登录但是在房间页进行操作，刷新前不重复请求
                if (NeedUpdate)
                {
                    // Cleared before the refresh so a second create-room message does not send the
                    // network requests again.
                    NeedUpdate = false;
                    UpdateStartLiveState(CenterInfo.Instance().bLogined);
                }
                // Sends window message 3 to the engine about half a second later, off the calling
                // thread.
                ThreadPool.QueueUserWorkItem(state =>
                {
                    Thread.Sleep(500);
                    AnchorViewModel.Instance().NoticeWindowMsg(3);
                });
            }
            catch (System.Exception ex)
            {

            }
        }

        // 本地消息提示退出
        private void OnCallEventExitAnchor(LocalCommDefine commDefine, object obj)
        {
            try
            {
                // On exit, the engine is told of a channel change; exceptions are swallowed.
                processMgr?.SendToCPlusProtocal(new ChangeChannelNotice());
            }
            catch (System.Exception ex)
            {
            }
        }

        // 容量不足
        private void OnCallEventCapacity(object sender, SpaceCapacityArgs args)
        {
            // The tip text fills the shared Mode_SpaceNotEnough page.
            try
            {
                sComTipText = "您的磁盘空间不足800M，请清理后再重试";
                eStartLiveState = StartLiveState.Mode_SpaceNotEnough;

                TafLog tafLog = new TafLog("update is start but is no enough capacity");
                Impl.PostMessage(tafLog);
            }
            catch
            {

            }
        }

        // 文件占用
        private void OnCallEventFileInUsed()
        {
            try
            {
                // A locked engine file reuses the disk-space page state with its own tip text.
                sComTipText = "检测到开播组件被占用，请稍后再重试";
                eStartLiveState = StartLiveState.Mode_SpaceNotEnough;

                TafLog tafLog = new TafLog("update is start but file is in used");
                Impl.PostMessage(tafLog);
            }
            catch
            {

            }
        }

        /// <summary>
        /// A logged-out user gets Mode_NoLogin whatever the path. Otherwise an empty or missing
        /// folder gives Mode_ReLoad. A folder holding presenterModule.exe is remembered in
        /// EnginePath and started. A folder without it is deleted, so the next load prepares it
        /// again, and Mode_ReLoad is shown.
        /// </summary>
        private void OnCallEventStartupPath(object sender, StartupPathEventArgs args)
        {
            try
            {
                if (CenterInfo.Instance().bLogined)
                {
                    if (args.sEngineDir == null || args.sEngineDir.Length <= 0 
                        || !Directory.Exists(args.sEngineDir))
                    {
                        eStartLiveState = StartLiveState.Mode_ReLoad;
                        // The two failure causes are logged separately: an empty path, or a path
                        // that does not exist.
                        if (string.IsNullOrEmpty(args.sEngineDir))
                        {
                            TafLog tafLog = new TafLog("update is complete but engine dir is empty", true);
                            Impl.PostMessage(tafLog);
                        }
                        else
                        {
                            bool bIsExist = Directory.Exists(args.sEngineDir);
                            string sText = string.Format("update is complete and engine dir = {0} and exist = {1}", args.sEngineDir, bIsExist);
                            Impl.PostMessage(new TafLog(sText));
                        }
                    }
                    else
                    {
                        EnginePath = args.sEngineDir;
                        string sExeFile = Path.Combine(args.sEngineDir, "presenterModule.exe");

                        if (File.Exists(sExeFile))
                        {
                            // As with the Presenter start, the init state is reset, which pulses
                            // the event, and the start time is recorded before launching, for the
                            // start-up wait and the load metric.
                            iAnchorInitState = -1;
                            lAnchorStartTime = DateTime.Now.Ticks;

                            processMgr.Start(sExeFile);

                            TafLog tafLog = new TafLog("presenterModule.exe Is Started");
                            Impl.PostMessage(tafLog);
                        }
                        else
                        {
                            try
                            {
                                if (Directory.Exists(args.sEngineDir))
                                {
                                    Directory.Delete(args.sEngineDir, true);
                                }
                            }
                            catch (Exception ex)
                            {
                                Impl.PostMessage(new TafLog(ex.Message, true));
                            }
                            eStartLiveState = StartLiveState.Mode_ReLoad;

                            TafLog tafLog = new TafLog("presenterModule.exe Is Not Existed");
                            Impl.PostMessage(tafLog);
                        }
                    }
                }
                else
                {
                    eStartLiveState = StartLiveState.Mode_NoLogin;
                    bChatVisible = false;
                    TafLog tafLog = new TafLog("update is complete but is no login");
                    Impl.PostMessage(tafLog);
                }
            }
            catch (System.Exception ex)
            {
                TafLog tafLog = new TafLog(ex.Message, true);
                Impl.PostMessage(tafLog);
            }
        }
    }
}
