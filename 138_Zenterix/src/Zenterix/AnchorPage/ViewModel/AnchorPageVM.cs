/*
 * Acts as the single view-model behind the anchor (streamer) page. It tracks login, certification
 * and live state, and starts or downloads the external anchor process through ProcessMgr and
 * AnchorUpdateHelper. ProcessMgr callbacks and message-bus events registered in the constructor
 * drive the state changes. Each change is pushed out as bus messages, plugin bus data and Action
 * callbacks to the view. The eAnchorMode setter is the hub: moving to Anchor_OK, whether from a
 * verify response, an enter notice or a finished download, shows the OK view and starts the
 * presenter module. The chat panel is loaded at most once per placement mode, either embedded
 * through anchorEntry or as a separate owned window whose handle is handed to ProcessMgr.
 */
using BelvaTra;
using BelvaTra.MsgBus;
using BelvaTra.MsgBox;
using BelvaTra.UI;
using BelvaTra.Net;
using BelvaTra.Login;
using VelreNex.WelriVo;
using VelreNex.SolvoVo;
using VelreNex.Applet;
using ZENTERIX;
using Wup;
using Wup.Jce;
using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.IO;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using Zenterix.AnchorPage.Func;
using Zenterix.AnchorPage.View;
using OldJiaoYouModuleMgr = Zenterix.AnchorPage.Func.OldJiaoYouModuleMgr;
using VelreNex.NORRORIA.SecPack;
using Microsoft.Win32;
using System.Diagnostics;
using System.Threading;
using BelvaTra.Plugin;
using BelvaTra.Plugin.Interface;

namespace Zenterix.AnchorPage.ViewModel
{
    public partial class AnchorPageVM: ViewModelBase
    {
        /// <summary>
        /// Guards the lazy one-time loading of the prop and extra-box plugins in SetBusToModule, so
        /// concurrent live-state callbacks cannot load either plugin twice.
        /// </summary>
        private object propLock = new object();
        /// <summary>
        /// Guards lazy loading of the resource plugin and the resource query sent to it when going
        /// live.
        /// </summary>
        private readonly object _mResourceLock = new object();

        /// <summary>
        /// Loaded only the first time a living state arrives; until then the null-conditional calls
        /// in SetBusToModule skip it, and the same holds for the extra-box plugin below.
        /// </summary>
        private IModulePlugin m_propPlugin;

        private IModulePlugin m_extraBoxPlugin;

        private IModulePlugin _mResourcePlugin;

        /// <summary>
        /// Exists only when the chat panel mode is 1 (separate window); ChatLivingWay closes it and
        /// sets it back to null when the mode changes.
        /// </summary>
        private IndependentChatWnd m_independentChatWnd;

        /// <summary>
        /// Retry counter for failed presenter-verify requests; it is reset to 0 on success or after
        /// the fifth failure.
        /// </summary>
        private int iCheckPresentProfileCount = 0;

        /// <summary>
        /// Filled from the verify response, cleared on logout, and copied into outgoing living info
        /// by SetLivingState.
        /// </summary>
        public string m_sPresenterNick = "";
        /// <summary>
        /// Filled from the user-profile response in CheckGetPresenterRoomId rather than from the
        /// verify response.
        /// </summary>
        private string m_sPresenterAvatar = "";
        /// <summary>
        /// Bus endpoint registered in the constructor; its receive hook is OnBuscRecvMsg, and it is
        /// passed as sender when subscription updates are posted.
        /// </summary>
        internal AnchorPageBusImpl m_bus { get; set; } = new AnchorPageBusImpl();
        public string sGameMsgPipeName = "";

        /// <summary>
        /// Lazy&lt;T&gt; with its default mode creates the instance once even if several threads
        /// read Instance at the same time; the constructor is private, so this is the only way to
        /// get one.
        /// </summary>
        private static Lazy<AnchorPageVM> lazyVM = new Lazy<AnchorPageVM>(() => new AnchorPageVM());
        public static AnchorPageVM Instance
        {
            get { return lazyVM.Value; }
        }

        /// <summary>
        /// -1 means no real recording state has been reported since start or the last
        /// ResetLivingState; SetLivingState uses that to tell the view this is a start-up report.
        /// </summary>
        private int m_iRealLivingState { get; set; } = -1;

        public bool m_bAnchorEnter { get; set; }

        /// <summary>
        /// 0 is treated as not yet certified, which makes an enter notice request verification
        /// before the mode can become Anchor_OK.
        /// </summary>
        public int m_iCertified { get; set; }
        /// <summary>
        /// 0 until the profile request returns a room id; a positive value stops
        /// CheckGetPresenterRoomId from asking again.
        /// </summary>
        private int m_iRoomId { get; set; }

        public event Action AuthRefreshEvent;

        public Action<int> ActChangeAnchorSkin { get; set; }
        /// <summary>
        /// Invoked with the sender's uid, subscribe flag, nick, avatar and re-open flag taken from
        /// a ChatToUser bus message.
        /// </summary>
        public Action<long, bool, string, string, bool> actRecvChatIM { get; set; }
        public Action<bool, bool> actAnchorLivingState { get; set; }
        public Action<bool> actIsAllowExitWithAnchorPage { get; set; }
        public Action actOnOldJiaoyouModuleStart { get; set; }
        public Action<int> actChangeClientSkin { get; set; }

        /// <summary>
        /// Backing field for eAnchorMode; write through the property so the Anchor_OK side effects
        /// run.
        /// </summary>
        AnchorMode _eAnchorMode = AnchorMode.Anchor_None;

        bool _bHasSetupAnchor = false;
        public bool bHasSetupAnchor
        {
            get { return _bHasSetupAnchor; }
            set { Set(nameof(bHasSetupAnchor), ref _bHasSetupAnchor, value); }
        }

