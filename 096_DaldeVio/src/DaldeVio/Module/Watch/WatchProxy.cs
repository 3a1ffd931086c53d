/*
 * Connects the main window process to a separately launched SolteRen player process over a named
 * pipe whose name includes this process's id. Init attaches window events, message-bus forwarding,
 * GUID updates and the pipe callbacks. SwitchLive either sends the room command over a connected
 * pipe or launches the player through StartWatch; the player's Cross_Ready reply then triggers a
 * replay of the remembered room, the login token and the server config. OnPipeReceived routes
 * incoming messages by SecPackType to handlers that pass requests, reports, heart keys, group
 * registrations and window-mode changes into this process. Registrations and heart keys made for
 * the player are kept in crossGroupInfo and dictCacheWelritoKey so that OnPipeClosed and ExitWatch
 * can undo them.
 */
using CrossPipe;
using SelmeNia;
using SelmeNia.CrossMsg;
using CrossMsg = SelmeNia.CrossMsg;
using VelreNex;
using VelreNex.NORRORIA.SecPack;
using VelreNex.SolvoVo;
using SolvoVo = VelreNex.SolvoVo;
using DaldeVio.ViewModel;
using BelvaTra;
using BelvaTra.Login;
using BelvaTra.MsgBus;
using BelvaTra.Net;
using BelvaTra.Report;
using BelvaTra.Scheduler;
using BelvaTra.Tools;
using BelvaTra.UI;
using BelroNo;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows;
using System.Windows.Interop;
using Wup;
using Wup.Jce;
using System.Linq;
using System.Threading.Tasks;
using System.IO;
using System.Threading;

namespace DaldeVio.Module.Watch;

/// <summary>
/// Singleton bridge between the main window and the SolteRen player process. It owns the named pipe
/// server, starts the player, routes pipe messages by SecPackType, and tracks everything subscribed
/// for the player so it can be undone when the pipe closes.
/// </summary>
public class WatchProxy
{
    /// <summary>
    /// Lazy&lt;T&gt; defaults to thread-safe execution-and-publication mode, so the private
    /// constructor runs exactly once, on the first read of Instance.
    /// </summary>
    private static readonly Lazy<WatchProxy> LazyProxy = new(() => new WatchProxy());

    public static WatchProxy Instance => LazyProxy.Value;

    /// <summary>
    /// Because LazyProxy builds the single instance, the websocket push handler is attached only
    /// once for the life of the process.
    /// </summary>
    private WatchProxy()
    {
        // Every push goes on to the room process (Push_Message), as Web2Helper hands them to the
        // web process.
        NetService.Instance.wsPushAction += OnWebsocketPushMessage;
    }

    /// <summary>
    /// Pipe server for the player connection. StartWatch and SwitchLive check IsConnected on it to
    /// choose between launching the player and sending to it directly.
    /// </summary>
    private readonly CrossPipeServer _serverPipe = new();

    /// <summary>
    /// Set in Init from the current process id. For example, process 4321 listens on
    /// "Watch_Cross_Msg__4321". The same id is passed to the player as CrossStartArgs.iProcessId.
    /// </summary>
    private string _sPipeName = "";

    /// <summary>
    /// Player process started by StartWatch. It is set to null when the process is found to have
    /// exited or when the pipe closes. The performance monitor methods read its Id.
    /// </summary>
    private Process? _watchProcess;

    /// <summary>
    /// Registered with MsgService in Init. Its ActSendCrossMessage is pointed at SendCrossMessage,
    /// so what it emits goes out over the pipe.
    /// </summary>
    private ProxyMsgBus _msgBus = new();

    /// <summary>
    /// Pid of the room last entered through SwitchLive. SwitchLive clears it when a room is left,
    /// and ExitWatch also clears it. OnRecvScePackCrossReady replays lastEnterWatch only while this
    /// is nonzero.
    /// </summary>
    public long lLastPid { get; set; }

    /// <summary>
    /// Main window HWND stored as a long. StartWatch uses it as the player's owner handle when
    /// given 0, and SwitchLive passes it explicitly.
    /// </summary>
    private long _lWndHandle;

    /// <summary>
    /// Last EnterWatch with bEnter true, kept so a freshly connected player can be sent back into
    /// the same room.
    /// </summary>
    public SolvoVo.EnterWatch lastEnterWatch = new();

    /// <summary>
    /// When GoWatch enters a room, this handle becomes the owner of the main window's TopWindow. It
    /// stays IntPtr.Zero until something assigns it.
    /// </summary>
    public nint LiveTopWndHandle = IntPtr.Zero;

    /// <summary>
    /// Guards StartWatch against overlapping launches. It is set before the launch work starts and
    /// reset in that work's finally block.
    /// </summary>
    private readonly AtomicBool _isOpeningSolteRen = new(false);

    private Window? _mainWnd;

    /// <summary>
    /// Mirrors bEnter of the last GoWatch call and is exposed read-only through bLiveing.
    /// </summary>
    private bool _bLiveing = false;


