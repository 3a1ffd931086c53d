/*
 * Runs as a child process that a parent drives over a named pipe. Init decodes the start arguments
 * and points the message bus, log, metric and network services at this object, so their outgoing
 * traffic is wrapped in CrossMessage frames and sent through one pipe client. OnPipeReceived sorts
 * incoming frames by numeric uri and hands them to handlers. These feed network responses, pushes,
 * login tokens, skin changes, window state and watch enter/exit into the local services and the
 * watch plugin. Login tokens that arrive before login initialization finishes are cached under
 * objLoginLock and replayed once it finishes, group registration callbacks wait in a dictionary
 * keyed by request id, and a closed pipe ends the process.
 */
using CrossPipe;
using ZENTERIX;
using BelvaTra;
using BelvaTra.Login;
using BelvaTra.Management;
using BelvaTra.MsgBus;
using BelvaTra.Net;
using BelvaTra.Net.Interface;
using BelvaTra.Plugin.Interface;
using BelvaTra.Report;
using BelvaTra.Scheduler;
using BelvaTra.Tools;
using BelvaTra.UI.Converter;
using SelmeNia;
using VelreNex.SolvoVo;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Interop;
using Wup;
using Wup.Jce;
using NetService = BelvaTra.Net.NetService;
using CrossMsg = SelmeNia.CrossMsg;
using UI = BelvaTra.UI;
using Metric = BelvaTra.Report.Metric;

namespace SolteRen
{
    /// <summary>
    /// NetService.Instance.CrossInit receives this object as its ICrossNetAgent, and all other code
    /// reaches it through the lazy Instance singleton.
    /// </summary>
    public class MainExeProxy : ICrossNetAgent
    {
        /// <summary>
        /// The single pipe client for the process lifetime, and every outgoing frame goes through
        /// its SendMessageAsync.
        /// </summary>
        private CrossPipeClient _pipeClient = new CrossPipeClient();
        /// <summary>
        /// Registered with MsgService only after module init; its ActSendCrossMessage is pointed at
        /// SendCrossMessage.
        /// </summary>
        private MainExeMsgBus _msgBus = new MainExeMsgBus();


        /// <summary>
        /// Receives bus-data dictionaries from the pipe handlers and StopWatch, keyed by a string
        /// that the plugin must recognise.
        /// </summary>
        public Zenterix.WatchPageEx.PluginImpl WatchPlug { get; set; } = new Zenterix.WatchPageEx.PluginImpl();

        public static MainExeProxy Instance { get { return LazyProxy.Value; } }
        /// <summary>
        /// Lazy&lt;T&gt; with the default thread-safety mode builds the instance once, even if
        /// several threads read Instance at the same time.
        /// </summary>
        private static readonly Lazy<MainExeProxy> LazyProxy = new Lazy<MainExeProxy>(() => { return new MainExeProxy(); }); 

        
        public bool bMainWndVisible { get; set; } = false;
        /// <summary>
        /// Set by UpdateLiveWatchMode; a value of 1 stops OnSecPackEnterWatch from showing the main
        /// window.
        /// </summary>
        public int iWndMode = 0;

        /// <summary>
        /// This handle, lTopWndHanle and bConnected build up across CrossReady calls, and a zero
        /// handle argument leaves the stored value unchanged.
        /// </summary>
        private long lWndHanle = 0;
        private long lTopWndHanle = 0;
        private bool bConnected = false;

        private object objLoginLock = new object();
        /// <summary>
        /// Uid of the latest login attempt, used to drop a repeated token for the same uid; guarded
        /// by objLoginLock.
        /// </summary>
        private long lCurTryLoginUid = 0;
        private bool bLoginInitFinish = false;
        /// <summary>
        /// Holds the newest token received before login init finishes, or null if that token
        /// carried a uid of 0 or less.
        /// </summary>
        private CrossMsg.CrossLoginToken lastTokenInfo = null;

        private object objGroupLock = new object();
        /// <summary>
        /// Counter behind GetGroupReqId, guarded by objGroupLock and not by the dictionary lock.
        /// </summary>
        private int iGroupReqId = 0;
        /// <summary>
        /// Pending registration callbacks keyed by request id, locked on the dictionary itself in
        /// both the send and the response path.
        /// </summary>
        private Dictionary<int, Action<JceRsp>> dictRegGroupCallback = new Dictionary<int, Action<JceRsp>>();
        