        /// <summary>
        /// External process that jyAnchorIsExit polls; nothing in this class assigns it except
        /// through the setter.
        /// </summary>
        private Process _process = null;
        public Process process
        {
            get { return _process; }
            set { _process = value; }
        }

        /// <summary>
        /// Returns false while the other module still looks alive: either the named mutex can be
        /// opened, or the stored process has not exited within 20 ms. Otherwise it returns true,
        /// and any exception also yields true.
        /// </summary>
        public bool jyAnchorIsExit()
        {
            try
            {
                Mutex mutex = null;
                bool bHasMutex = false;
                try
                {
                    // TryOpenExisting returns false instead of throwing when no such mutex exists;
                    // the inner catch covers other failures such as access errors, leaving
                    // bHasMutex false.
                    bHasMutex = Mutex.TryOpenExisting("____MUTEX_JAOYOU_ANCHOR_EXE_NAMEPIPE_SB___", out mutex);
                }
                catch { }

                // WaitForExit(20) blocks the caller for up to 20 ms, so this check is cheap but
                // not instant.
                if ((bHasMutex && mutex != null) || (_process != null && !_process.WaitForExit(20)))
                {
                    return false;
                }

                return true;
            }
            catch { }

            // Reached only when an exception escapes the inner checks; such a failure is treated
            // as the module having exited.
            return true;
        }

        /// <summary>
        /// Builds the module executable path from a registry install root plus a relative path,
        /// with every name read from the local cfg file or its built-in default. Returns an empty
        /// string when anything is missing.
        /// </summary>
        public string getModulePath()
        {
            string sAnchorPath = "";

            RegistryKey rk = null;
            try
            {
                // Opens the HKLM subkey read-only; a missing key yields null and the method falls
                // through to return an empty path.
                rk = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(GetPrivateProfileString("cfg", "reg_root", "SOFTWARE\\DaldeVio"), false);
                // GetValueKind throws if the value is absent; the catch below then leaves
                // sAnchorPath empty.
                if (rk != null && rk.GetValueKind(GetPrivateProfileString("cfg", "reg_path_key", "installPathToMF")) == RegistryValueKind.String)
                {
                    string sRoot = rk.GetValue(GetPrivateProfileString("cfg", "reg_path_key", "installPathToMF")) as string;
                    string sExt = GetPrivateProfileString("cfg", "path_ext", "DaldeVioToMF\\Zenterix.exe");
                    // The path is returned only if the file exists on disk, so a stale registry
                    // entry also gives an empty result.
                    if (File.Exists(sRoot + "\\" + sExt))
                    {
                        sAnchorPath = sRoot + "\\" + sExt;
                    }
                }
            }
            catch { }
            finally
            {
                if (rk != null)
                {
                    try { rk.Close(); } catch { }
                }
            }

            // Both outcomes are written with LogError, including the found path.
            if (sAnchorPath.Length == 0)
            {
                LogHelper.LogError("交友特殊版本目录:未找到");
            }
            else
            {
                LogHelper.LogError("交友特殊版本目录:" + sAnchorPath);
            }

            return sAnchorPath;
        }


        public AnchorEntry anchorEntry { get; set; }

        /// <summary>
        /// Wires ProcessMgr callbacks and the bus receive hook once for the singleton; any failure
        /// is swallowed and leaves the remaining hooks unregistered.
        /// </summary>
        AnchorPageVM()
        {
            //注册模块事件
            try
            {
                // Each of these ProcessMgr hooks is a single delegate assignment, so any later
                // assignment elsewhere would replace these handlers.
                ProcessMgr.Instance.OnCallLivingState = SetLivingState;
                ProcessMgr.Instance.OnCallMultiVideoLivingState = SetMultiVideoLivingState;
                ProcessMgr.Instance.OnCallResetLiveState = ResetLivingState;
                ProcessMgr.Instance.OnChatLivingWay = ChatLivingWay;
                ProcessMgr.Instance.OnChatWinAction = ChatWndAction;
                ProcessMgr.Instance.OnRealLivingState = RealLivingState;
                // Start-up and pipe failures only move the mode; they do not trigger a retry here.
                ProcessMgr.Instance.OnProcessStartupError = () =>
                {
                    try
                    {
                        eAnchorMode = AnchorMode.Anchor_Failure;
                    }
                    catch { }
                };
                ProcessMgr.Instance.OnPipeError = () =>
                {
                    try
                    {
                        eAnchorMode = AnchorMode.Anchor_PipeError;
                        ZenterixReportHelper.moduleExcptionBrokenQuality(BelvaTra.Report.BrasaVia.ModuleBrokenType.kAnchor, "");
                    }
                    catch { }
                };
                // The hook must be set before Register so no bus message arrives without a
                // handler.
                m_bus.InvokeBusRecv = OnBuscRecvMsg;
                BelvaTra.MsgBus.MsgService.Register(m_bus);
            }
            catch { }
        }

