/*
 * Drives the anchor start-live page. It tracks a StartLiveState, checks with two chained network
 * requests that the logged-in user is a certified presenter with a channel, and then launches an
 * external presenter process through ProcessManager. Page changes and JiaoYou entry arrive as
 * dispatcher messages, login changes arrive as a LoginService event, and pipe startup, errors and
 * living changes arrive as ProcessManager events. Each handler updates eStartLiveState and shared
 * CenterInfo state. The usual path runs UpdateStartLiveState, GetPresenterInfo,
 * OnGetUserProfileAction, GetMobilePresenterChannel, OnGetMobilePresenterChannelAction, then
 * StartNewPresenterModule.
 */
using BelvaTra.UILibrary.Helper;
using Wup;
using ZENTERIX;
using System;
using System.IO;
using System.Reflection;
using System.Threading;
using ModuleInterface;
using BelvaTra.Log;
using BelvaTra.Report;
using BelvaTra.Dispatcher;
using System.Windows;
using BelvaTra.Net;
using Zenterix.AnchorModel.Func;
using Zenterix.AnchorModel.TafLocal;
using Zenterix.MsgBus;
using Zenterix.MsgBus.Model;
using Zenterix.MsgBus.UPWork;
using Zenterix.RoomInteractive;
using Zenterix.RoomExtra;
using BelvaTra.Login;

namespace Zenterix.AnchorModel.ViewModel
{
    public class AnchorViewModel : ViewModelBase
    {
        /// <summary>
        /// Lazy in its default thread-safe mode, so the private constructor runs once, on first
        /// access to Instance, even with concurrent callers.
        /// </summary>
        private static readonly Lazy<AnchorViewModel> lazy = new Lazy<AnchorViewModel>(() => new AnchorViewModel());
        public static AnchorViewModel Instance => lazy.Value;

        /// <summary>
        /// The usual forward path is NoLogin, then Ready when logged in, then Loading after
        /// certification, then OK once the presenter process reports startup.
        /// </summary>
        public enum StartLiveState : int
        {
            Mode_NoLogin        = 0,    // 未登录
            Mode_Authen         = 1,    // 未认证
            Mode_Loading        = 2,    // 加载进程中
            Mode_ReLive         = 3,    // 重新主播
            Mode_Failure        = 4,    // 失败状态
            Mode_Ready          = 5,    // 准备
            Mode_OK             = 6,    // 就绪
            Mode_JiaoYou        = 7,    // 交友
            Mode_ReloadNew      = 8,    // 重启模块
        }

        /// <summary>
        /// Starts at Mode_NoLogin; the constructor replaces it right away from the current login.
        /// </summary>
        private StartLiveState _eStartLiveState = StartLiveState.Mode_NoLogin;
        public StartLiveState eStartLiveState
        {
            get => this._eStartLiveState;
            set => this.Set(ref this._eStartLiveState, value);
        }