    /// <summary>
    /// Invoked from Cross_Ready with the player's window handle first and its top window handle
    /// second.
    /// </summary>
    public Action<long, long>? EventCrossHandle { get; set; }
    public Action<bool>? EventPipeConnected { get; set; } // pipe是否连接了，true 连接， false 才是断开了


    public bool bLiveing => _bLiveing;

    /// <summary>
    /// 0 means visible and not minimized, 1 means minimized, 2 means hidden and not minimized.
    /// GoWatch sends it to the player as iClientWndState.
    /// </summary>
    public int iMainWndState { get; set; }

    public async void Init(Window wnd)
    {
        try
        {
            _mainWnd = wnd;
            var wndHelper = new WindowInteropHelper(wnd);
            // EnsureHandle creates the HWND even when the window has not been shown yet, so
            // _lWndHandle is a real handle from this point on.
            wndHelper.EnsureHandle();
            _lWndHandle = wndHelper.Handle.ToInt64();
            wnd.StateChanged += Wnd_StateChanged;
            wnd.IsVisibleChanged += Wnd_VisibleChanged;

            // Messages that MsgService wants sent across processes arrive in
            // OnRegisterCallCrossMsgBus and leave as Cmd_MsgBus packets.
            MsgService.RegisterCrossSend(OnRegisterCallCrossMsgBus);

            FXService.Instance.ActGuidUpdate += OnGuidUpdate;
            _msgBus.ActSendCrossMessage = SendCrossMessage;
            MsgService.Register(_msgBus);


            // The name depends only on this process's id, so two running main processes listen on
            // different pipes.
            _sPipeName = string.Format("Watch_Cross_Msg__{0}", Process.GetCurrentProcess().Id);

            _serverPipe.LogInfoAction = LogHelper.LogInfo;
            _serverPipe.LogErrorAction = LogHelper.LogError;
            _serverPipe.StartListen(_sPipeName);
            _serverPipe.ActionConnected = OnPipeConnected;
            _serverPipe.ActionReceived = OnPipeReceived;
            _serverPipe.ActionClosed = OnPipeClosed;

            await Task.Delay(2000);
        }
        catch (Exception e)
        {
            LogHelper.LogError(e.Message);
        }
    }

    private void Wnd_StateChanged(object? sender, EventArgs e)
    {
        HandleMainWindowChanged();
    }