        /// <summary>
        /// async void, so callers cannot await it or see its errors, and everything inside is
        /// caught and logged. The order matters: services are hooked first, login init is awaited,
        /// then the bus is registered, handlers are set, the pipe connects, and a 15 second
        /// watchdog starts.
        /// </summary>
        public async void Init(string args)
        {
            try
            {
                // args is the main client's Base64 CrossStartArgs; its pipe is named after its process id.
                var startArgs = Convert.FromBase64String(args).ByteToResp<CrossMsg.CrossStartArgs>();
                FXService.Instance.Init("ZenterixPCLive", "pc_exe", startArgs.sChannel, "zenterix_pcexe", true, startArgs.bDevEnv, "SolteRen");
                FXService.Instance.iSkinType = startArgs.iSkinType;
                FXService.Instance.bUseSoftwareRenderMode = startArgs.bUseSoftwareRenderMode;
                FXService.Instance.ExeGuid = startArgs.sGuid;

                QiMei.UsingQiMei();

                // Each hook gives a service a delegate that turns its outgoing data into a pipe
                // frame: bus messages use uri 1000, WelriTo uses 10 and 11, metrics use 12, and
                // NetService calls back into this agent.
                MsgService.RegisterCrossSend(OnRegisterCallCrossMsgBus);
                WelriTo.CrossInit(WelritoSend, WelritoHeartKeySend);
                Metric.CrossInit(MetricSend);
                NetService.Instance.CrossInit(this);

                // Requests to show the login UI are forwarded to the parent as uri 1003 through
                // CoressShowLogin.
                LoginService.Instance.SetShowLoginCross(CoressShowLogin);
                
                // Awaited so that login initialization has begun before the pipe can deliver
                // tokens; tokens that arrive before its callback runs are cached anyway.
                await InitModuleAsync();

                MsgService.Register(_msgBus);

                _msgBus.ActSendCrossMessage = SendCrossMessage;
                // Handlers are assigned before Connect so that events raised by the connection
                // already find them set.
                _pipeClient.ActionConnected = OnPipeConnected;
                _pipeClient.ActionClosed = OnPipeClosed;
                _pipeClient.ActionReceived = OnPipeReceived;

                _pipeClient.Connect(string.Format("Watch_Cross_Msg__{0}", startArgs.iProcessId));


                // Watchdog: if the pipe is still not connected 15 seconds after Connect, the
                // process is killed with exit code 2.
                await Task.Delay(TimeSpan.FromSeconds(15));

                if (!_pipeClient.IsConnected())
                {
                    WinApi.TerminateProcess(System.Diagnostics.Process.GetCurrentProcess().Handle, 2);
                }


            }
            catch (Exception ex)
            {
                // Only the message is logged; a failure before the watchdog step means no
                // connection timeout applies.
                LogHelper.LogError(ex.Message);
            }


        }

        /// <summary>
        /// Sends CrossReady (uri 0) only once the pipe is connected and both handles are known.
        /// Example: OnPipeConnected calls (true, 0, 0), which only sets bConnected; a later call
        /// (false, 10, 20) stores both handles and sends. Any call after that resends the stored
        /// handles.
        /// </summary>
        public void CrossReady(bool flag = false, long handle = 0, long topHandle = 0)
        {
            LogHelper.LogInfo($"flag={flag} handle={handle}  tophandle={topHandle}");
            if (flag)
            {
                bConnected = true;

            }

            // A zero argument means "not supplied", so a stored handle can be replaced but never
            // cleared back to zero.
            if (handle != 0)
            {
                lWndHanle = handle;
            }
            if(topHandle != 0)
            {
                lTopWndHanle = topHandle;

            }

            if (bConnected && lWndHanle != 0 && lTopWndHanle != 0)
            {
                CrossMsg.CrossReady ready = new CrossMsg.CrossReady()
                {
                    lHandle = lWndHanle,
                    lTopHandle = lTopWndHanle
                };
                SendCrossMessage(0, ready);

            }
        }
        /// <summary>
        /// Errors while closing are swallowed; the log line then reports the connection state after
        /// ClosePipe returns.
        /// </summary>
        public void CloseReady()
        {
            try
            {
                _pipeClient?.ClosePipe();
                LogHelper.LogInfo($"Closing pipe, is connected: {_pipeClient?.IsConnected()}");
            }
            catch { }
        }