        /// <summary>
        /// Mirrors whether the presenter process reports being live; cleared on any login change.
        /// </summary>
        private bool _bLivingState = false;
        public bool bLivingState
        {
            get => this._bLivingState;
            set => this.Set(ref this._bLivingState, value);
        }
        private long _lAnchorStartTime = 0;
        /// <summary>
        /// Holds DateTime.Now ticks recorded just before the presenter process is launched; unlike
        /// the properties above, it does not go through Set.
        /// </summary>
        public long lAnchorStartTime { get => _lAnchorStartTime; set => _lAnchorStartTime = value; }
        /// <summary>
        /// -1 means the presenter process has not finished initializing; StartNewPresenterModule
        /// and OnCallPipeError put it back to -1.
        /// </summary>
        private int _iAnchorInitState = -1;
        public int iAnchorInitState
        {
            get => _iAnchorInitState;
            // Every assignment, even of the same value, calls SetAnchorIsActive with true only for
            // 0. A value of 0 signals the shared anchor event, and -1 or any other value resets
            // it.
            set
            {
                _iAnchorInitState = value;
                SetAnchorIsActive(_iAnchorInitState == 0 ? true : false);
            }
        }
        /// <summary>
        /// Does nothing when CenterInfo has no AnchorEventHandle. Reset happens at once, but Set is
        /// deferred to a thread-pool item that waits 1000 ms. It signals only if the pipe is still
        /// connected then; otherwise it just logs and the event stays unsignalled.
        /// </summary>
        public void SetAnchorIsActive(bool bActive)
        {
            if (null != CenterInfo.Instance.AnchorState.AnchorEventHandle)
            {
                if (bActive == false)
                {
                    Logging.Impl.Error("主播设置了初始化未状态 ,事件无信号", null);
                    CenterInfo.Instance.AnchorState.AnchorEventHandle.Reset();
                    return;
                }
                System.Threading.ThreadPool.QueueUserWorkItem((obj) =>
                {
                    System.Threading.Thread.Sleep(1000);
                    if (processMgr.bPipeConnected)
                    {
                        Logging.Impl.Error("主播设置了初始化完成状态 ,事件有信号", null);
                        CenterInfo.Instance.AnchorState.AnchorEventHandle.Set();
                    }
                    else
                    {
                        Logging.Impl.Error("管道状态为FALSE,主播却设置了初始化完成状态", null);
                    }
                });
            }
        }
        public global::MsgBus.CenterInfo CenterInfoInstance { get => CenterInfo.Instance; }
        /// <summary>
        /// Raised each time the profile callback falls back to Mode_Authen, so listeners can react
        /// to a missing or failed certification.
        /// </summary>
        public event Action AuthRefreshEvent;

        /// <summary>
        /// Owns the external presenter process and its pipe; created only in the constructor.
        /// </summary>
        ProcessManager processMgr = null;
        global::MsgBus.CenterInfo _centerInfoInstace = CenterInfo.Instance;
        /// <summary>
        /// Uid from the last login seen while on the anchor page; OnLoginStateChange compares it to
        /// decide whether NeedUpdate is set.
        /// </summary>
        long lCurrentLoginUid;
        // The page the client last entered (ActivityWork.eActivity); the login change reads it.
        ActivityWork.UPType eCurActivity;
        /// <summary>
        /// Set when a logout for a different uid happens away from the anchor page; DoOnEnterAnchor
        /// then reruns the startup chain and clears it.
        /// </summary>
        bool NeedUpdate = false;

        public static string sYYVersion = "";
        public static string sTamplateVersion = "";
        public static string sYYSDKVersion = "";