    private void Wnd_VisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
        HandleMainWindowChanged();
    }

    /// <summary>
    /// Runs for both state and visibility changes. The minimized check comes second, so it wins.
    /// For example, a window that is hidden and minimized yields 1, not 2. A visible normal window
    /// yields 0.
    /// </summary>
    private void HandleMainWindowChanged()
    {
        // _mainWnd is non-null here because these handlers are attached in Init only after
        // _mainWnd is assigned. Any exception, including one from sending, is swallowed.
        try
        {
            var iState = 0;
            if (!_mainWnd!.IsVisible)
            {
                // 隐藏掉了就不用算最小化
                iState = 2;
            }

            if (_mainWnd.WindowState == WindowState.Minimized)
            {
                // 说明是托盘过来的
                iState = 1;
            }

            iMainWndState = iState;
            // The state is stored for later GoWatch calls and also pushed to the player right
            // away.
            UpdateDaldeVioWndState(iState);
        }
        catch
        {
        }
    }


    /// <summary>
    /// Sends the current ExeGuid to the player. This is the same value it received at launch in
    /// CrossStartArgs.sGuid.
    /// </summary>
    private void OnGuidUpdate()
    {
        try
        {
            var p = new CrossMsg.CrossUpdateGuid();
            p.sGuid = FXService.Instance.ExeGuid;
            SendCrossMessage((int)SecPackType.kSecPackType_Cross_UpdateGuid, p);
            LogHelper.LogInfo("recv guid update msg, send new guid:" + p.sGuid);
        }
        catch (Exception e)
        {
            LogHelper.LogError(e.Message);
        }
    }

    /// <summary>
    /// Starts SolteRen unless the process is still alive and the pipe is connected. A wnd of 0
    /// means the main window's own handle is passed as the owner.
    /// </summary>
    public void StartWatch(long wnd)
    {
        // The launch runs as a task on the TaskService.OneTask scheduler, so StartWatch returns
        // without waiting for the process to start.
        Task.Factory.StartNew(() =>
            {
                if (_isOpeningSolteRen.Value)
                {
                    LogHelper.LogError("StartWatch Warning: IsAlready OpeningSolteRen");
                    return;
                }

                _isOpeningSolteRen.Value = true;
                try
                {
                    if (_watchProcess != null)
                    {
                        // Refresh drops cached process information before HasExited is read. An
                        // exited process is forgotten so that the next check launches a new one.
                        _watchProcess.Refresh();
                        if (_watchProcess.HasExited)
                        {
                            _watchProcess = null;
                        }
                    }

                    // A launch happens when there is no live process or the pipe is not connected.
                    // For example, a process that is still running but has no pipe connection is
                    // followed by a new launch.
                    if (_watchProcess is null || !_serverPipe.IsConnected())
                    {
                        LogHelper.LogInfo("dbg restart process .... ");
                        // SolteRen.exe is expected in the same directory as the executing
                        // assembly.
                        var sFilePath = Path.Combine(
                            Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location),
                            "SolteRen.exe");
                        var p = new CrossMsg.CrossStartArgs();
                        p.iProcessId = Process.GetCurrentProcess().Id;
                        p.lMainHandle = wnd == 0 ? _lWndHandle : wnd;
                        p.iSkinType = FXService.Instance.iSkinType;
                        p.bDevEnv = FXService.Instance.bDevEnv;
                        p.sChannel = FXService.Instance.ExeCha;
                        p.bUseSoftwareRenderMode = FXService.Instance.bUseSoftwareRenderMode;
                        p.sGuid = FXService.Instance.ExeGuid;
                        // The start arguments are Jce-serialized and passed as a single
                        // command-line argument string, so the player receives the owner handle,
                        // skin, environment, channel, render mode and GUID at startup.
                        string strB64 = WupHelper.RspToBase64(p);

                        ProcessStartInfo startInfo = new ProcessStartInfo
                        {
                            FileName = sFilePath,
                            UseShellExecute = true, // 使用操作系统上下文
                            Arguments = strB64,
                        };
                        _watchProcess = Process.Start(startInfo);
                        LogHelper.LogInfo($"dbg restart process finish id:{_watchProcess.Id}");
                    }
                }
                catch (Exception e)
                {
                    LogHelper.LogError(e.Message);
                }
                finally
                {
                    // The flag is cleared even when the launch throws, so a failed attempt does
                    // not block later StartWatch calls.
                    _isOpeningSolteRen.Value = false;
                }
            }, CancellationToken.None, TaskCreationOptions.None,
            TaskService.OneTask);
    }

    /// <summary>
    /// Every outgoing packet passes through here. iUri carries the SecPackType number, and vData
    /// carries the already-serialized payload.
    /// </summary>
    private void SendCrossMessage(int uri, List<byte> data)
    {
        var p = new CrossMessage();
        p.iUri = uri;
        p.vData = data;
        _serverPipe.SendMessage(p);
    }

    /// <summary>
    /// Serializes the Jce struct with WupHelper.RespToBytes and sends it through the byte-list
    /// overload.
    /// </summary>
    private void SendCrossMessage(int uri, JceStruct jce)
    {
        SendCrossMessage(uri, WupHelper.RespToBytes(jce).ToList());
    }

    /// <summary>
    /// Wraps a MsgService bus message in CrossMsgBus under Cmd_MsgBus. This is the same packet type
    /// the player sends back, handled in OnRecvSecPackCmdMsgBus. Failures are ignored.
    /// </summary>
    private void OnRegisterCallCrossMsgBus(string uri, List<byte> data)
    {
        try
        {
            var p = new CrossMsg.CrossMsgBus();
            p.sUri = uri;
            p.vData = data;
            SendCrossMessage((int)SecPackType.kSecPackType_Cmd_MsgBus, p);
        }
        catch
        {
        }
    }

    private void OnPipeReceived(CrossMessage msg)
    {
        try
        {
            // Each handler decodes vData itself. SecPackType values not listed fall through and
            // are ignored. Any exception from a handler is logged here.
            switch ((SecPackType)msg.iUri)
            {
                case SecPackType.kSecPackType_Cross_Ready:
                    OnRecvScePackCrossReady(msg.vData);
                    break;
                case SecPackType.kSecPackType_Taf_Request:
                    OnRecvSecPackTafRequest(msg.vData);
                    break;
                case SecPackType.kSecPackType_Cmd_MsgBus:
                    OnRecvSecPackCmdMsgBus(msg.vData);
                    break;
                case SecPackType.kSecPackType_Report_WelriTo:
                    OnRecvSecPackWelrito(msg.vData);
                    break;
                case SecPackType.kSecPackType_Report_WelriToHeartKey:
                    OnRecvSecPackWelritoHeartKey(msg.vData);
                    break;
                case SecPackType.kSecPackType_Report_Metric:
                    OnRecvSecPackMetric(msg.vData);
                    break;
                case SecPackType.kSecPackType_RegGroup_Request:
                    OnRecvSecPackRegGroupReq(msg.vData);
                    break;
                case SecPackType.kSecPackType_Cmd_ShowLogin:
                    OnRecvSecPackShowLogin(msg.vData);
                    break;
                case SecPackType.kSecPackType_Cmd_LiveWatchMode:
                    OnRecvSecPackLiveWatchMode(msg.vData);
                    break;
            }
        }
        catch (Exception e)
        {
            LogHelper.LogError(e.Message);
        }
    }

    private void OnRecvScePackCrossReady(List<byte> vData)
    {
        try
        {
            Trace.WriteLine($"dbg~ Daldevio recv OnRecvScePackCrossReady pid={lLastPid}.... ");
            // If decoding yields null, only EventCrossHandle is skipped. The room replay, login
            // info and config below still run.
            var p = vData.ToArray().ByteToResp<CrossMsg.CrossReady>();
            if (p != null)
            {
                EventCrossHandle?.Invoke(p.lHandle, p.lTopHandle);
                Trace.WriteLine($"dbg~ Daldevio recv OnRecvScePackCrossReady wndhandle={p.lHandle} topHndle={p.lTopHandle}.... ");
            }

            // This replays the last room entered while the pipe was down, or before the player
            // restarted. SwitchLive stores the room and starts the player in that case.
            if (lLastPid != 0)
            {
                // A replay needs both a nonzero lLastPid and lastEnterWatch.lPid > 0. After a
                // SwitchLive leave or ExitWatch, both are zero, so a new player is not sent into
                // any room.
                if (lastEnterWatch.lPid > 0)
                {
                    GoWatch(lastEnterWatch);
                }
            }

            // The login token is sent only when this process is already logged in.
            if (FXService.Instance.bLogined)
            {
                SendLoginInfo();
            }

            if (MainVM.Instance.appServerConfig != null)
            {
                SendAppServerConifg(MainVM.Instance.appServerConfig);
            }

            LogHelper.CrossInfo("recv ready msg");
            
        }
        catch
        {
        }
    }

    private void OnRecvSecPackTafRequest(List<byte> vData)
    {
        try
        {
            // The player sends a fully encoded request packet. It is decoded here and sent through
            // NetService, and its RequestId is kept in reqContext for the response.
            var upack = WupHelper.MakeupPacket(vData.ToArray());

            var req = new TafReq();
            req.reqPack = upack;
            req.reqContext = upack.RequestId;
            req.OnCallRsp = rsp =>
            {
                try
                {
                    // The response carries the RequestId the player originally sent, restored from
                    // reqContext, so the player can match the Taf_Respones to its request.
                    rsp.rspPack.RequestId = (int)rsp.reqContext;
                    var list = rsp.rspPack.Encode().ToList();
                    SendCrossMessage((int)SecPackType.kSecPackType_Taf_Respones, list);
                }
                catch (Exception e)
                {
                    LogHelper.LogError(e.Message);
                }
            };
            NetService.Instance.Req(req);
        }
        catch (Exception e)
        {
            LogHelper.LogError(e.Message);
        }
    }

    private void OnRecvSecPackCmdMsgBus(List<byte> vData)
    {
        try
        {
            // A packet that does not decode is dropped silently. Otherwise its uri and payload are
            // handed to MsgService.CrossRecv as if posted locally.
            var req = vData.ToArray().ByteToResp<CrossMsgBus>();
            if (req == null) return;

            MsgService.CrossRecv(req.sUri, req.vData);
        }
        catch (Exception e)
        {
            LogHelper.LogError(e.Message);
        }
    }

    private void OnRecvSecPackWelrito(List<byte> vData)
    {
        try
        {
            // The player's report string is passed to WelriTo unchanged. Any error is swallowed
            // without logging.
            var req = vData.ToArray().ByteToResp<CrossWelrito>();
            if (req == null) return;

            WelriTo.ReportString(req.sData);
        }
        catch
        {
        }
    }


    /// <summary>
    /// Holds the heart keys the player has set, so RemoveAllWelritoHeartKey can clear them when the
    /// player goes away. The map is locked because pipe callbacks can arrive on other threads.
    /// </summary>
    private Dictionary<string, string> dictCacheWelritoKey = new();

    private void OnRecvSecPackWelritoHeartKey(List<byte> vData)
    {
        try
        {
            var p = vData.ToArray().ByteToResp<CrossWelritoHeartKey>();
            if (p == null) return;

            // The lock covers both the SetHeartKey call and the cache update, so
            // RemoveAllWelritoHeartKey cannot run between them.
            lock (dictCacheWelritoKey)
            {
                // The key is applied to WelriTo first and then mirrored in the cache. An insert for
                // an existing key overwrites its value.
                WelriTo.SetHeartKey(p.sKey, p.sValue, p.bInsert);

                if (p.bInsert)
                {
                    if (dictCacheWelritoKey.ContainsKey(p.sKey))
                    {
                        dictCacheWelritoKey[p.sKey] = p.sValue;
                    }
                    else
                    {
                        dictCacheWelritoKey.Add(p.sKey, p.sValue);
                    }
                }
                else
                {
                    // Removing a key that is not cached has no effect.
                    dictCacheWelritoKey.Remove(p.sKey);
                }

                LogHelper.CrossInfo($"recv welrito key: {p.sKey}={p.sValue}, bInsert:{p.bInsert}");
            }
        }
        catch (Exception e)
        {
            LogHelper.CrossError(e.Message);
        }
    }

    /// <summary>
    /// Clears every cached heart key in WelriTo. When the cache is empty it returns without logging.
    /// </summary>
    private void RemoveAllWelritoHeartKey()
    {
        try
        {
            lock (dictCacheWelritoKey)
            {
                if (dictCacheWelritoKey.Count <= 0) return;

                var str = "remove welrito key :";
                // Each cached key is passed to SetHeartKey with false, the same call a player-sent
                // removal makes. For two keys the log reads "remove welrito key :a=1,b=2,".
                foreach (var pair in dictCacheWelritoKey)
                {
                    WelriTo.SetHeartKey(pair.Key, pair.Value, false);
                    str += pair.Key + "=" + pair.Value + ",";
                }

                LogHelper.CrossInfo(str);
            }
        }
        catch (Exception e)
        {
            LogHelper.CrossError(e.Message);
        }
    }

    private void OnRecvSecPackMetric(List<byte> vData)
    {
        try
        {
            // The metric payload is passed to Metric.Report unchanged. Decode or report failures
            // are swallowed.
            var p = vData.ToArray().ByteToResp<CrossMetric>();
            if (p == null) return;

            Metric.Report(p.vData);
        }
        catch
        {
        }
    }

    private void OnWebsocketPushMessage(long uri, long msgid, List<byte> data)
    {
        try
        {
            // The push uri, message id and raw payload are copied into a PushMessage and sent
            // under Push_Message.
            var p = new CrossMsg.PushMessage();
            p.iUri = uri;
            p.iMsgId = msgid;
            p.vData = data;
            SendCrossMessage((int)SecPackType.kSecPackType_Push_Message, p);
        }
        catch (Exception e)
        {
            LogHelper.LogError(e.Message);
        }
    }

    private void OnRecvSecPackRegGroupReq(List<byte> vData)
    {
        try
        {
            // A request that does not decode is dropped. Otherwise it goes to DoCrossRegGroup,
            // which also sends the reply.
            var req = vData.ToArray().ByteToResp<CrossRegGroupReq>();
            if (req == null) return;

            DoCrossRegGroup(req);
        }
        catch (Exception e)
        {
            LogHelper.LogError(e.Message);
        }
    }

    private void OnRecvSecPackShowLogin(List<byte> vData)
    {
        try
        {
            var msg = vData.ToArray().ByteToResp<CrossMsg.CrossShowLogin>();
            if (msg == null) return;

            // The login UI is shown on the UI thread, using the owner window handle supplied by
            // the player.
            Helper.InvokeOnUIAsync(() =>
            {
                LoginService.Instance.LoginCross(msg.ownerWindow);
            });
        }
        catch (Exception e)
        {
            LogHelper.LogError(e.Message);
        }
    }

    private async void OnRecvSecPackLiveWatchMode(List<byte> vData)
    {
        try
        {
            var msg = vData.ToArray().ByteToResp<CrossMsg.CrossLiveWatchMode>();
            if (msg == null) return;
            // The old mode is read before it is overwritten so the 1-to-other transition can be
            // detected. For example, 1→0 restores the main window and then calls
            // LiveRoomWndModeHandle; 0→2 only calls LiveRoomWndModeHandle; any change to 1 only
            // stores the mode.
            var iOldMode = MainVM.Instance.iLiveRoomWndMode;
            MainVM.Instance.iLiveRoomWndMode = msg.iMode;
            if (msg.iMode != 1)
            {
                if (iOldMode == 1)
                {
                    // 直播从全屏->非全屏 显示主窗口
                    await Helper.InvokeOnUIAsync2(() =>
                    {
                        try
                        {
                            if (_mainWnd != null)
                            {
                                // A minimized window is restored to Normal, and a hidden one is
                                // shown. A window that is visible and not minimized is left as it
                                // is.
                                if (_mainWnd.WindowState == WindowState.Minimized)
                                {
                                    _mainWnd.WindowState = WindowState.Normal;
                                }
                                else if (!_mainWnd.IsVisible)
                                {
                                    _mainWnd.Show();
                                }
                            }
                        }
                        catch
                        {
                            
                        }
                    });
                }
                    
                MainVM.Instance.LiveRoomWndModeHandle();

            }
            
            // The mode message is posted locally in every decoded case, including mode 1.
            MsgService.PostMsg(msg, MsgBusCrossMode.Local);
        }
        catch (Exception e)
        {
            LogHelper.LogError(e.Message);
        }
    }

    private void OnPipeClosed()
    {
        try
        {
            LogHelper.LogError($"pipe close! iLiveRoomWndMode:{MainVM.Instance.iLiveRoomWndMode}");
            // This must run before _watchProcess is cleared: DelSolteRenMonitor needs the process
            // Id and returns early when the field is null.
            DelSolteRenMonitor();

            _watchProcess = null;

            FXService.Instance.VideoTopWndHanle = IntPtr.Zero;
            // The group registrations and heart keys made for the closed player are undone here,
            // and the window mode is reset to 0. A later LiveWatchMode message is then compared
            // against 0.
            UnregistAllCrossGroup();
            RemoveAllWelritoHeartKey();
            MainVM.Instance.iLiveRoomWndMode = 0;
            EventPipeConnected?.Invoke(false);
        }
        catch (Exception e)
        {
            LogHelper.LogError(e.Message);
        }
    }

    private void OnPipeConnected()
    {
        try
        {
            LogHelper.LogInfo($"pipe connected! iLiveRoomWndMode:{MainVM.Instance.iLiveRoomWndMode}");
            EventPipeConnected?.Invoke(true);
        }
        catch (Exception e)
        {
            LogHelper.LogError(e.Message);
        }
    }

    private void GoWatch(SolvoVo.EnterWatch watch, bool bExitRoom = false)
    {
        try
        {
            Trace.WriteLine($"dbg~ GoWatch SendCrossMessage .... ");
            // The whole EnterWatch is serialized into vData alongside the bEnter and lPid fields.
            // The current iMainWndState goes with it.
            var cross = new CrossWatch();
            cross.bEnter = watch.bEnter;
            cross.lPid = watch.lPid;
            cross.vData = watch.RespToBytes().ToList();
            cross.bEixtRoom = bExitRoom;
            cross.iClientWndState = iMainWndState;
            _bLiveing = watch.bEnter;
            SendCrossMessage((int)SecPackType.kSecPackType_Cmd_Watch, cross);
            // Ownership is changed on the UI thread. Entering a room parents TopWindow to
            // LiveTopWndHandle, and leaving clears the owner.
            Helper.InvokeOnUIAsync(() =>
            {
                try
                {
                    if (cross.bEnter)
                    {
                        MainVM.Instance.HyClientMainWindow.TopWindow.SetOwnerWindow(LiveTopWndHandle);
                    }
                    else
                    {
                        MainVM.Instance.HyClientMainWindow.TopWindow.SetOwnerWindow(IntPtr.Zero);
                    }
                }
                catch
                {
                    
                }
            });
        }
        catch (Exception e)
        {
            LogHelper.LogError(e.Message);
        }
    }

    public void OnEventSkin(int iType)
    {
        try
        {
            // Forwards a skin change to the player as an Event_Skin packet.
            var p = new CrossMsg.CrossEventSkin();
            p.SkinType = iType;
            SendCrossMessage((int)SecPackType.kSecPackType_Event_Skin, p);
        }
        catch (Exception e)
        {
            LogHelper.LogError(e.Message);
        }
    }

    public void SwitchLive(JceStruct msg)
    {
        try
        {
            // A message that does not convert to EnterWatch is ignored.
            var watch = WupHelper.JceToResp<SolvoVo.EnterWatch>(msg);
            if (watch != null)
            {
                if (watch.bEnter)
                {
                    lLastPid = watch.lPid;
                    // The converted object itself is stored, so Cross_Ready replays exactly this
                    // EnterWatch.
                    lastEnterWatch = watch;

                    // When the pipe is down, the player is started with the main window as its
                    // owner; its Cross_Ready then sends it into the remembered room.
                    if (_serverPipe.IsConnected())
                    {
                        GoWatch(lastEnterWatch);
                        Trace.WriteLine($"dbg~2 SwitchLive GoWatch={watch.bEnter} pipe={_serverPipe.IsConnected()} .... ");
                        LogHelper.LogInfo($"SwitchLive GoWatch  pipe={_serverPipe.IsConnected()} .... ");
                    }
                    else
                    {
                        Trace.WriteLine($"dbg~1 SwitchLive StartWatch xxxx pipe={_serverPipe.IsConnected()} .... ");
                        LogHelper.LogInfo($"SwitchLive StartWatch xxxx pipe={_serverPipe.IsConnected()} process={_watchProcess != null} .... Bussiness ={watch.BusinessName} ");
                        // The main window handle is passed explicitly as the player's owner.
                        StartWatch(_lWndHandle);
                    }
                }
                else
                {
                    // On leave, only lPid and bEnter are cleared on the stored object. Its other
                    // fields remain, but the replay check in Cross_Ready no longer passes.
                    lLastPid = 0;
                    lastEnterWatch.lPid = 0;
                    lastEnterWatch.bEnter = false;
                }
            }
        }
        catch (Exception e)
        {
            LogHelper.LogError(e.Message);
        }
    }

    internal void SendLoginInfo()
    {
        try
        {
            var fx = FXService.Instance;
            var token = new CrossMsg.CrossLoginToken();
            // The uid is always sent. The once-login token is filled in only when logged in, so a
            // logged-out state sends the uid with the token left at its default.
            token.lUid = fx.lUid;
            if (fx.bLogined)
            {
                token.sOnceToken = LoginService.Instance.GetOnceLoginToken();
            }
            SendCrossMessage((int)SecPackType.kSecPackType_Login_Token, token);
            LogHelper.CrossInfo($"send login info to live process. uid:{FXService.Instance.lUid}");
        }
        catch (Exception e)
        {
            LogHelper.CrossError(e.Message);
        }
    }

    private void SendAppServerConifg(VelreNex.WelriVo.AppServerCfg cfg)
    {
        try
        {
            if (cfg == null)
            {
                LogHelper.CrossError("app server config is null!");
                return;
            }
            var p = new CrossMsg.CrossMsgBus();
            // The config is sent as a bus message whose uri is the type's full name, so it arrives
            // on the player's side like any other MsgBus message.
            p.sUri = cfg.GetType().ToString();
            p.vData = cfg.RespToBytes().ToList();
            SendCrossMessage((int)SecPackType.kSecPackType_Cmd_MsgBus, p);
        }
        catch (Exception e)
        {
            LogHelper.CrossError(e.Message);
        }
    }



    /// <summary>
    /// Records what the player has registered: one chat pid plus the global and P2P group
    /// collections. It also serves as the lock object for DoCrossRegGroup and
    /// UnregistAllCrossGroup.
    /// </summary>
    private CrossRegGroupInfo crossGroupInfo = new();

    private void DoCrossRegGroup(CrossRegGroupReq req)
    {
        try
        {
            // iType is cast directly to RegGroupType. A value outside the three handled cases
            // matches no branch and sends no reply.
            var enType = (CrossMsg.RegGroupType)req.iType;
            var str = $"recv cross reg group, bReg:{req.bReg}, type:{enType}, reqId:{req.iReqId}";
            lock (crossGroupInfo)
            {
                switch (enType)
                {
                    case RegGroupType.kChatAndLive:
                    {
                        // For chat groups, the reply is sent from the NetService callback. A null
                        // result is reported as iSuccess 1. Otherwise iSuccess and any retCmd data
                        // are copied across.
                        NetService.Instance.RegChatGroup(req.lPid, req.bReg, (obj) =>
                        {
                            try
                            {
                                var p = new CrossMsg.CrossRegGroupRsp();
                                p.iReqId = req.iReqId;
                                if (obj != null)
                                {
                                    p.iSuccess = obj.iSuccess;
                                    if (obj.retCmd != null)
                                    {
                                        p.vData = obj.retCmd.vData;
                                    }
                                }
                                else
                                {
                                    p.iSuccess = 1;
                                }

                                var v = p.RespToBytes().ToList();
                                SendCrossMessage((int)SecPackType.kSecPackType_RegGroup_Respones, v);
                            }
                            catch (Exception e)
                            {
                                LogHelper.LogError(e.Message);
                            }
                        });

                        str += $" pid:{req.lPid}";

                        // Only one chat pid is tracked: a register overwrites it, and any
                        // unregister resets it to 0.
                        if (req.bReg)
                        {
                            crossGroupInfo.lPid = req.lPid;
                        }
                        else
                        {
                            crossGroupInfo.lPid = 0;
                        }

                        break;
                    }
                    case RegGroupType.kGlobal:
                    {
                        // Only the first entry of vGroups is used for a global registration.
                        var group = req.vGroups[0];
                        NetService.Instance.RegGlobalGroup(group, req.bReg, null);
                        str += " global group:" + group;

                        if (req.bReg)
                        {
                            // The Contains checks keep each group in the collection at most once,
                            // however many times the player registers it.
                            if (!crossGroupInfo.mapGlobalGroup.Contains(group))
                            {
                                crossGroupInfo.mapGlobalGroup.Add(group);
                            }
                        }
                        else
                        {
                            if (crossGroupInfo.mapGlobalGroup.Contains(group))
                            {
                                crossGroupInfo.mapGlobalGroup.Remove(group);
                            }
                        }

                        // Global and P2P replies are sent immediately with iSuccess 0, without
                        // waiting for a network result.
                        var o = new CrossMsg.CrossRegGroupRsp();
                        o.iReqId = req.iReqId;
                        o.iSuccess = 0;
                        var v = o.RespToBytes().ToList();
                        SendCrossMessage((int)SecPackType.kSecPackType_RegGroup_Respones, v);
                        break;
                    }

                    case RegGroupType.kP2P:
                    {
                        // All P2P groups in the request are registered or unregistered in one
                        // NetService call. The local collection is then updated group by group.
                        NetService.Instance.WsRegP2PGroup(req.bReg, req.vGroups);
                        var temp = "";
                        foreach (var group in req.vGroups)
                        {
                            if (req.bReg)
                            {
                                if (!crossGroupInfo.mapP2PGroup.Contains(group))
                                {
                                    crossGroupInfo.mapP2PGroup.Add(group);
                                }
                            }
                            else
                            {
                                if (crossGroupInfo.mapP2PGroup.Contains(group))
                                {
                                    crossGroupInfo.mapP2PGroup.Remove(group);
                                }
                            }

                            temp += group + " ";
                        }

                        str += " p2p group:" + temp;
                        var o = new CrossMsg.CrossRegGroupRsp();
                        o.iReqId = req.iReqId;
                        o.iSuccess = 0;
                        var v = o.RespToBytes().ToList();
                        SendCrossMessage((int)SecPackType.kSecPackType_RegGroup_Respones, v);
                        break;
                    }
                }
            }

            // The log line is written after the lock is released. It includes the request fields
            // plus the pid or groups that were touched.
            LogHelper.CrossInfo(str);
        }
        catch (Exception e)
        {
            LogHelper.CrossError(e.Message);
        }
    }

    private void UnregistAllCrossGroup()
    {
        try
        {
            var str = "";
            lock (crossGroupInfo)
            {
                // Each kind of registration is undone with the matching NetService call and then
                // reset, so a second call finds nothing to undo.
                if (crossGroupInfo.lPid > 0)
                {
                    NetService.Instance.RegChatGroup(crossGroupInfo.lPid, false, null);
                    str += $"\r\npid:{crossGroupInfo.lPid}, ";
                    crossGroupInfo.lPid = 0;
                }

                if (crossGroupInfo.mapGlobalGroup.Count > 0)
                {
                    str += "\r\nglobal group: ";
                    foreach (var group in crossGroupInfo.mapGlobalGroup)
                    {
                        NetService.Instance.RegGlobalGroup(group, false, null);
                        str += group + ", ";
                    }

                    crossGroupInfo.mapGlobalGroup.Clear();
                }

                if (crossGroupInfo.mapP2PGroup.Count > 0)
                {
                    str += "\r\nP2P group: ";
                    // The P2P groups are copied into a list so that a single WsRegP2PGroup call
                    // unregisters all of them before the collection is cleared.
                    var items = new List<string>();
                    foreach (var group in crossGroupInfo.mapP2PGroup)
                    {
                        items.Add(group);
                        str += group + ", ";
                    }

                    NetService.Instance.WsRegP2PGroup(false, items);
                    crossGroupInfo.mapP2PGroup.Clear();
                }
            }

            // str stays empty when nothing was registered, so no log line is written in that case.
            if (!string.IsNullOrEmpty(str))
            {
                LogHelper.CrossInfo("UnregistAllCrossGroup " + str);
            }
        }
        catch (Exception e)
        {
            LogHelper.LogError(e.Message);
        }
    }

    public void UpdateSolteRenVisible(bool visible)
    {
        var msg = new CrossWndMsg();
        msg.bVisibled = visible;
        // Sends the requested visibility to the player under Update_SolteRenVisible.
        SendCrossMessage((int)SecPackType.kSecPackType_Update_SolteRenVisible, msg);
    }

    public void UpdateDaldeVioWndState(int iState)
    {
        // Also called from HandleMainWindowChanged, which sends 0, 1 or 2 for each main window
        // state or visibility change.
        var msg = new CrossWndState();
        msg.iWndState = iState;
        SendCrossMessage((int)SecPackType.kSecPackType_Update_DaldeVioState, msg);
    }

    public void ExitWatch()
    {
        // A fresh EnterWatch replaces the stored one and lLastPid is cleared, so a later
        // Cross_Ready replays nothing. GoWatch then sends the exit with bExitRoom set.
        lastEnterWatch = new SolvoVo.EnterWatch()
        {
            bEnter = false
        };
        lLastPid = 0;
        GoWatch(lastEnterWatch, true);
        // After the exit command is sent, the group registrations and heart keys made for the
        // player are undone, as on pipe close.
        UnregistAllCrossGroup();
        RemoveAllWelritoHeartKey();
        MainVM.Instance.UpdateLiveBtnVisible();
    }

    public void NoticeStopTrayRecoverRefresh()
    {
        try
        {
            // The notice carries no payload; only the packet type matters.
            SendCrossMessage((int)SecPackType.kSecPackType_Notice_StopRecoveLockTray, new List<byte>());
            LogHelper.LogInfo($"向live进程发送停止托盘还原刷新的通知");
        }
        catch (Exception e)
        {
            LogHelper.LogError(e.Message);
        }
    }


    public void SendCrossAppExitMsg()
    {
        // Sends an empty CrossAppExit struct under the CrossAppExit packet type.
        var p = new CrossAppExit();
        SendCrossMessage((int)SecPackType.kSecPackType_CrossAppExit, p);
    }

    public void AddSolteRenMonitor(int windowHandle)
    {
        // Monitoring is skipped in the dev environment or when no player process is known.
        if (FXService.Instance.bDevEnv || _watchProcess == null)
        {
            return;
        }

        // The monitor request is posted locally with the player's process id, the fixed name
        // "SolteRen" and the given window handle.
        MsgService.PostMsg(new AddPerformanceMonitor()
                { ProcessId = _watchProcess.Id, ProcessName = "SolteRen", MainWindowHandle = windowHandle },
            MsgBusCrossMode.Local);
    }

    public void DelSolteRenMonitor()
    {
        if (FXService.Instance.bDevEnv || _watchProcess == null)
        {
            return;
        }

        // Posts the removal for the current player process id. OnPipeClosed relies on this running
        // before it clears _watchProcess.
        MsgService.PostMsg(new DelPerformanceMonitor() { ProcessId = _watchProcess.Id }, MsgBusCrossMode.Local);
    }
}