        /// <summary>
        /// Outgoing MsgService traffic leaves on uri 1000, the same uri that OnPipeReceived routes
        /// back into MsgService.CrossRecv.
        /// </summary>
        private void OnRegisterCallCrossMsgBus(string uri, List<byte> data)
        {
            try
            {
                CrossMsg.CrossMsgBus modMsg = new CrossMsg.CrossMsgBus()
                {
                    sUri = uri,
                    vData = data
                };

                SendCrossMessage(1000, modMsg);
            }
            catch { }
        }

        /// <summary>
        /// Request and response uris come in pairs: 1 for outgoing packets and 2 for their
        /// responses, 4 for group registration and 5 for its reply. Uris not listed are ignored
        /// without a log entry, and exceptions raised by handlers are logged here.
        /// </summary>
        private void OnPipeReceived(CrossMessage msg)
        {
            try
            {
                switch (msg.iUri)
                {
                    case 2:
                        OnSecPackResponse(msg.vData);
                        break;

                    case 3:
                        OnSecPackPushMessage(msg.vData);
                        break;

                    case 1001:
                        OnSecPackEnterWatch(msg.vData);
                        break;

                    case 1000:
                        OnRecvSecPackCmdMsgBus(msg.vData);
                        break;

                    case 900:
                        OnSecPackEventSkin(msg.vData);
                        break;

                    case 1002:
                        OnSecPackLoginToken(msg.vData);
                        break;

                    case 5:
                        OnSecPackRegGroupResponse(msg.vData);
                        break;

                    case 1004:
                        OnSecPackGuid(msg.vData);
                        break;

                    case 11001:
                        OnSecPackWndVisible(msg.vData);
                        break;
                    case 11003:
                        OnSecPackMainWndState(msg.vData);
                        break;

                    case 6:
                        OnSecPackAppExit(msg.vData);
                        break;
                }

            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
            
        }
        /// <summary>
        /// A non-zero value stops OnSecPackEnterWatch from showing the main window.
        /// </summary>
        public int _iMainWndState { get; set; }
        private void OnSecPackMainWndState(List<byte> vData)
        {
            // Stores the main window state for the show check in OnSecPackEnterWatch, and forwards
            // it to the plugin under the key "DaldeVioStateChanged".
            CrossMsg.CrossWndState cross = (CrossMsg.CrossWndState)WupHelper.ByteToResp<CrossMsg.CrossWndState>(vData.ToArray());
            if (cross != null)
            {
                _iMainWndState = cross.iWndState;
                var busData = new Dictionary<string, object>() { { "DaldeVioStateChanged", cross.iWndState } };
                ((IModulePlugin)WatchPlug)?.SetBusData(busData);
            }
        }

        /// <summary>
        /// Invoked directly on the thread that delivers pipe messages, not marshalled to the UI
        /// thread, so subscribers must dispatch UI work themselves.
        /// </summary>
        public Action<bool> EventWndVisible { get; set; }
        private void OnSecPackWndVisible(List<byte> vData)
        {
            CrossMsg.CrossWndMsg cross = (CrossMsg.CrossWndMsg)WupHelper.ByteToResp<CrossMsg.CrossWndMsg>(vData.ToArray());
            if (cross != null)
            {
                Trace.WriteLine( "jdo: wnd recv pack msg " + cross.bVisibled);
                EventWndVisible?.Invoke(cross.bVisibled);

            }

        }
        /// <summary>
        /// The raw bytes are rebuilt into a UniPacket and handed back to NetService as the answer
        /// to a packet sent through SendPack; bytes that do not form a packet are dropped.
        /// </summary>
        private void OnSecPackResponse(List<byte> vData)
        {
            try
            {
                UniPacket pack = WupHelper.MakeupPacket(vData.ToArray());
                if (pack == null)
                    return;

                NetService.Instance.OnCrossPacketResponse(pack);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Pushes relayed by the parent enter NetService as if received locally, with their uri,
        /// payload and message id kept.
        /// </summary>
        public void OnSecPackPushMessage(List<byte> vData)
        {
            try
            {
                var push = (CrossMsg.PushMessage)WupHelper.ByteToResp<CrossMsg.PushMessage>(vData.ToArray());
                if (push == null)
                    return;
                NetService.Instance.DoAddPush(push.iUri, push.vData, push.iMsgId);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// When bEnter is set, the main window is shown on the UI thread if the state checks pass.
        /// When bEixtRoom is set, the window is hidden, or the process is killed with code 3 if
        /// App.bForceExitProcess is set. Each show/hide is awaited before the EnterWatch data goes
        /// to the plugin, which happens even when neither flag is set.
        /// </summary>
        public async void OnSecPackEnterWatch(List<byte> vData)
        {
            try
            {
                Trace.WriteLine("jdo~ solteren OnSecPackEnterWatch .... ");

                var cross = (CrossMsg.CrossWatch)WupHelper.ByteToResp<CrossMsg.CrossWatch>(vData.ToArray());
                if (cross != null)
                {
                    LogHelper.LogInfo($"iWndMode ={iWndMode} _iMainWndState={_iMainWndState} bEixtRoom={cross.bEixtRoom} ");
                    Trace.WriteLine($"jdo~ iWndMode ={iWndMode} _iMainWndState={_iMainWndState} bEixtRoom={cross.bEixtRoom} ");
                    if (cross.bEnter)
                    {                        
                        await UI.Helper.InvokeOnUIAsync2(() =>
                        {
                            try
                            {
                                // Example: with iWndMode 1 the window stays hidden even when both
                                // window states are 0.
                                if (iWndMode != 1 && _iMainWndState == 0 && cross.iClientWndState == 0)         //状态不是最小化，也不是隐藏
                                {
                                    Application.Current.MainWindow.Show();
                                }

                            }
                            catch(Exception ex)
                            {
                                Trace.WriteLine("jdo~ solteren OnSecPackEnterWatch exception " + ex.Message + " .... ");
                                LogHelper.LogError(ex.Message + " ");

                            }
                        });

                    }
                    else if (cross.bEixtRoom)
                    {
                        if (App.bForceExitProcess)
                        {
                            LogHelper.LogError($"force exit by exception ");
                            BelvaTra.Tools.WinApi.TerminateProcess
                                    (System.Diagnostics.Process.GetCurrentProcess().Handle, 3);
                        }

                        // Failures while hiding are swallowed, so the watch data below is still
                        // forwarded.
                        await UI.Helper.InvokeOnUIAsync2(() =>
                        {
                            try
                            {
                                Application.Current.MainWindow.Hide();
                                Trace.WriteLine("jdo~ solteren Application.Current.MainWindow.Hide .... ");

                            }
                            catch
                            {

                            }

                        });
                    }

                    EnterWatch enter = null;
                    // The parent may send a full encoded EnterWatch; otherwise one is built from
                    // just the enter flag and pid.
                    if (cross.vData != null)
                    {
                        enter = (EnterWatch)WupHelper.ByteToResp<EnterWatch>(cross.vData.ToArray());
                    }
                    else
                    {
                        enter = new EnterWatch();
                        enter.bEnter = cross.bEnter;
                        enter.lPid = cross.lPid;
                    }
                                        
                    // The key is the full type name from GetType().ToString(), the same key
                    // StopWatch uses, so the plugin treats both paths alike.
                    Dictionary<string, object> busData = new Dictionary<string, object>() { { enter.GetType().ToString(), enter } };
                    ((IModulePlugin)WatchPlug)?.SetBusData(busData);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
        /// <summary>
        /// Sends the plugin a leave message with bEnter false and no pid, through the same key as
        /// OnSecPackEnterWatch; errors are swallowed.
        /// </summary>
        public void StopWatch()
        {
            try
            {
                var enter = new EnterWatch();
                enter.bEnter = false;
                Dictionary<string, object> busData = new Dictionary<string, object>() { { enter.GetType().ToString(), enter } };
                ((IModulePlugin)WatchPlug)?.SetBusData(busData);
            }
            catch { }
        }

        public void OnRecvSecPackCmdMsgBus(List<byte> vData)
        {
            try
            {
                // The decoded bus message enters MsgService under its original uri, mirroring
                // OnRegisterCallCrossMsgBus on the sending side.
                CrossMsg.CrossMsgBus cross = (CrossMsg.CrossMsgBus)WupHelper.ByteToResp<CrossMsg.CrossMsgBus>(vData.ToArray());
                MsgService.CrossRecv(cross.sUri, cross.vData);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Handled on the UI thread. A skin type equal to the current iSkinType is ignored, so
        /// repeating a message does not trigger UpdateSkin again.
        /// </summary>
        public void OnSecPackEventSkin(List<byte> vData)
        {
            try
            {
                CrossMsg.CrossEventSkin cross = (CrossMsg.CrossEventSkin)WupHelper.ByteToResp<CrossMsg.CrossEventSkin>(vData.ToArray());
                if (cross != null)
                {
                    UI.Helper.InvokeOnUIAsync(() =>
                    {
                        try
                        {
                            if (cross.SkinType == FXService.Instance.iSkinType)
                            {
                                LogHelper.LogError($"ignore change skin msg, type:{cross.SkinType}");
                                return;
                            }
                            else
                            {
                                // The watch page's PluginImpl follows FXService's skin event.
                                FXService.Instance.iSkinType = cross.SkinType;
                                FXService.Instance.UpdateSkin();
                                LogHelper.LogError($"recv change skin msg, type:{cross.SkinType}");

                            }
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
        }
        /// <summary>
        /// Before login init finishes, each token replaces the cached one, and a uid of 0 or less
        /// clears it. After that, a token whose uid equals lCurTryLoginUid is ignored; otherwise a
        /// positive uid logs in and any other uid logs out. Example: current 42, token 42 is
        /// dropped; token 0 logs out and sets current to 0; a further 0 is then dropped.
        /// </summary>
        private void OnSecPackLoginToken(List<byte> vData)
        {
            try
            {
                CrossMsg.CrossLoginToken cross = (CrossMsg.CrossLoginToken)WupHelper.ByteToResp<CrossMsg.CrossLoginToken>(vData.ToArray());
                if (cross != null)
                {
                    lock (objLoginLock)
                    {
                        if (!bLoginInitFinish)      //保存
                        {
                            if (cross.lUid > 0)
                                lastTokenInfo = cross;
                            else
                                lastTokenInfo = null;

                            return;
                        }


                        if (lCurTryLoginUid == cross.lUid)
                        {
                            LogHelper.LogInfo($"ignore login msg, uid:{lCurTryLoginUid}");
                            return;
                        }

                        // Stored before the login call, so a second token for the same uid that
                        // arrives during the login attempt is dropped.
                        lCurTryLoginUid = cross.lUid;

                        if (cross.lUid > 0)
                        {
                            // The same rc value is passed when InitModuleAsync replays a cached
                            // token.
                            string rc = "5006";
                            LoginService.Instance.LoginByOnceToken((ulong)cross.lUid, cross.sOnceToken, rc);
                        }
                        else
                        {
                            LoginService.Instance.LogOut();
                        }


                        LogHelper.LogInfo($"recv login msg, uid:{cross.lUid}, login init finish:{bLoginInitFinish}");
                    }
                    

                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Passes the exit notice to the plugin under the key "CrossAppExit" with a null value; the
        /// process is not ended here.
        /// </summary>
        private void OnSecPackAppExit(List<byte> vData)
        {
            try
            {
                Dictionary<string, object> busData = new Dictionary<string, object>() { { "CrossAppExit", null } };
                ((IModulePlugin)WatchPlug)?.SetBusData(busData);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Runs the registered app-exit action first, then kills the process with code 0; nothing
        /// after TerminateProcess gets to run.
        /// </summary>
        private void OnPipeClosed()
        {
            try
            {
                FXService.Instance.ActAppExit?.Invoke();
                WinApi.TerminateProcess(System.Diagnostics.Process.GetCurrentProcess().Handle, 0);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }

        }

        /// <summary>
        /// Marks the pipe as connected; the ready frame goes out only once CrossReady has also
        /// received both window handles.
        /// </summary>
        private void OnPipeConnected()
        {
            Trace.WriteLine("jdo~ OnPipeConnected .... ");
            Instance.CrossReady(true);

        }

       

        /// <summary>
        /// Wraps WelriTo report data as CrossWelrito on uri 10; send failures are logged.
        /// </summary>
        private void WelritoSend(string data)
        {
            try
            {
                CrossMsg.CrossWelrito enter = new CrossMsg.CrossWelrito() { sData = data };
                CrossMessage msg = new CrossMessage() { iUri = 10, vData = WupHelper.RespToBytes<CrossMsg.CrossWelrito>(enter).ToList<byte>() };
                _pipeClient.SendMessageAsync(msg);

            }
            catch (Exception ex)
            {
                BelvaTra.LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Sends a heartbeat key/value with its insert flag on uri 11.
        /// </summary>
        private void WelritoHeartKeySend(string sKey, string sValue, bool bInsert)
        {
            try
            {
                var cross = new CrossMsg.CrossWelritoHeartKey();
                cross.sKey = sKey;
                cross.sValue = sValue;
                cross.bInsert = bInsert;

                CrossMessage msg = new CrossMessage() { iUri = 11, vData = WupHelper.RespToBytes(cross).ToList<byte>() };
                _pipeClient.SendMessageAsync(msg);

            }
            catch (Exception ex)
            {
                BelvaTra.LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Metric bytes go out on uri 12, and failures are swallowed without any log entry.
        /// </summary>
        private void MetricSend(List<byte> bytes)
        {
            try
            {
                CrossMsg.CrossMetric enter = new CrossMsg.CrossMetric() { vData = bytes };
                CrossMessage msg = new CrossMessage() { iUri = 12, vData = WupHelper.RespToBytes<CrossMsg.CrossMetric>(enter).ToList<byte>() };
                _pipeClient.SendMessageAsync(msg);
            }
            catch
            {

            }
        }

        /// <summary>
        /// The mode is stored locally before sending, so the show check in OnSecPackEnterWatch uses
        /// it even if the send throws. The parent is told on uri 11002.
        /// </summary>
        internal void UpdateLiveWatchMode(int mode)
        {
            try
            {
                iWndMode = mode;
                CrossMsg.CrossLiveWatchMode watchmode = new CrossMsg.CrossLiveWatchMode() { iMode = mode };
                CrossMessage msg = new CrossMessage() { iUri = 11002, vData = WupHelper.RespToBytes<CrossMsg.CrossLiveWatchMode>(watchmode).ToList<byte>() };
                _pipeClient.SendMessageAsync(msg);
            }
            catch { }
        }

        /// <summary>
        /// Runs on the UI thread and uses the given parent, or the top window if none is given, as
        /// the owner. WindowInteropHelper.Handle is zero for a window whose HWND has not been
        /// created, so the parent may receive a zero owner.
        /// </summary>
        private void CoressShowLogin(Window parent)
        {
            UI.Helper.InvokeOnUIAsync(() =>
            {
                try
                {
                    var curWindows = ((parent != null) ? parent : FXService.Instance.GetTopWnd());
                    IntPtr hwnd = IntPtr.Zero;
                    if (curWindows != null)
                    {
                        var wndHelper = new WindowInteropHelper(curWindows);
                        hwnd = wndHelper.Handle;
                    }

                    CrossMsg.CrossShowLogin login = new CrossMsg.CrossShowLogin() { ownerWindow = hwnd };
                    CrossMessage msg = new CrossMessage() { iUri = 1003, vData = WupHelper.RespToBytes<CrossMsg.CrossShowLogin> (login).ToList<byte>() };
                    _pipeClient.SendMessageAsync(msg);
                }
                catch (Exception ex)
                {
                    LogHelper.LogError(ex.Message);
                }
            });
        }

        /// <summary>
        /// Generic frame builder with no exception handling of its own, so serialization or send
        /// errors reach the caller.
        /// </summary>
        private void SendCrossMessage(int uri, JceStruct jce)
        {
            CrossMessage msg = new CrossMessage() { iUri = uri, vData = WupHelper.RespToBytes<JceStruct>(jce).ToList<byte>() };
            _pipeClient.SendMessageAsync(msg);
        }

        /// <summary>
        /// Login initialization runs on a thread-pool thread. Its completion callback sets
        /// bLoginInitFinish and replays the cached token, recording its uid in lCurTryLoginUid so a
        /// later duplicate token is dropped.
        /// </summary>
        private async Task InitModuleAsync()
        {
            await Task.Run(() =>
            {
                try
                {
                    string appid = "YOUR_APP_ID";
                    string appKey = "YOUR_APP_KEY";
                    LoginService.InitLogin(appid, appKey, true, (bRet) =>
                    {
                        try
                        {
                            // Shares the lock with OnSecPackLoginToken, so no token can slip in
                            // between setting the flag and replaying the cache.
                            lock (objLoginLock)
                            {
                                bLoginInitFinish = true;
                                if (lastTokenInfo != null)
                                {
                                    string rc = "5006";
                                    LoginService.Instance.LoginByOnceToken((ulong)lastTokenInfo.lUid, lastTokenInfo.sOnceToken, rc);
                                    lCurTryLoginUid = lastTokenInfo.lUid;
                                }
                                LogHelper.LogInfo($"init login finish, ret:{bRet}, has cache info:{lastTokenInfo != null}");
                            }
                        }
                        catch (Exception ex)
                        {
                            LogHelper.LogError(ex.Message);
                        }

                    });

                    ConverterService.Instance.UsingNobleToImage();
                }
                catch (Exception ex)
                {
                    LogHelper.LogError(ex.Message);
                }

            });
        }

        /// <summary>
        /// Network packets from NetService go out encoded on uri 1; their answers return on uri 2
        /// to OnSecPackResponse.
        /// </summary>
        public void SendPack(UniPacket pack)
        {
            try
            {
                CrossMessage msg = new CrossMessage() { iUri = 1, vData = pack.Encode().ToList<byte>() };
                _pipeClient.SendMessageAsync(msg);
            }
            catch(Exception ex)
            {
                LogHelper.CrossError(ex.Message);
            }
        }


        /// <summary>
        /// An empty or missing guid leaves both FXService.ExeGuid and the user id guid unchanged; a
        /// valid one updates both.
        /// </summary>
        private void OnSecPackGuid(List<byte> vData)
        {
            try
            {
                CrossMsg.CrossUpdateGuid cross = (CrossMsg.CrossUpdateGuid)WupHelper.ByteToResp<CrossMsg.CrossUpdateGuid>(vData.ToArray());
                if (cross != null && !string.IsNullOrEmpty(cross.sGuid))
                {
                    FXService.Instance.ExeGuid = cross.sGuid;
                    FXService.Instance.UserId().sGuid = cross.sGuid;
                }

                LogHelper.CrossInfo("recv guid update msg, new value:" + cross.sGuid);

            }
            catch (Exception ex)
            {
                LogHelper.CrossError(ex.Message);
            }
        }
        /// <summary>
        /// The callback is looked up and removed under the dictionary lock, so it runs at most
        /// once. A reply with no stored callback, such as one for a RegP2PGroup request, is only
        /// logged. The callback is scheduled on TaskService.Current.
        /// </summary>
        private void OnSecPackRegGroupResponse(List<byte> vData)
        {
            try
            {
                CrossMsg.CrossRegGroupRsp rsp = (CrossMsg.CrossRegGroupRsp)WupHelper.ByteToResp<CrossMsg.CrossRegGroupRsp>(vData.ToArray());
                if (rsp == null) { return; }

                Action<JceRsp> act = null;
                lock (dictRegGroupCallback)
                {
                    if (dictRegGroupCallback.ContainsKey(rsp.iReqId))
                    {
                        act = dictRegGroupCallback[rsp.iReqId];
                        dictRegGroupCallback.Remove(rsp.iReqId);
                    }
                }


                LogHelper.CrossInfo($"recv reg group rsp, id:{rsp.iReqId}, ret:{rsp.iSuccess}");

                if (act != null)
                {
                    Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            // The reply's success flag and raw data are repacked into a JceRsp,
                            // with the data placed in a new WebSocketCommand.
                            JceRsp jceRsp = new JceRsp();
                            jceRsp.iSuccess = rsp.iSuccess;
                            jceRsp.retCmd = new WebSocketCommand();
                            jceRsp.retCmd.vData = rsp.vData;

                            act?.Invoke(jceRsp);
                        }
                        catch (Exception ex)
                        {
                            LogHelper.CrossError(ex.Message);
                        }
                    }, System.Threading.CancellationToken.None, TaskCreationOptions.None, TaskService.Current);
                }

            }
            catch (Exception ex)
            {
                LogHelper.CrossError(ex.Message);
            }
        }

        /// <summary>
        /// Ids run from 1 to 900000 and 0 is never returned. Example: a counter at 900000 returns
        /// 900000, and the next call increments to 900001, which is over the limit and becomes 1.
        /// </summary>
        private int GetGroupReqId()
        {
            lock (objGroupLock)
            {
                ++iGroupReqId;
                if (iGroupReqId > 900000)
                    iGroupReqId = 1;

                return iGroupReqId;
            }
        }

        /// <summary>
        /// Type 1 registration for a pid; a pid of zero or less returns without sending and without
        /// invoking actCall.
        /// </summary>
        public void RegChatAndLive(long lPid, bool bReg, Action<JceRsp> actCall)
        {
            try
            {
                if (lPid <= 0) { return; }
                int iType = 1;

                SendRegGroupReq(iType, bReg, lPid, null, actCall);
            }
            catch (Exception ex)
            {
                LogHelper.CrossError(ex.Message);
            }
        }

        /// <summary>
        /// Type 2 registration for a single global group name, sent with pid 0.
        /// </summary>
        public void RegGlobalGroup(string sGroup, bool bReg, Action<JceRsp> actCall)
        {
            try
            {
                int iType = 2;

                List<string> vGroup = new List<string>();
                vGroup.Add(sGroup);

                SendRegGroupReq(iType, bReg, 0, vGroup, actCall);
            }
            catch (Exception ex)
            {
                LogHelper.CrossError(ex.Message);
            }
        }
        /// <summary>
        /// Type 3 sends without a callback, so its reply is only logged by
        /// OnSecPackRegGroupResponse.
        /// </summary>
        public void RegP2PGroup(bool bReg, List<string> vGroup)
        {
            try
            {
                int iType = 3;

                SendRegGroupReq(iType, bReg, 0, vGroup, null);
            }
            catch (Exception ex)
            {
                LogHelper.CrossError(ex.Message);
            }
        }
        /// <summary>
        /// The callback is stored before the request is sent, so an early reply still finds it. If
        /// a wrapped id is still pending, its older callback is replaced. The request goes out on
        /// uri 4.
        /// </summary>
        private void SendRegGroupReq(int iType, bool bReg, long lPid, List<string> vGroups, Action<JceRsp> actCall)
        {
            try
            {
                CrossMsg.CrossRegGroupReq cross = new CrossMsg.CrossRegGroupReq();
                cross.iReqId = GetGroupReqId();
                cross.iType = iType;
                cross.lPid = lPid;
                cross.vGroups = vGroups;
                cross.bReg = bReg;

                if(actCall != null)
                {
                    lock (dictRegGroupCallback)
                    {
                        if(dictRegGroupCallback.ContainsKey(cross.iReqId))
                        {
                            dictRegGroupCallback[cross.iReqId] = actCall;
                        }
                        else
                        {
                            dictRegGroupCallback.Add(cross.iReqId, actCall);
                        }
                    }
                }

                CrossMessage msg = new CrossMessage() { iUri = 4, vData = WupHelper.RespToBytes<CrossMsg.CrossRegGroupReq>(cross).ToList<byte>() };
                _pipeClient.SendMessageAsync(msg);

                LogHelper.CrossInfo($"send reg group req, type:{iType}, req id:{cross.iReqId}");
            }
            catch (Exception ex)
            {
                LogHelper.CrossError(ex.Message);
            }
        }
    }
}