        /// <summary>
        /// If ProcessManager's constructor throws, processMgr stays null and no handlers are wired.
        /// The initial state comes from the current login, which may start the profile request
        /// right away.
        /// </summary>
        private AnchorViewModel()
        {
            try
            {
                processMgr = new ProcessManager();
                InitAction();
                UpdateStartLiveState(CenterInfo.Instance.UserInfo.bLogined);
            }
            catch { }
        }
        /// <summary>
        /// Hands the client window handle to ProcessManager as hClientWnd; with a null processMgr
        /// the exception is swallowed and nothing happens.
        /// </summary>
        public void SetEngineParentHwnd(IntPtr hwnd)
        {
            try
            {
                processMgr.hClientWnd = hwnd;
            }
            catch { }
        }
        /// <summary>
        /// Wires every input: two UI-dispatcher messages, the login event, three ProcessManager
        /// events and one thread-dispatcher message. If one step throws, the registrations after it
        /// are skipped.
        /// </summary>
        void InitAction()
        {
            try
            {
                UIDispatcher.Instance.RegisterAsync(typeof(ActivityWork).ToString(), (obj) =>
                {
                    DoOnActivityWork(obj);
                });
                LoginService.Instance.LoginStateChanged += OnLoginStateChange;
                processMgr.EventProcessStartup += new EventHandler<StartupEventArgs>(this.OnCallPipeStartup);
                processMgr.EventError += new EventHandler(this.OnCallPipeError);
                processMgr.EventLivingState += new EventHandler<LivingStateEventArgs>(this.OnCallEventLivingState);
                // With the pipe connected, entering JiaoYou takes the same path as a living event
                // from the process and selects Mode_JiaoYou, while leaving returns to Mode_OK.
                // Without a pipe, the state falls back to ReloadNew or NoLogin depending on login.
                // Objects of another type are ignored.
                UIDispatcher.Instance.RegisterAsync(typeof(EntryAnchorJiaoYou).ToString(), (obj) =>
                {
                    EntryAnchorJiaoYou result = obj as EntryAnchorJiaoYou;
                    if (result != null)
                    {
                        if (processMgr != null && processMgr.bPipeConnected)
                        {
                            if (result.bEnter)
                            {
                                OnCallEventLivingState(null, new LivingStateEventArgs() { bLiving = true });
                                CenterInfo.Instance.LiveInfo.iEntryAnchorType = LiveInfo.AnchorType.Anchor_JiaoYou;
                                eStartLiveState = StartLiveState.Mode_JiaoYou;
                            }
                            else
                            {
                                eStartLiveState = StartLiveState.Mode_OK;
                            }
                        }
                        else if (CenterInfo.Instance.UserInfo.bLogined)
                        {
                            eStartLiveState = StartLiveState.Mode_ReloadNew;
                        }
                        else
                        {
                            eStartLiveState = StartLiveState.Mode_NoLogin;
                        }
                    }
                });
                // Registered on the thread dispatcher rather than the UI one; each ProcessToCPlus
                // object is queued to the pipe, and other types are dropped.
                ThDispatcher.Current.Register(typeof(ModuleInterface.ProcessToCPlus).ToString(), (obj) =>
                {
                    ModuleInterface.ProcessToCPlus ptcp = obj as ModuleInterface.ProcessToCPlus;
                    if (ptcp != null)
                    {
                        processMgr?.InsertPipePackage(ptcp);
                    }
                });
            }
            catch { }
        }
        void DoOnActivityWork(object obj)
        {
            try
            {
                ActivityWork result = obj as ActivityWork;
                if (result == null)
                {
                    return;
                }
                // eCurActivity is updated before the switch. Pages with no action here, such as
                // LiveInCustom, therefore still count as away from the anchor page for
                // OnLoginStateChange.
                eCurActivity = result.eActivity;
                switch (result.eActivity)
                {
                    case ActivityWork.UPType.Anchor:
                        DoOnEnterAnchor(result.eActivity);
                        break;
                    case ActivityWork.UPType.LiveInCustom:
                        break;
                    case ActivityWork.UPType.LiveOutCustom:
                        DoOnExitAnchor();
                        break;
                    default:
                        break;
                }
            }
            catch { }
        }
        /// <summary>
        /// Runs on each entry to the anchor page. A logged-out user gets the login dialog only when
        /// the main window is visible, and the method continues either way.
        /// </summary>
        void DoOnEnterAnchor(ActivityWork.UPType type)
        {
            try
            {
                if (!CenterInfo.Instance.UserInfo.bLogined)
                {
                    DispatcherHelper.InvokeOnUIAsync(() =>
                    {
                        try
                        {
                            if (Application.Current.MainWindow != null && Application.Current.MainWindow.IsVisible)
                            {
                                LoginService.Instance.Login(Application.Current.MainWindow);
                            }
                        }
                        catch { }
                    });
                }
                Logging.Impl.Info("To anchor view page", null);
                // Points the current room at the user's own uid, with sid and tid cleared.
                CenterInfo.Instance.lRoomPid = CenterInfo.Instance.UserId(false).lUid;
                CenterInfo.Instance.lRoomSid = 0;
                CenterInfo.Instance.lRoomTid = 0;
                // A connected pipe shows Mode_OK at once, but the block below can override it. For
                // example, with NeedUpdate true and the pipe connected, Mode_OK is set, then
                // UpdateStartLiveState(true) sets Mode_Ready and restarts the profile chain.
                if (processMgr != null && processMgr.bPipeConnected)
                {
                    eStartLiveState = StartLiveState.Mode_OK;
                }
                processMgr?.ResetLivingState(false, 0, 0, 0, 0, 0);
                if (NeedUpdate || !processMgr.bPipeConnected)
                {
                    NeedUpdate = false;
                    Logging.Impl.Info("NeedUpdate=true,需要重启主播进程.", null);
                    UpdateStartLiveState(CenterInfo.Instance.UserInfo.bLogined);
                }
                // Sends notice value 3 to the process after a 500 ms delay on a thread-pool
                // thread, so the page entry is not blocked.
                ThreadPool.QueueUserWorkItem((obj) =>
                {
                    Thread.Sleep(500);
                    NoticeWindowMsg(3);
                });
            }
            catch { }
        }