        /// <summary>
        /// 聊天面板是通过插件的方式加载
        /// </summary>
        private void LoadChatView()
        {
            // The flag is set before any loading work, so a failed or skipped load is not retried
            // until ChatLivingWay clears it.
            if (m_chatViewAlreadyLoad)
            {
                return;
            }
            m_chatViewAlreadyLoad = true;

            // Mode 0 embeds the panel through anchorEntry and mode 1 creates a separate window;
            // mode 2 is accepted by ChatLivingWay but loads nothing here.
            if (iChatPanelLivingWay == 0)
            {
                //内嵌在会话窗口
                if (anchorEntry != null)
                {
                    anchorEntry.LoadChatViewLogic();
                    LogHelper.LogInfo("chat view load as plugin");
                }
            }
            else if (1 == iChatPanelLivingWay)
            {
                //独立窗口
                Helper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        // Created on the UI thread because WPF windows must be built on their
                        // dispatcher thread.
                        m_independentChatWnd = new IndependentChatWnd();
                        Window Owner = FXService.Instance.GetMainWnd();
                        if (Owner != null)
                        {
                            m_independentChatWnd.Owner = Owner;
                        }
                        // EnsureHandle creates the native window handle without showing the
                        // window, so ProcessMgr can receive it before ChatWndAction decides
                        // visibility.
                        IntPtr handle = new System.Windows.Interop.WindowInteropHelper(m_independentChatWnd).EnsureHandle();
                        LogHelper.LogInfo("chat view load as window");
                        ProcessMgr.Instance.NoticeChatWndHand((int)handle);
                    }
                    catch { }
                });
            }
        }

        /// <summary>
        /// Dispatches bus messages by comparing the uri with the full type name of each known
        /// message. Data is deserialized only for the matching type, and unknown uris are ignored.
        /// </summary>
        private void OnBuscRecvMsg(string uri, List<byte> data, IMsgBus sender = null, bool bcross = false, Dictionary<string, object> objMap = null)
        {
            try
            {
                // On login the verify request is sent only if the mode was Anchor_NoLogin, that
                // is, the user tried to go live while logged out.
                if (uri == typeof(LoginStateChangeNotcie).ToString())
                {
                    LoginStateChangeNotcie resp = WupHelper.ByteToResp<LoginStateChangeNotcie>(data.ToArray());
                    if (resp.bLogined)
                    {
                        //登录
                        if (eAnchorMode == AnchorMode.Anchor_NoLogin)
                        {
                            ReqPresenterVerifyInfo();
                            LogHelper.LogInfo($"user login uid={FXService.Instance.UserId().lUid}");
                        }
                    }
                    else
                    {
                        //登出
                        eAnchorMode = AnchorMode.Anchor_NoLogin;
                        // Logout clears every cached presenter value so the next login fetches
                        // room id, avatar, nick and certification again, and ProcessMgr.DoDispose
                        // tears down the external process.
                        m_iCertified = 0;
                        m_iRoomId = 0;
                        m_sPresenterNick = "";
                        m_sPresenterAvatar = "";
                        ProcessMgr.Instance.DoDispose();
                        LogHelper.LogInfo("user logout!");
                    }
                }
                //收到聊天消息指示
                else if (uri == typeof(ChatToUser).ToString())
                {
                    var notifyInfo = WupHelper.ByteToResp<ChatToUser>(data.ToArray());
                    // Only forwarded; if no handler is attached the message is dropped.
                    actRecvChatIM?.Invoke(notifyInfo.lUid, notifyInfo.bSubscribe, notifyInfo.sNick, notifyInfo.sAvatar, notifyInfo.bReOpenImWin);
                }
                //更新客户端的rsp
                else if (uri == typeof(SecDownloadRsp).ToString())
                {
                    // Download response and progress bytes are passed through raw;
                    // AnchorUpdateHelper decodes them.
                    AnchorUpdateHelper.Instance.OnRecvSecDownloadRsp(data);
                }
                //更新客户端的进度
                else if (uri == typeof(SecDownloadProgress).ToString())
                {
                    AnchorUpdateHelper.Instance.OnRecvSecDownloadProgress(data);
                }
                //前端关注消息
                else if (uri == typeof(SubscribeReq).ToString())
                {
                    var info = WupHelper.ByteToResp<SubscribeReq>(data.ToArray());
                    // Type 0 subscribes and type 1 unsubscribes; any other type is ignored.
                    if (info.iSubscribeType == 0)
                    {
                        Subscribe(info.lUserId, info.sSource);
                    }
                    else if (info.iSubscribeType == 1)
                    {
                        DelSubscribecribe(info.lUserId, info.sSource);
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Handles the enter-anchor notice passed as a JceStruct under its type name. A logged-in
        /// but uncertified user triggers a verify request, a certified one goes straight to
        /// Anchor_OK, and a user with uid 0 gets Anchor_NoLogin.
        /// </summary>
        public void SetBusData(Dictionary<string, object> cfg)
        {
            try
            {
                //收到开播指示
                if (cfg.ContainsKey(typeof(EnterAnchor).ToString()))
                {
                    // A null cfg, or an entry that is not a JceStruct, throws into the silent
                    // catch.
                    var enterInfo = WupHelper.JceToResp<EnterAnchor>(cfg[typeof(EnterAnchor).ToString()] as JceStruct);
                    if (enterInfo.bEnter)
                    {
                        //check login state
                        if (FXService.Instance.UserId().lUid != 0)
                        {
                            //check whether has auth
                            if (m_iCertified == 0)
                            {
                                //请求开播权限
                                ReqPresenterVerifyInfo();
                            }
                            else
                            {
                                // Assigning Anchor_OK only has an effect if the mode was
                                // different, because the setter acts only on change.
                                eAnchorMode = AnchorMode.Anchor_OK;
                            }
                        }
                        else
                        {
                            eAnchorMode = AnchorMode.Anchor_NoLogin;
                        }
                        // m_bAnchorEnter records the enter/leave request even when the mode could
                        // not become Anchor_OK.
                        m_bAnchorEnter = true;
                    }
                    else
                    {
                        m_bAnchorEnter = false;
                    }

                    LogHelper.LogInfo($"Uid={FXService.Instance.UserId().lUid},bEnter={enterInfo.bEnter},iCertified={m_iCertified}");
                }
            }
            catch { }
        }

        /// <summary>
        /// Handles a living-state report from the single-video process. It overwrites the report's
        /// pid, room, nick and avatar with this user's cached values. It then forwards the report
        /// to the plugins and bus, and tells the view whether this is the first report since reset.
        /// </summary>
        public void SetLivingState(LivingStateInfo info)
        {
            try
            {
                // Setting the bound property notifies the view before anything else runs.
                bLivingState = info.bLiving;
                if (bLivingState)
                {
                    BelvaTra.Report.WelriTo.ReportEvent("live_success");
                    LoadChatView();
                }
                // These assignments change the caller's info object as well.
                info.lPid = FXService.Instance.lUid;
                info.iRoomId = m_iRoomId;
                info.sNick = m_sPresenterNick;
                info.sAvatar = m_sPresenterAvatar;
                SetBusToModule(info);
                AnchorLivingState notice = new AnchorLivingState();
                notice.iStartModel = 1;
                notice.bLiving = bLivingState;
                MsgService.PostMsg(notice);
                // Example: after ResetLivingState m_iRealLivingState is -1, so the next report
                // passes true; once RealLivingState(1) has arrived, later reports pass false.
                bool bStartUp = m_iRealLivingState == -1;
                actAnchorLivingState?.Invoke(bLivingState, bStartUp);
                if (bLivingState)
                {
                    // Posted only when going live; stopping does not post it.
                    var startInfo = new CheckDownloadCefSharpComponent();
                    MsgService.PostMsg(startInfo);
                }
            }
            catch { }
        }
        /// <summary>
        /// Multi-video variant: unlike SetLivingState it keeps the pid and room carried in info,
        /// copies the pid into the notice, and always passes true as the start-up flag.
        /// </summary>
        public void SetMultiVideoLivingState(LivingStateInfo info)
        {
            try
            {
                // A null report is ignored here, while SetLivingState relies on the catch for the
                // same case.
                if (info == null)
                {
                    return;
                }
                bLivingState = info.bLiving;
                if (bLivingState)
                {
                    BelvaTra.Report.WelriTo.ReportEvent("live_success");
                    LoadChatView();
                }
                SetBusToModule(info);
                MsgService.PostMsg(new AnchorLivingState()
                {
                    iStartModel = 1,
                    bLiving = bLivingState,
                    lPid = info.lPid
                });
                // The second argument is always true here, regardless of m_iRealLivingState.
                actAnchorLivingState?.Invoke(bLivingState, true);
                if (bLivingState)
                {
                    MsgService.PostMsg(new CheckDownloadCefSharpComponent());
                }
            }
            catch { }
        }
        /// <summary>
        /// Puts everything back to not-living. It sends a not-living BeginLiving with this user's
        /// pid and room to the modules and posts a not-living notice. It resets the real-state
        /// sentinel and unregisters all chat and global groups.
        /// </summary>
        public void ResetLivingState()
        {
            try
            {
                bLivingState = false;

                // A fresh LivingStateInfo has bLiving false, so SetBusToModule takes its
                // not-living branch and loads no plugins.
                LivingStateInfo info = new LivingStateInfo();
                info.lPid = FXService.Instance.lUid;
                info.iRoomId = m_iRoomId;
                SetBusToModule(info);//传递pid给模块

                MsgService.PostMsg(new AnchorLivingState() { iStartModel = 1, bLiving = false });
                actAnchorLivingState?.Invoke(false, true);
                // Restoring -1 makes the next SetLivingState report a start-up again.
                m_iRealLivingState = -1;
                // Both unregister calls run after the notices, so receivers still get the stop
                // messages first.
                NetService.Instance.UnRegCurChatGroup();
                NetService.Instance.UnRegAllGlobalGroup();
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
        /// <summary>
        /// Switches the chat panel placement to mode 0, 1 or 2; other values are ignored. Any
        /// separate window is closed and the embedded view cleared, and then the panel is loaded
        /// again for the new mode.
        /// </summary>
        public void ChatLivingWay(int way)
        {
            try
            {
                if (way < 0 || way > 2)
                {
                    return;
                }

                iChatPanelLivingWay = way;

                // Closing happens on the UI thread, and the field is nulled there too.
                if (m_independentChatWnd != null)
                {
                    //become two status ,we must replace one to other,so close it
                    Helper.InvokeOnUIAsync(() =>
                    {
                        try
                        {
                            LogHelper.LogInfo($"independentChatWnd close");
                            m_independentChatWnd.Close();
                            m_independentChatWnd = null;
                        }
                        catch { }
                    });
                }
                // Runs even when switching between the same modes, so the embedded view is always
                // cleared before reloading.
                if (anchorEntry != null)
                {
                    //clear data
                    anchorEntry.ClearChatView();
                }
                // Clearing the flag is what allows LoadChatView to run again; without it the call
                // below would return at once.
                m_chatViewAlreadyLoad = false;
                LoadChatView();
            }
            catch { }
        }
        /// <summary>
        /// Action 1 shows and 0 hides the separate chat window; other values are ignored, and
        /// nothing happens when no separate window exists.
        /// </summary>
        public void ChatWndAction(int action)
        {
            try
            {
                if (action < 0 || action > 1)
                {
                    return;
                }

                bool bShow = action == 1;

                Helper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        if (m_independentChatWnd != null)
                        {
                            if (bShow)
                            {
                                m_independentChatWnd.Show();
                            }
                            else
                            {
                                m_independentChatWnd.Hide();
                            }
                        }
                    }
                    catch { }
                });
            }
            catch { }
        }
        /// <summary>
        /// Stores the real recording state and tells the view whether the page may be closed; only
        /// state 1 allows it. Any stored value other than -1 also makes later SetLivingState calls
        /// pass false as the start-up flag.
        /// </summary>
        public void RealLivingState(int state)
        {
            try
            {
                m_iRealLivingState = state;

                bool bAllowExit = false;//允许关闭会话窗口
                if (state == 1)//正在录制
                {
                    bAllowExit = true;
                }
                actIsAllowExitWithAnchorPage?.Invoke(bAllowExit);
            }
            catch { }
        }
        /// <summary>
        /// Asks the server for the presenter's verification info, first starting the room-id
        /// lookup, which runs independently. On success it stores certification and nick and moves
        /// to Anchor_OK, which starts the presenter module. On failure it retries from inside the
        /// callback.
        /// </summary>
        public void ReqPresenterVerifyInfo()
        {
            try
            {
                // The room-id request is sent on its own and may finish before or after the verify
                // response.
                CheckGetPresenterRoomId();
                LogHelper.LogInfo("请求主播开播权限");
                ZENTERIX.GetPresenterVeriInfoReq req = new ZENTERIX.GetPresenterVeriInfoReq();
                req.tId = FXService.Instance.UserId(true);
                req.lPresenterUid = FXService.Instance.UserId().lUid;
                TafReq tafReq = new TafReq();
                // The tId comes from UserId(true) while the presenter uid comes from UserId();
                // both are needed by the packet.
                tafReq.reqPack = WupHelper.MakeupPacket<ZENTERIX.GetPresenterVeriInfoReq>(req, "liveui", "getPresenterVeriInfo");
                tafReq.OnCallRsp = (TafRsp obj) =>
                {
                    try
                    {
                        LogHelper.LogInfo($"iSuccess={obj.iSuccess},eReqMode={obj.eReqMode}");
                        // iSuccess 0 means transport success; a null decoded response leaves the
                        // state unchanged and does not retry.
                        if (obj.iSuccess == 0)
                        {
                            ZENTERIX.GetPresenterVeriInfoRsp resp = WupHelper.PacketToResp<ZENTERIX.GetPresenterVeriInfoRsp>(obj.rspPack);
                            if (resp != null)
                            {
                                m_iCertified = resp.iVerified;
                                // The mode becomes Anchor_OK whatever value iVerified holds.
                                eAnchorMode = AnchorMode.Anchor_OK;
                                m_sPresenterNick = resp.sPresenterName;
                                ProcessMgr.Instance.sPresenterNick = m_sPresenterNick;
                                LogHelper.LogInfo($"开播权限返回:iCertified={m_iCertified},eAnchorMode={eAnchorMode}");
                                iCheckPresentProfileCount = 0;
                            }
                        }
                        else
                        {
                            // The log shows the count before the increment. Trace: the first
                            // failure logs 0 and the count becomes 1, so it retries; after the
                            // fifth consecutive failure the count reaches 5 and retrying stops.
                            // That makes five requests in all.
                            LogHelper.LogInfo($"请求主播开播权限iSuccess={obj.iSuccess}，重新请求iCount={iCheckPresentProfileCount++}");
                            // Values 1 to 4 trigger another request; 5 ends the chain and resets
                            // the counter for the next attempt.
                            if (iCheckPresentProfileCount < 5)
                            {
                                ReqPresenterVerifyInfo();
                            }
                            else
                            {
                                iCheckPresentProfileCount = 0;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogError(ex.Message);
                    }
                };
                NetService.Instance.Req(tafReq);
                LogHelper.LogInfo($"get presenter info uid={req.lPresenterUid},");
            }
            catch { }
        }

        /// <summary>
        /// Fetches this user's profile once to learn the presenter room id and avatar. A positive
        /// cached room id skips the request.
        /// </summary>
        private void CheckGetPresenterRoomId()
        {
            try
            {
                if (m_iRoomId > 0)
                {
                    return;
                }
                ZENTERIX.GetUserProfileReq req = new ZENTERIX.GetUserProfileReq();
                req.tId = FXService.Instance.UserId(true);
                req.lUid = FXService.Instance.UserId().lUid;
                TafReq tafReq = new TafReq();
                tafReq.reqPack = WupHelper.MakeupPacket<ZENTERIX.GetUserProfileReq>(req, "huyauserui", "getUserProfile");
                tafReq.OnCallRsp = (TafRsp obj) =>
                {
                    try
                    {
                        // Room id and avatar are updated only when the presenter base section is
                        // present; the avatar additionally needs the user base section.
                        if (obj.iSuccess == 0 && obj.rspPack != null)
                        {
                            GetUserProfileRsp resp = WupHelper.PacketToResp<GetUserProfileRsp>(obj.rspPack);
                            if (resp.tUserProfile != null && resp.tUserProfile.tPresenterBase != null)
                            {
                                m_iRoomId = resp.tUserProfile.tPresenterBase.iRoomId;
                                if (resp.tUserProfile.tUserBase != null)
                                {
                                    m_sPresenterAvatar = resp.tUserProfile.tUserBase.sAvatarUrl;
                                }
                                LogHelper.LogInfo($"get presenter room id finish, ret:{obj.retCode}, room id:{m_iRoomId}, avatar:{m_sPresenterAvatar}");
                            }
                        }
                        else
                        {
                            LogHelper.LogInfo($"get presenter room id error, iSuccess:{obj.iSuccess}");
                        }

                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogError(ex.Message);
                    }
                };
                NetService.Instance.Req(tafReq);
                LogHelper.LogInfo($"get presenter room id, uid:{req.lUid},");
            }
            catch { }
        }
        /// <summary>
        /// Sends one live session's info to every consumer: an EnterToLiveChat bus message, the
        /// prop and extra-box plugins, and, when going live, a resource query. Plugins are loaded
        /// lazily on the first living report.
        /// </summary>
        void SetBusToModule(LivingStateInfo info)
        {
            try
            {
                //开播消息的传递
                BeginLiving livingInfo = new BeginLiving();
                // Keyed by the BeginLiving type name, the form the prop plugin's SetBusData reads.
                Dictionary<string, object> dic = new Dictionary<string, object>();
                livingInfo.iRoomId = info.iRoomId;
                livingInfo.bEnter = info.bLiving;
                livingInfo.iLiving = info.bLiving ? 1 : 0;
                // Only the living branch copies pid, source, game, avatar and nick; the stop
                // branch zeroes pid, source and game and leaves avatar and nick unset.
                if (info.bLiving)
                {
                    livingInfo.lPid = info.lPid;
                    livingInfo.iSourceType = info.iSourceType;
                    livingInfo.iGameId = info.iGameId;
                    livingInfo.sAvatarUri = info.sAvatar;
                    livingInfo.sPNick = info.sNick;

                    dic.Add(livingInfo.GetType().ToString(), livingInfo);
                    // Loading is guarded so concurrent live callbacks do not load the same plugin
                    // twice; once loaded, a plugin stays for the life of the singleton.
                    lock (propLock)
                    {
                        if (m_propPlugin == null)
                        {
                            m_propPlugin = PluginService.Instance.LoadPlugin("Zenterix.PropModule.dll");
                        }
                        if (m_extraBoxPlugin == null)
                        {
                            m_extraBoxPlugin = PluginService.Instance.LoadPlugin("Zenterix.ExtraBoxs.dll");
                        }
                    }

                }
                else
                {
                    // The bus message below still takes lPid, iSourceType and iGameId from info,
                    // not from these zeroed fields.
                    livingInfo.lPid = 0;
                    livingInfo.iSourceType = 0;
                    livingInfo.iGameId = 0;

                    dic.Add(livingInfo.GetType().ToString(), livingInfo);
                }

                //告知模块：这局直播信息
                MsgService.PostMsg(new EnterToLiveChat()
                {
                    bAnchor = true,
                    bEnter = livingInfo.bEnter,
                    lPid = info.lPid,
                    iSourceType = info.iSourceType,
                    iGameId = info.iGameId,
                    iLiving = info.bLiving ? 1 : 0,
                    sAvatarUri = livingInfo.sAvatarUri,
                    sPNick = livingInfo.sPNick,
                    lLiveId = info.lLiveId,
                    iRoomId = livingInfo.iRoomId
                });

                // Before the first living report both plugin fields are null and these calls are
                // skipped, so a stop before any start reaches neither plugin.
                m_propPlugin?.SetBusData(dic);

                Dictionary<string, object> objMap = new Dictionary<string, object>();
                objMap.Add("AnchorLivingEvent", livingInfo);
                // The extra-box plugin receives the same BeginLiving object under a fixed string
                // key instead of the type name.
                m_extraBoxPlugin?.SetBusData(objMap);

                //开播时通知资源模块发起一次资源配置查询
                if (info.bLiving)
                {
                    // The query value 0 is sent on every living report, not only the first.
                    lock (_mResourceLock)
                    {
                        if (_mResourcePlugin == null)
                        {
                            _mResourcePlugin = PluginService.Instance.LoadPlugin("Zenterix.Resource.dll");
                        }
                        var configs = new Dictionary<string, object>
                        {
                            { "ReqResourceInfoByBiz", 0 }
                        };
                        _mResourcePlugin?.SetBusData(configs);
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Starts the external presenter process if a downloaded path is known; otherwise it
        /// switches to Anchor_Downloading and starts a download. Trace: when the download succeeds,
        /// DoOnAnchorDownloadFinish sets Anchor_OK, the setter calls this method again, the path is
        /// now set and the process starts.
        /// </summary>
        public void StartPresenterModule()
        {
            try
            {
                //使用本地已经下载好的
                if (!string.IsNullOrEmpty(AnchorUpdateHelper.Instance.sAnchorPath))
                {
                    // The path is logged after Start returns, so a Start that throws skips the
                    // log.
                    ProcessMgr.Instance.Start();
                    LogHelper.LogInfo("Anchor Path = " + AnchorUpdateHelper.Instance.sAnchorPath);
                }
                else//请求下载
                {
                    eAnchorMode = AnchorMode.Anchor_Downloading;
                    AnchorUpdateHelper.Instance.DownloadAnchor(false);
                }
            }
            catch { }
        }

#region GetJiaoyouPath
        /// <summary>
        /// Reads one key from anchor_jymodule_cfg.cfg in the application base folder, returning def
        /// when the file, section or key is missing.
        /// </summary>
        public static string GetPrivateProfileString(string section, string key, string def)
        {
            // The Win32 call copies at most 1023 characters plus a terminator into this buffer, so
            // longer values come back truncated.
            StringBuilder strRet = new StringBuilder(1024);
            string cfgFile = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "\\anchor_jymodule_cfg.cfg";

            GetPrivateProfileString(section, key, def, strRet, 1024, cfgFile);

            return strRet.ToString();
        }

        /// <summary>
        /// Native kernel32 INI reader used by the wrapper above; the wrapper fixes the buffer size
        /// and file path.
        /// </summary>
        [DllImport("kernel32")]
        internal static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal,
            int size, string filePath);

#endregion

#region 交友共存
        // 交友共存实现所需要的方法
        public void toStartOldJiaoyouModule(Boolean bHasVidoe)
        {
            // The mode is set before the old module starts, and Anchor_Jiaoyou has no setter side
            // effect.
            eAnchorMode = AnchorMode.Anchor_Jiaoyou;
            OldJiaoYouModuleMgr.ModuleMgrVm.Instance.toStart(bHasVidoe);
        }
#endregion

#region Sub
        /// <summary>
        /// Sends a follow request (iOp 1) for pid and, on success, posts UpdateSubscribeState
        /// in-process. Non-positive pids are ignored.
        /// </summary>
        private void Subscribe(long pid, string source = "")
        {
            try
            {
                if (pid <= 0)
                {
                    return;
                }

                ModRelationReq req = new ModRelationReq();
                req.tId = FXService.Instance.UserId(true);
                req.lUid = pid;
                // iOp 1 adds the relation; DelSubscribecribe uses 2 with the delSubscribe method.
                req.iOp = 1;
                TafReq tafReq = new TafReq();
                tafReq.reqPack = WupHelper.MakeupPacket<ModRelationReq>(req, "huyauserui", "addSubscribe");
                tafReq.OnCallRsp = (tafRsp) =>
                {
                    try
                    {
                        if (tafRsp.iSuccess == 0 && tafRsp.rspPack != null)
                        {
                            // Return code 929 skips the normal response handling and instead posts
                            // a UserSafeVerify carrying the top window handle.
                            if (tafRsp.retCode == 929)
                            {
                                LogHelper.LogInfo($"Subscribe: 防黑产安全认证, pid:{pid}");
                                UserSafeVerify rsp = new UserSafeVerify();
                                // The handle is read straight from the top window's interop
                                // helper; it is 0 if that window has no native handle yet.
                                var Handle = new System.Windows.Interop.WindowInteropHelper(FXService.Instance.GetTopWnd()).Handle;
                                rsp.lTopWnd = (long)Handle;
                                MsgService.PostMsg(rsp);
                            }
                            else
                            {
                                var rsp = WupHelper.PacketToResp<ModRelationRsp>(tafRsp.rspPack);
                                if (rsp == null)
                                {
                                    LogHelper.LogError($"Subscribe: rsp null! pid={pid}");
                                }
                                else
                                {
                                    // Success needs both a zero return code and an empty server
                                    // message, so a message with code 0 still counts as failure.
                                    bool bOk = (tafRsp.retCode == 0 && rsp.sMessage.Length == 0);

                                    // Any server message is shown in a box with no cancel button,
                                    // whether or not the request succeeded.
                                    if (rsp.sMessage.Length > 0)
                                    {
                                        BelvaTra.MsgBox.MsgBoxOption opt = new BelvaTra.MsgBox.MsgBoxOption();
                                        opt.MsgText = rsp.sMessage;
                                        opt.CancelVisible = false;
                                        MsgBoxService.ShowAsync(opt);
                                    }

                                    if (bOk)
                                    {
                                        {
                                            UpdateSubscribeState notice = new UpdateSubscribeState();
                                            notice.lPid = pid;
                                            notice.bSubscribe = bOk;
                                            // Posted in-process only, with m_bus given as the
                                            // sender.
                                            MsgService.PostMsg(notice, BelvaTra.MsgBus.MsgBusCrossMode.InProcOnly, null, this.m_bus);
                                        }
                                    }

                                    LogHelper.LogInfo($"Subscribe , pid:{pid}, code:{tafRsp.retCode}, msg:{rsp.sMessage}");
                                }
                            }
                        }
                        else
                        {
                            LogHelper.LogInfo($"Subscribe error, iSuccess:{tafRsp.iSuccess}");
                        }
                    }
                    catch { }
                };
                NetService.Instance.Req(tafReq);
                LogHelper.LogInfo($"Subscribe: pid={pid},req source={source}");
            }
            catch (Exception ex)
            {
                LogHelper.LogError("Subscribe:" + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Mirror of Subscribe with iOp 2 and delSubscribe; a success posts UpdateSubscribeState
        /// with bSubscribe false.
        /// </summary>
        private void DelSubscribecribe(long pid, string source = "")
        {
            try
            {
                if (pid <= 0)
                {
                    return;
                }

                ModRelationReq req = new ModRelationReq();
                req.tId = FXService.Instance.UserId(true);
                req.lUid = pid;
                // iOp 2 removes the relation.
                req.iOp = 2;
                TafReq tafReq = new TafReq();
                tafReq.reqPack = WupHelper.MakeupPacket<ModRelationReq>(req, "huyauserui", "delSubscribe");
                tafReq.OnCallRsp = (tafRsp) =>
                {
                    try
                    {
                        if (tafRsp.iSuccess == 0 && tafRsp.rspPack != null)
                        {
                            if (tafRsp.retCode == 929)
                            {
                                LogHelper.LogInfo($"DelSubscribe: 防黑产安全认证, pid:{pid}");
                                UserSafeVerify rsp = new UserSafeVerify();
                                var Handle = new System.Windows.Interop.WindowInteropHelper(FXService.Instance.GetTopWnd()).Handle;
                                rsp.lTopWnd = (long)Handle;
                                MsgService.PostMsg(rsp);
                            }
                            else
                            {
                                var rsp = WupHelper.PacketToResp<ModRelationRsp>(tafRsp.rspPack);
                                if (rsp == null)
                                {
                                    LogHelper.LogError($"DelSubscribe: rsp null! pid={pid},req source={source}");
                                }
                                else
                                {
                                    // Same success rule as Subscribe: a zero code and an empty
                                    // message.
                                    bool bOk = (tafRsp.retCode == 0 && rsp.sMessage.Length == 0);

                                    if (rsp.sMessage.Length > 0)
                                    {
                                        BelvaTra.MsgBox.MsgBoxOption opt = new BelvaTra.MsgBox.MsgBoxOption();
                                        opt.MsgText = rsp.sMessage;
                                        opt.CancelVisible = false;
                                        MsgBoxService.ShowAsync(opt);
                                    }

                                    if (bOk)
                                    {
                                        UpdateSubscribeState notice = new UpdateSubscribeState();
                                        notice.lPid = pid;
                                        // False here marks the user as no longer followed.
                                        notice.bSubscribe = false;
                                        MsgService.PostMsg(notice, BelvaTra.MsgBus.MsgBusCrossMode.InProcOnly, null, this.m_bus);
                                    }

                                    LogHelper.LogInfo($"DelSubscribe , pid:{pid}, code:{tafRsp.retCode}, msg:{rsp.sMessage}");
                                }
                            }
                        }
                        else
                        {
                            LogHelper.LogInfo($"DelSubscribe error, iSuccess:{tafRsp.iSuccess}");
                        }
                    }
                    catch (Exception)
                    {
                    }
                };
                NetService.Instance.Req(tafReq);
                LogHelper.LogInfo($"DelSubscribe: pid={pid},req source={source}");
            }
            catch (Exception ex)
            {
                LogHelper.LogError("DelSubscribe:" + ex.Message.ToString());
            }
        }

#endregion

        /// <summary>
        /// Toggled by ShowChatCmd; a change posts UpdateMainBackgroup.
        /// </summary>
        bool _bChatVisible = true;
        public bool bChatVisible
        {
            get { return _bChatVisible; }
            set { Set(nameof(bChatVisible), ref _bChatVisible, value); }
        }

        bool _bIsJiaoYou = false;
        public bool bIsJiaoYou
        {
            get { return _bIsJiaoYou; }
            set { Set(nameof(bIsJiaoYou), ref _bIsJiaoYou, value); }
        }
        bool _bLivingState = false;
        /// <summary>
        /// Written by the living-state handlers before any notices are posted, so bindings update
        /// first.
        /// </summary>
        public bool bLivingState
        {
            get { return _bLivingState; }
            set { Set(nameof(bLivingState), ref _bLivingState, value); }
        }

        #region chat panel

        /// <summary>
        /// Cleared only by ChatLivingWay; LoadChatView sets it.
        /// </summary>
        private bool m_chatViewAlreadyLoad { get; set; } = false;
        bool _bChatPanelVisible = true;
        public bool bChatPanelVisible
        {
            get { return _bChatPanelVisible; }
            set { Set(nameof(bChatPanelVisible), ref _bChatPanelVisible, value); }
        }
        /// <summary>
        /// Chat placement: 0 embedded, 1 separate window, 2 loads nothing; set by ChatLivingWay
        /// within 0 to 2.
        /// </summary>
        int _iChatPanelLivingWay = 0;
        public int iChatPanelLivingWay
        {
            get { return _iChatPanelLivingWay; }
            set { Set(nameof(iChatPanelLivingWay), ref _iChatPanelLivingWay, value); }
        }

        /// <summary>
        /// Created once on first read and reused after that.
        /// </summary>
        DelegateCommand _showChatCmd;
        public DelegateCommand ShowChatCmd
        {
            get
            {
                return _showChatCmd ?? (_showChatCmd = new DelegateCommand((o) =>
                {
                    try
                    {
                        // The parameter is parsed from its string form; anything other than "True"
                        // or "False" in any case, or a null parameter, throws into the catch and
                        // leaves visibility unchanged.
                        this.bChatVisible = bool.Parse(o.ToString());
                        MsgService.PostMsg(new UpdateMainBackgroup());
                    }
                    catch { }
                }));
            }
        }

#endregion

        /// <summary>
        /// The central mode; every writer should go through this setter so the Anchor_OK work runs.
        /// </summary>
        public AnchorMode eAnchorMode
        {
            get { return _eAnchorMode; }
            set
            {
                // The follow-up work runs only when Set reports a real change, so assigning
                // Anchor_OK while already in Anchor_OK does nothing.
                if (Set(nameof(eAnchorMode), ref _eAnchorMode, value))
                {
                    // Entering Anchor_OK builds the OK view once and starts the presenter module,
                    // on the UI thread.
                    if (_eAnchorMode == AnchorMode.Anchor_OK)
                    {
                        Helper.InvokeOnUIAsync(() =>
                        {
                            try
                            {
                                // The view is added to anchorEntry.okContainer only once; with a
                                // null anchorEntry the add throws into the catch, and
                                // StartPresenterModule is then skipped.
                                if (m_okView == null)
                                {
                                    m_okView = new OKView();
                                    anchorEntry.okContainer.Children.Add(m_okView);
                                }
                                // Called on every transition into Anchor_OK, including the one
                                // that follows a finished download.
                                StartPresenterModule();
                            }
                            catch { }

                        });
                    }
                }
            }
        }

        FrameworkElement m_authenView = null;

        OKView m_okView = null;

        int _iDownloadProgressValue = 0;
        public int iDownloadProgressValue
        {
            get { return _iDownloadProgressValue; }
            set { Set(nameof(iDownloadProgressValue), ref _iDownloadProgressValue, value); }
        }

        string _sDownloadProgressText = "";
        public string sDownloadProgressText
        {
            get { return _sDownloadProgressText; }
            set { Set(nameof(sDownloadProgressText), ref _sDownloadProgressText, value); }
        }

        /// <summary>
        /// Maps the download result to Anchor_OK or Anchor_DownloadFail; success leads through the
        /// setter to starting the module.
        /// </summary>
        internal void DoOnAnchorDownloadFinish(bool bSuccess)
        {
            try
            {
                if (bSuccess)
                {
                    eAnchorMode = AnchorMode.Anchor_OK;
                }
                else
                {
                    eAnchorMode = AnchorMode.Anchor_DownloadFail;
                }
            }
            catch { }
        }

        /// <summary>
        /// Values start at 1, so the default 0 of an uninitialised AnchorMode matches no member;
        /// the field starts at Anchor_None.
        /// </summary>
        public enum AnchorMode
        {
            Anchor_None = 1,        //未检查
            Anchor_NoLogin = 2,     //未登录
            Anchor_Authen = 3,      //未认证
            Anchor_Failure = 4,
            Anchor_PipeError = 5,
            Anchor_OK = 6,
            Anchor_Downloading = 7, //正在下载
            Anchor_DownloadFail = 8,//下载失败
            Anchor_Jiaoyou = 99,
        }
    }
}