        void DoOnExitAnchor()
        {
            try
            {
                // Leaving for LiveOutCustom only notifies the process with a ChangeChannelNotice;
                // processMgr is not disposed here.
                processMgr?.SendToCPlusProtocal(new ChangeChannelNotice());
            }
            catch { }
        }
        /// <summary>
        /// Any login change first clears the live flags. On the anchor page the state is rebuilt at
        /// once, and a logout also sends a default LoginState with iState 0 and disposes
        /// processMgr. Away from the page, only a logout whose uid differs from lCurrentLoginUid
        /// sets NeedUpdate. For example, a last uid of 100 and a logout reporting 0 sets it, while
        /// a login away from the page changes neither field.
        /// </summary>
        private void OnLoginStateChange(LoginContext param)
        {
            try
            {
                CenterInfo.Instance.AnchorState.bAnchorStartLive = false;
                bLivingState = false;
                if (eCurActivity == ActivityWork.UPType.Anchor)
                {
                    // Cleared because the state is refreshed right now rather than on the next
                    // page entry.
                    NeedUpdate = false;
                    UpdateStartLiveState(param.bLogined);
                    if (!param.bLogined)
                    {
                        lCurrentLoginUid = 0;
                        processMgr?.SendToCPlusProtocal(new LoginState());
                        processMgr?.Dispose();
                    }
                    else
                    {
                        lCurrentLoginUid = param.lUid;
                    }
                }
                else if (!param.bLogined && lCurrentLoginUid != param.lUid)
                {
                    NeedUpdate = true;
                }
                string cLog = $"IsNeedUpdate={NeedUpdate}, IsLogined={param.bLogined}";
                Logging.Impl.Info(cLog, null);
            }
            catch { }
        }
        /// <summary>
        /// When logged in, sets Mode_Ready and starts the profile request, whose callback continues
        /// the chain. When logged out, sets Mode_NoLogin and sends no request.
        /// </summary>
        void UpdateStartLiveState(bool bFlags)
        {
            try
            {
                if (bFlags)
                {
                    eStartLiveState = StartLiveState.Mode_Ready;
                    GetPresenterInfo();
                }
                else
                {
                    eStartLiveState = StartLiveState.Mode_NoLogin;
                }
                string cLog = $"login state = {bFlags}";
                Logging.Impl.Info(cLog, null);
            }
            catch { }
        }
        void GetPresenterInfo()
        {
            try
            {
                /// 获取用户主播信息
                GetUserProfileReq req = new GetUserProfileReq();
                req.tId = CenterInfo.Instance.UserId();
                req.lUid = CenterInfo.Instance.UserId(false).lUid;
                TafReq tafReq = new TafReq
                {
                    Pack = WupHelper.MakeupPacket(req, "huyauserui", "getUserProfile"),
                    ActOnCall = OnGetUserProfileAction,
                };
                // The reply arrives in OnGetUserProfileAction through ActOnCall, not as a return
                // value.
                NetImpl.Req(tafReq);
            }
            catch { }
        }

        void OnGetUserProfileAction(UniPacket pack, int reqid, int ret, object obj)
        {
            try
            {
                // A missing packet, response, profile or presenter base all count as
                // unauthenticated: the state becomes Mode_Authen and AuthRefreshEvent is raised.
                if (pack == null)
                {
                    eStartLiveState = StartLiveState.Mode_Authen;
                    AuthRefreshEvent?.Invoke();
                    Logging.Impl.Error("packet is null", null);
                    return;
                }
                GetUserProfileRsp rsp = pack.PacketToResp<GetUserProfileRsp>();
                if (rsp == null || rsp.tUserProfile == null || rsp.tUserProfile.tPresenterBase == null)
                {
                    eStartLiveState = StartLiveState.Mode_Authen;
                    AuthRefreshEvent?.Invoke();
                    Logging.Impl.Error("rsp is null", null);
                    return;
                }
                // Only iCertified == 1 continues the chain. Login is checked again because it may
                // have changed while the request was pending. Any other value gives Mode_Authen.
                if (rsp.tUserProfile.tPresenterBase.iCertified == 1)
                {
                    if (CenterInfo.Instance.UserInfo.bLogined)
                    {
                        eStartLiveState = StartLiveState.Mode_Loading;
                        GetMobilePresenterChannel();
                    }
                    else
                    {
                        eStartLiveState = StartLiveState.Mode_NoLogin;
                        Logging.Impl.Info("recv user profile but user is no login", null);
                    }
                }
                else
                {
                    eStartLiveState = StartLiveState.Mode_Authen;
                    AuthRefreshEvent?.Invoke();
                }
                string cLog = $"iCertified={rsp.tUserProfile.tPresenterBase.iCertified}";
                Logging.Impl.Info(cLog, null);
            }
            catch { }
        }
        void GetMobilePresenterChannel()
        {
            try
            {
                GetMobilePresenterChannelReq req = new GetMobilePresenterChannelReq();
                req.tId = CenterInfo.Instance.UserId();
                TafReq tafReq = new TafReq
                {
                    Pack = WupHelper.MakeupPacket(req, "mobileui", "getMobilePresenterChannel"),
                    ActOnCall = OnGetMobilePresenterChannelAction,
                };
                NetImpl.Req(tafReq);
                Logging.Impl.Info("start req", null);
            }
            catch { }
        }
        void OnGetMobilePresenterChannelAction(UniPacket pack, int reqid, int ret, object obj)
        {
            try
            {
                // A missing packet or response only logs and returns, which leaves the state at
                // the Mode_Loading set by the profile callback.
                if (pack == null)
                {
                    Logging.Impl.Error("pack is null", null);
                    return;
                }
                GetMobilePresenterChannelRsp rsp = pack.PacketToResp<GetMobilePresenterChannelRsp>();
                if (rsp == null)
                {
                    Logging.Impl.Error("channel rsp is null", null);
                    return;
                }
                // Without a channel pair, the previous lTid and lSid stay on processMgr and the
                // process is still started.
                if (rsp.tChannelPair != null)
                {
                    processMgr.lTid = rsp.tChannelPair.lTid;
                    processMgr.lSid = rsp.tChannelPair.lSid;
                }
                eStartLiveState = StartLiveState.Mode_Loading;
                StartNewPresenterModule();
                string cLog = $"channel info: tid:{processMgr.lTid}, sid:{processMgr.lSid}";
                Logging.Impl.Info(cLog, null);
            }
            catch { }
        }
        void StartNewPresenterModule()
        {
            try
            {
                // Takes the directory two levels above the entry assembly. For example,
                // a\b\app.exe gives a, so the process is looked for at
                // a\Presenter\ZenterixPresenter.exe.
                string exePath = Assembly.GetEntryAssembly()?.Location;
                if (string.IsNullOrEmpty(exePath))
                {
                    Logging.Impl.Error("exe path is null!", null);
                    return;
                }
                // If the path holds fewer than two backslashes, LastIndexOf returns -1 and
                // Substring throws; the catch below logs the message.
                int index = exePath.LastIndexOf('\\');
                exePath = exePath.Substring(0, index);
                index = exePath.LastIndexOf('\\');
                exePath = exePath.Substring(0, index);
                string path = Path.Combine(exePath, @"Presenter\ZenterixPresenter.exe");
                if (File.Exists(path))
                {
                    // The init state goes back to -1, which resets the anchor event, before the
                    // launch time is recorded and the process starts.
                    iAnchorInitState = -1;
                    lAnchorStartTime = System.DateTime.Now.Ticks;
                    processMgr.Start(path);
                    Logging.Impl.Info($"new anchor exe is started", null);
                }
                else
                {
                    // A missing executable leaves no process running and selects Mode_ReloadNew.
                    eStartLiveState = StartLiveState.Mode_ReloadNew;
                    string cLog = $"exe is not exist: {path}";
                    Logging.Impl.Error(cLog, null);
                }
            }
            catch (Exception e)
            {
                Logging.Impl.Error(e.Message, null);
            }
        }
        /// <summary>
        /// Process startup gives Mode_OK only for a logged-in user. args.bStartup is logged but not
        /// checked, so a false value also gives Mode_OK.
        /// </summary>
        void OnCallPipeStartup(object sender, StartupEventArgs args)
        {
            try
            {
                string cLog = $"process start up = {args.bStartup} and login state={CenterInfo.Instance.UserInfo.bLogined}";
                Logging.Impl.Info(cLog, null);
                if (!CenterInfo.Instance.UserInfo.bLogined)
                {
                    eStartLiveState = StartLiveState.Mode_NoLogin;
                }
                else
                {
                    eStartLiveState = StartLiveState.Mode_OK;
                }
            }
            catch { }
        }
        void OnCallPipeError(object sender, EventArgs args)
        {
            try
            {
                // Going back to -1 resets the anchor event through the iAnchorInitState setter.
                iAnchorInitState = -1; 
                CenterInfo.Instance.LiveInfo.iEntryAnchorType = LiveInfo.AnchorType.Anchor_Normal;
                if (!CenterInfo.Instance.UserInfo.bLogined)
                {
                    eStartLiveState = StartLiveState.Mode_NoLogin;
                }
                else
                {
                    // A logged-in user sees Mode_ReLive. The live flag is cleared, and an
                    // EntryAnchorJiaoYou with bEnter false is then sent through DispatcherProxy.
                    eStartLiveState = StartLiveState.Mode_ReLive;
                }
                CenterInfo.Instance.AnchorState.bAnchorStartLive = false;
                string cLog = $"pipe is error and login state={CenterInfo.Instance.UserInfo.bLogined}";
                Logging.Impl.Error(cLog, null);
                DispatcherProxy.GoToJiaoYouAnchor(new EntryAnchorJiaoYou() { bEnter = false });
            }
            catch { }
        }
        /// <summary>
        /// Shared by the ProcessManager living event and JiaoYou entry, which passes a null sender.
        /// The shared flag, view-model flag and push state are updated first; stopping also clears
        /// the room game id, tid and sid. Room layout changes run on the UI thread through
        /// DispatcherHelper.
        /// </summary>
        void OnCallEventLivingState(object sender, LivingStateEventArgs args)
        {
            try
            {
                CenterInfo.Instance.AnchorState.bAnchorStartLive = args.bLiving;
                bLivingState = args.bLiving;
                processMgr?.InitAnchorPush(args.bLiving);
                if (args.bLiving)
                {
                    ReportProxy.WelritoEvent("event/anchor/living/success", "");
                }
                else
                {
                    CenterInfo.Instance.iRoomGameID = 0;
                    CenterInfo.Instance.lRoomTid = 0;
                    CenterInfo.Instance.lRoomSid = 0;
                }
                DispatcherHelper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        InteractiveLayout.ViewInstance.EnterRoom(null, args.bLiving, true);
                        ExtraLayout.ViewInstance.EnterRoomForAnchor(args.bLiving);
                    }
                    catch { }
                });
            }
            catch { }
        }
        public void NoticeWindowMsg(int iMsg)
        {
            try
            {
                // Forwards the integer notice to the process; with a null processMgr nothing is
                // sent.
                processMgr?.NoticeWindowMessage(iMsg);
            }
            catch { }
        }
        public void RefreshPresenterAuthState()
        {
            try
            {
                // Reruns the whole chain from the profile request, using the current login.
                UpdateStartLiveState(CenterInfo.Instance.UserInfo.bLogined);
            }
            catch { }
        }
        /// <summary>
        /// Returns an empty string when logged out or when an exception occurs; otherwise returns
        /// the auth page address with a web token added by CenterInfo.
        /// </summary>
        public string GetAuthenWebUrl()
        {
            try
            {
                if (!CenterInfo.Instance.UserInfo.bLogined)
                {
                    return "";
                }
                string cWebUrl = "https://account.example/p/auth/auth_peo.html?appId=YOUR_APP_ID";
                return CenterInfo.Instance.GetWebtokenUri(cWebUrl);
            }
            catch { }
            return "";
        }
        /// <summary>
        /// Skips the profile and channel checks and relaunches using whatever lTid and lSid
        /// processMgr already holds.
        /// </summary>
        public void ReloadPresenterModule()
        {
            try
            {
                eStartLiveState = StartLiveState.Mode_Loading;
                StartNewPresenterModule();
                Logging.Impl.Info("reload module", null);
            }
            catch { }
        }
    }
}
