/*
 * Runs as a separate child process that talks to a parent process over a named pipe whose name
 * includes the parent's process id. Start attaches to the parent, connects the pipe, starts a
 * long-running consumer for queued signal packets, and starts a heartbeat timer that also shuts
 * the process down once the parent has exited. Each inbound pipe message is decoded as a
 * PrimaryProtocol envelope and routed by its iUrl pack type. Applet messages are decoded a second
 * time by iMsgType and handed to singletons such as CenterInfo, MiniProgramsManager and
 * BussinessProxy. Outbound data goes through SendToServer, which wraps a JceStruct in the same
 * envelope and records its runtime type name in sSecPck; receivers compare that name with
 * typeof(...).ToString() before decoding. The process exits when the pipe disconnects, when the
 * parent is gone, or when an exception-quit message arrives.
 */
using FXPipeWrapper;
using FXPipeWrapper.IO;
using VelreNex.Applet;
using VelreNex.DraroRia;
using VelreNex.WelriVo;
using VelreNex.NORRORIA;
using Newtonsoft.Json;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Runtime.InteropServices;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using System.Windows;
using SynoTec.Gift.Effect.VapGift;
using SynoTec.Model;
using SynoTec.MiniProgram.Util;
using SynoTec.MsgBus;
using SynoTec.ReCharge;
using SynoTec.ReCharge.Module.Client;
using SynoTec.ReCharge.Module.Ui;
using SynoTec.ReCharge.UserLevel;
using SynoTec.Util;
using SynoTec.MiniProgram.Api.Util;
using SynoTec.ReCharge.WeChatGame;
using BelvaTra.UI;
using Wup;
using VelreNex.GameStation;
using SharedLiveRoomPopupMsg;


namespace SynoTec
{
    /// <summary>
    /// 通过独立进程启动的app，主要用命名管道和主进程交互
    /// </summary>
    public class AppletClient
    {
        /// <summary>
        /// Pipe to the parent process. It is created in Start and stays null until then, so
        /// SendToServer's null-conditional push drops anything sent before Start has run.
        /// </summary>
        public NamedPipeClient m_clientPipe;
        /// <summary>
        /// Lazy&lt;T&gt; built with the parameterless constructor, which is thread-safe by default.
        /// The first Instance access runs the constructor once, so the CefSharp readiness
        /// subscription is made exactly once.
        /// </summary>
        private static Lazy<AppletClient> lazyInstance = new Lazy<AppletClient>();
        /// <summary>
        /// File names under the browser component folder. PreloadBrowserKernel combines each one
        /// with the folder path and passes it to the native PreloadFile, in this order.
        /// </summary>
        private static string[] preloadFileList = new string[] { "cef.pak", "cef_extensions.pak", "CefSharp.dll", "d3dcompiler_47.dll", "icudtl.dat", "libcef.dll", "libGLESv2.dll", "resources.pak", "vk_swiftshader.dll" };

        object pipeLock = new object();

        /// <summary>
        /// 信令
        /// </summary>
        private BlockingCollection<PrimaryProtocol> m_signalProtocols = new BlockingCollection<PrimaryProtocol>();

        /// <summary>
        /// 其它udb请求的回包map
        /// </summary>
        private Dictionary<int, ElriliaReq> m_mapUdps = new();


        /// <summary>
        /// Created only by StartTimer, which does nothing when this field is already set. StopTimer
        /// stops the timer but keeps the instance, so calling StartTimer again after StopTimer
        /// leaves the timer stopped.
        /// </summary>
        private System.Timers.Timer heartbeatTimer;
        /// <summary>
        /// Native StdCall export from LaunchAcceleration.dll. The string is marshalled as an ANSI
        /// LPStr because of the explicit MarshalAs. If the DLL cannot be loaded, the error appears
        /// at the first call and is caught and logged by PreloadBrowserKernel.
        /// </summary>
        [DllImport("LaunchAcceleration.dll", CharSet = CharSet.Auto, CallingConvention= CallingConvention.StdCall)]
        public static extern void PreloadFile([In][MarshalAs(UnmanagedType.LPStr)] string filepath);

        /// <summary>
        /// Parent process handle, looked up by id in Start. Each heartbeat tick checks HasExited on
        /// it to decide whether this process should exit.
        /// </summary>
        private Process mainClientProcess;

        /// <summary>
        /// Process-wide singleton accessor. Every handler in this class reaches shared state
        /// through it or through other singletons.
        /// </summary>
        public static AppletClient Instance { get => lazyInstance.Value;}

        /// <summary>
        /// Declared async void, so callers cannot await it or see its errors. The pipe setup runs
        /// on a pool task and all of its exceptions are swallowed. The CefSharp path handler is
        /// attached only after that task has completed.
        /// </summary>
        internal async void Start(long processId)
        {
            // The body runs to completion synchronously inside Task.Run. The await resumes only
            // after the pipe has started and the signal thread and heartbeat timer are running, or
            // after an exception has been swallowed.
            await Task.Run(() =>
            {
                try
                {
                    // GetProcessById throws when no process has that id. Because it runs first, a
                    // parent that has already exited means the pipe, the signal thread and the
                    // heartbeat are never created. The cast truncates an id outside the int range.
                    mainClientProcess = Process.GetProcessById((int)processId);

                    // The pipe name is a fixed prefix plus the parent id, on the local machine
                    // ".". For example, processId 4321 connects to "HYAppletService4321". Only a
                    // server pipe created under that exact name will match.
                    m_clientPipe = new NamedPipeClient($"HYAppletService{processId}", ".");
                    // Both handlers are attached before m_clientPipe.Start, so events raised as
                    // soon as the connection comes up reach OnServerMessage and
                    // ClientPipe_Disconnected.
                    m_clientPipe.ClientMessage += OnServerMessage;
                    m_clientPipe.ClientDisconnected += ClientPipe_Disconnected;
                    m_clientPipe.Start();

                    //信令监听线程
                    RunSignalLogic();
                    // The heartbeat starts only if every earlier step in this try succeeded. If
                    // any of them threw, the catch below skips it.
                    StartTimer();


                    //uri start
                    var args = System.Environment.GetCommandLineArgs();
                    // args[0] is the executable path, so logging starts at index 1 and separators
                    // go only between arguments. For example, {exe, "-a", "-b"} logs "app command
                    // line args:\r\n-a\r\n-b" with no trailing newline.
                    if (args != null && args.Length > 1)
                    {
                        var log = "app command line args:\r\n";
                        for (int i = 1; i < args.Length; i++)
                        {
                            log += args[i];
                            if (i != args.Length - 1)
                            {
                                log += "\r\n";
                            }
                        }
                        LogHelper.LogInfo(log);
                    }
          
                }
                catch
                {

                }
                // Returning a Task makes the lambda a Func<Task>, and Task.Run unwraps it. The
                // awaited task therefore ends when the synchronous body above ends.
                return Task.CompletedTask;
            });

            //CefSharp组件下载成功通知
            CenterInfo.Instance.OnCefPathReady += async (path) =>
            {
                // The handler is registered only after the setup task finishes, so an
                // OnCefPathReady raised earlier is not seen here. A null or empty path is ignored.
                if (!string.IsNullOrEmpty(path))
                {
                    // The reuse manager is initialised only when the CefSharp recharge switch is
                    // on. That switch is set through SetCefSharpOption from the
                    // kMsg_UpdateCefSwitch message.
                    if (CenterInfo.Instance.bEnableCefSharpReCharge)
                    {
                        // Dispatcher.Invoke runs Init synchronously on the UI thread and blocks
                        // the thread that raised the event until Init returns.
                        Application.Current.Dispatcher.Invoke(() => { WVReuseManager.Instance.Init(); });
                    }
                }
            };
        }
      

        /// <summary>
        /// Fire-and-forget notice to the parent about CefSharp initialisation. It waits delay
        /// milliseconds (250 by default) and then sends a CefSharpInitializeReady message.
        /// Exceptions are logged rather than thrown, because nothing can await an async void
        /// method.
        /// </summary>
        async void NoticeCefInit(bool binit, int delay = 250)
        {
            try
            {
                await Task.Delay(delay);

                // bInitialize carries the flag exactly as received from OnCefInitializeReady. It
                // is passed through unchanged whether it is true or false.
                CefSharpInitializeReady resp = new CefSharpInitializeReady();
                resp.bInitialize = binit;

                // The inner response is serialised into vData of an AppletMsg. SendToServer then
                // serialises that AppletMsg again into the PrimaryProtocol envelope, so the
                // payload is Jce-encoded twice.
                AppletMsg  am = new AppletMsg()
                {
                    iMsgType = (int)AppletProtocalMsgID.kMsg_CefSharpInitializeReady,
                    vData = WupHelper.RespToBytes(resp).ToList()
                };
                // The Applet pack type makes the parent route this message through its applet
                // channel, which mirrors DoAppletMsg on this side.
                SendToServer(am, PrimaryPackType.kSecPackTypeApplet);
            }
            catch (Exception ex)
            {
                LogHelper.LogError("PreloadBrowserKernel exception=>" + ex.ToString());
            }
        }


        /// <summary>
        /// Only the empty string returns early. A null path reaches Path.Combine, which throws
        /// ArgumentNullException, and that is caught and logged. The try wraps the whole loop, so
        /// the first failing file stops preloading of all files after it.
        /// </summary>
        void PreloadBrowserKernel(string path)
        {
            try
            {
                if(path == "")
                {
                    return;
                }
                foreach (var feature in preloadFileList)
                {
                    // Path.Combine joins the folder and the file name. For example, "C:\cef" and
                    // "libcef.dll" give "C:\cef\libcef.dll".
                    var binaryFilePath = System.IO.Path.Combine(path, feature);
                    PreloadFile(binaryFilePath);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError("PreloadBrowserKernel exception=>" + ex.ToString());
            }
        }

        /// <summary>
        /// Runs once through the Lazy singleton. Every OnCefInitializeReady event, whether it
        /// reports success or failure, is forwarded to the parent after the default 250 ms delay.
        /// </summary>
        public AppletClient()
        {
            MiniProgram.CefSharpBrower.CefSharpHelp.Instance.OnCefInitializeReady+= (bool binit)=> {
                NoticeCefInit(binit);
            };
        }

        #region Timer

        /// <summary>
        /// Polls the parent and sends a heartbeat. The interval is 0.8 * 1000 = 800 ms, and
        /// System.Timers.Timer repeats by default, so Elapsed fires on pool threads about every 800
        /// ms.
        /// </summary>
        private void StartTimer()
        {
            if (heartbeatTimer == null)
            {
                //用于fix 终结进程时，applet进程占用文件夹引起的文件删除失败问题
                heartbeatTimer = new System.Timers.Timer(0.8 * 1000);
                heartbeatTimer.Elapsed += (s, e) =>
                {
                    try
                    {
                        // A null handle counts as the parent being gone. That can happen only if
                        // the timer runs without Start having set the handle.
                        if (mainClientProcess == null || mainClientProcess.HasExited)
                        {
                            // The Sleep blocks this pool thread for 500 ms before the exit is
                            // posted to the UI thread. The tick still goes on to send one
                            // heartbeat afterwards, and that send fails quietly if the pipe is
                            // gone.
                            Thread.Sleep(500);

                            //关闭所有进程相关的东西
                            BelvaTra.UI.Helper.InvokeOnUIAsync(() => { System.Environment.Exit(0); });

                        }

                        //send heartbeat msg
                        AppletMsg am = new AppletMsg()
                        {
                            iMsgType = (int)AppletProtocalMsgID.kMsg_AppletHeartbeat,
                        };
                        // The heartbeat is an AppletMsg with only iMsgType set and no vData. Any
                        // send error is swallowed, so a missed beat is not reported here.
                        SendToServer(am, PrimaryPackType.kSecPackTypeApplet);
                    }
                    catch
                    {

                    }
                };
                heartbeatTimer.Start();
            }
        }

        /// <summary>
        /// Stops the timer only if it is running and keeps the instance. An Elapsed callback that
        /// is already running may still finish after Stop returns.
        /// </summary>
        private void StopTimer()
        {
            if (heartbeatTimer != null && heartbeatTimer.Enabled)
            {
                heartbeatTimer.Stop();
            }
        }

        #endregion

        #region private methond

        /// <summary>
        /// 处理客户端发过来的HPrPContext信令线程
        /// </summary>
        private void RunSignalLogic()
        {
            // Single consumer for the packets that OnServerMessage queues with pack type
            // kSecPackTypeNet. It runs with LongRunning, so it gets a dedicated thread instead of
            // holding a pool thread. Because there is exactly one consumer and BlockingCollection
            // defaults to a FIFO queue, the packets reach SignalProxy.DoRsp in the order they
            // arrived.
            Task.Factory.StartNew((o) =>
            {
                try
                {
                    while (true)
                    {
                        PrimaryProtocol signal = null;
                        // A timeout of -1 waits with no limit, so the thread sleeps until a packet
                        // is added. The outer loop never exits on its own.
                        if (m_signalProtocols.TryTake(out signal, -1))
                        {
                            //从BlockingCollection 读出并删除一个对象
                            try
                            {
                                // Exceptions from one packet are swallowed here so the loop keeps
                                // consuming. The ref lets DoRsp replace the local variable, which
                                // is not read again afterwards.
                                Model.SignalProxy.Instance.DoRsp(ref signal);
                            }
                            catch
                            {

                            }
                        }
                    }
                }
                catch
                {

                }
            }, TaskCreationOptions.None, TaskCreationOptions.LongRunning);
        }

        /// <summary>
        /// 将HPrPContext信令对象序列化发送给客户端
        /// </summary>
        /// <param name="jce"></param>
        /// <param name="type">信令类型</param>
        public void SendToServer(Wup.Jce.JceStruct jce, PrimaryPackType type)
        {
            // Any serialisation or pipe error is swallowed, so callers cannot tell whether a
            // message was sent.
            try
            {
                //总的信令协议头。
                PrimaryProtocol pro = new PrimaryProtocol()
                {
                    iUrl = (int)type,
                    vData = WupHelper.RespToBytes(jce).ToList(),
                    sSecPck = (jce as dynamic).GetType().ToString()
                };
                // The envelope carries three fields. iUrl is the pack type, vData is the
                // serialised payload, and sSecPck is the full name of the payload's runtime type,
                // the same string that receivers compare with typeof(X).ToString().
                byte[] byteBuf = WupHelper.RespToBytes(pro);
                // The buffer is passed by ref to PushMessage. If Start has not created the pipe,
                // the null-conditional call sends nothing.
                m_clientPipe?.PushMessage(ref byteBuf);
            }
            catch
            {

            }

        }
        /// <summary>
        /// Sends a NetGroupByPid carrying lPid and bJoin exactly as given, on the Net pack type
        /// rather than the Applet pack type. Errors are swallowed.
        /// </summary>
        public void JoinGroupByPid(long lPid,bool bJoin)
        {
            try
            {
                var group = new NetGroupByPid();
                group.lPid = lPid;
                group.bJoin = bJoin;

                SendToServer(group, PrimaryPackType.kSecPackTypeNet);
            }
            catch
            {

            }
        }

        /// <summary>
        /// The heartbeat is stopped first so that no more ticks try to send on the closed pipe.
        /// After a 500 ms pause, mini programs are cleaned up and the process exits, both on the UI
        /// thread and in that order.
        /// </summary>
        private void ClientPipe_Disconnected(object sender, EventArgs e)
        {
            try
            {
                StopTimer();
                // The Sleep blocks whichever thread raised ClientDisconnected for half a second
                // before shutdown is posted.
                Thread.Sleep(500);
                //关闭所有进程相关的东西
                BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
                {
                    MiniProgram.Util.MiniProgramsManager.TheManager.CleanUp();
                    Environment.Exit(0);
                });
            }
            catch
            {

            }
        }

        /// <summary>
        /// Decodes each raw pipe message into a PrimaryProtocol and routes it by iUrl. Most pack
        /// types are handled directly on the thread that raised ClientMessage. Net packets are
        /// instead queued for the signal thread. Decode errors and handler exceptions that are not
        /// caught lower down end in the empty catch, which drops the message.
        /// </summary>
        private void OnServerMessage(object sender, DataArgs e)
        {
            try
            {
                PrimaryProtocol protcol = WupHelper.ByteToResp<PrimaryProtocol>(e.byteBuf);
                PrimaryPackType pType = (PrimaryPackType)protcol.iUrl;
                switch (pType)
                {
                    case PrimaryPackType.kSecPackTypeApplet:
                        DoAppletMsg(ref protcol);                        
                        break;
                    case PrimaryPackType.kSecPackTypeNet://信令的
                        // Net packets are only enqueued here. RunSignalLogic processes them later
                        // on its own thread, so this handler returns at once and their relative
                        // order is kept.
                        m_signalProtocols.Add(protcol);
                        break;
                    case PrimaryPackType.kSecPackTypeELRILIA:
                        // The packet is handed as a whole to ElriliaProxy, which reads sSecPck and
                        // vData itself. No type check is made here.
                        Model.ElriliaProxy.Instance.DoElriliaRsp(ref protcol);
                        break;
                    case PrimaryPackType.kSecPackTypeNetSignal:
                        // Unlike the kSecPackTypeNet packets, these are decoded and handled inline
                        // by DoNetSignalMsg rather than queued.
                        DoNetSignalMsg(ref protcol);
                        break;
                    case PrimaryPackType.kSecPackTypeAppletRpcCtrlMsg:
                        DoRpcCtrlMsg(ref protcol);
                        break;
                    case PrimaryPackType.kSecPackTypeSyncWindowMsg:
                        DoRpcSyncWinMsg(ref protcol);
                        break;
                    case PrimaryPackType.kSecPackTypeAppletWebViewMsg:
                        DoWebViewRpcMsg(ref protcol);
                        break;
                    // The Mars and Welrito types are accepted and intentionally ignored.
                    case PrimaryPackType.kSecPackTypeMars:
                        break;
                    case PrimaryPackType.kSecPackTypeWelrito:
                        break;
                    // Pack types not listed here are dropped without any log entry.
                    default:
                        break;
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Both the sSecPck name and a non-null decode result are required. A mismatched name or a
        /// null result is dropped silently.
        /// </summary>
        private void DoRpcCtrlMsg(ref PrimaryProtocol primary)
        {
            if (primary.sSecPck == typeof(RpcControlMsg).ToString())
            {
                var appletRpcCtrlMsg = WupHelper.ByteToResp<RpcControlMsg>(primary.vData.ToArray());
                if (appletRpcCtrlMsg is not null)
                {
                    MiniProgram.Util.MiniProgramsManager.TheManager.RouteRpcMsg(appletRpcCtrlMsg);
                }
            }
        }

        /// <summary>
        /// Uses the same RpcControlMsg payload as DoRpcCtrlMsg but sends it to the web sub-window
        /// helper. The outer pack type alone decides which of the two receives the message.
        /// </summary>
        private void DoWebViewRpcMsg(ref PrimaryProtocol primary)
        {
            if (primary.sSecPck == typeof(RpcControlMsg).ToString())
            {
                var appletRpcCtrlMsg = WupHelper.ByteToResp<RpcControlMsg>(primary.vData.ToArray());
                if (appletRpcCtrlMsg is not null)
                {
                    CefWebSubWinHelp.Instance.RouteRpcControlMsg(appletRpcCtrlMsg);
                }
            }
        }


        /// <summary>
        /// Only the type name is checked. The decoded value is passed to RouteSyncWinMsg without a
        /// null check.
        /// </summary>
        private void DoRpcSyncWinMsg(ref PrimaryProtocol primary)
        {
            if (primary.sSecPck == typeof(RpcSyncWindowMsg).ToString())
            {
                RpcSyncWindowMsg appletRpcSyncWinMsg = WupHelper.ByteToResp<RpcSyncWindowMsg>(primary.vData.ToArray());
                MiniProgramsManager.TheManager.RouteSyncWinMsg(appletRpcSyncWinMsg);
            }
        }

        /// <summary>
        /// Second-stage dispatch. The envelope must name AppletMsg, and its vData is then decoded
        /// again into the type that matches iMsgType. Ids not listed fall out of the switch with no
        /// action. Exceptions from cases without their own try go up to OnServerMessage's catch.
        /// </summary>
        private void DoAppletMsg(ref PrimaryProtocol primary)
        {
            if (primary.sSecPck == typeof(AppletMsg).ToString())
            {
                var appletMsg = WupHelper.ByteToResp<AppletMsg>(primary.vData.ToArray());

                // iMsgType is cast to the enum without validation. An unknown value simply matches
                // no case.
                AppletProtocalMsgID msgID = (AppletProtocalMsgID)appletMsg.iMsgType;
                switch (msgID)
                {
                    case AppletProtocalMsgID.kMsg_OnInitializedWindow:
                        {
                            InitializedWindow initializedWindow = WupHelper.ByteToResp<InitializedWindow>(appletMsg.vData.ToArray());
                            CenterInfo.Instance.OnInitializedWindow(initializedWindow);
                        }
                        break;
                    case AppletProtocalMsgID.kMsg_OnInitializeVideoWindow:
                        {
                            InitializedWindow initializedWindow = WupHelper.ByteToResp<InitializedWindow>(appletMsg.vData.ToArray());
                            CenterInfo.Instance.InitializedVideoWindow(initializedWindow);
                        }
                        break;
                    // The same BeginLiving value goes first to CenterInfo and then to the VAP gift
                    // manager, which receives only its bEnter flag.
                    case AppletProtocalMsgID.kMsg_OnBeginLiving:
                        {
                            var begingLiving = WupHelper.ByteToResp<BeginLiving>(appletMsg.vData.ToArray());
                            CenterInfo.Instance.OnBeginLiving(begingLiving);

                            VapGiftManager.Instance.OnBeginLiving(begingLiving.bEnter);
                        }
                        break;
                    // CenterInfo stores the new profile before the web sub-windows are notified.
                    // Anything they read from CenterInfo during the notice therefore already
                    // reflects the change.
                    case AppletProtocalMsgID.kMsg_OnLoginStateChangeNotcie:
                        {
                            var loginProfile = WupHelper.ByteToResp<VelreNex.Applet.LoginUserProfile>(appletMsg.vData.ToArray());
                            CenterInfo.Instance.OnLoginStateChangeNotcie(loginProfile);
                            CefWebSubWinHelp.Instance.OnLoginStateChangeNotcie();
                        }
                        break;
                    case AppletProtocalMsgID.kMsg_OnUserLevelInfoNotcie:
                        {
                            var userLevelInfo = WupHelper.ByteToResp<UserLevelInfo>(appletMsg.vData.ToArray());
                            CenterInfo.Instance.OnUserLevelInfoNotcie(userLevelInfo);
                        }
                        break;
                    case AppletProtocalMsgID.kMsg_OnUserIdPropNotice:
                        {
                            // The decoded value replaces UserIdProp completely, and it is assigned
                            // even if it is null.
                            ZENTERIX.UserId value = WupHelper.ByteToResp<ZENTERIX.UserId>(appletMsg.vData.ToArray());
                            CenterInfo.Instance.UserIdProp = value;
                        }
                        break;
                    case AppletProtocalMsgID.kMsg_OnUserNobleInfoNotcie:
                        {
                            var userNobleInfo = WupHelper.ByteToResp<UserNobleInfo>(appletMsg.vData.ToArray());
                            CenterInfo.Instance.OnUserNobleInfoNotcie(userNobleInfo);
                        }
                        break;
                    case AppletProtocalMsgID.kMsg_OnBeginPropListNotcie:
                        {

                            var beginPropList = WupHelper.ByteToResp<BeginPropList>(appletMsg.vData.ToArray());
                            CenterInfo.Instance.OnBeginPropListNotcie(beginPropList);
                        }
                        break;
                    case AppletProtocalMsgID.kMsg_OnUpdateSubscribeCount:
                        {
                            var subscribeCount = WupHelper.ByteToResp<UpdateSubscribeCount>(appletMsg.vData.ToArray());
                            CenterInfo.Instance.OnUpdateSubscribeCountNotcie(subscribeCount);
                        }
                        break;
                    case AppletProtocalMsgID.kMsg_OnUpdateSubscribeState:
                        {
                            var subscribeState = WupHelper.ByteToResp<UpdateSubscribeState>(appletMsg.vData.ToArray());
                            CenterInfo.Instance.OnUpdateSubscribeStateNotcie(subscribeState);
                        }
                        break;
                    // OnOpenApplet is called before the null check, so a null decode still reaches
                    // the manager and is only afterwards logged as an error. Exceptions are logged
                    // with their message and do not reach OnServerMessage.
                    case AppletProtocalMsgID.kMsg_OnOpenApplet:
                        {
                            try
                            {
                                var toShowApplet = WupHelper.ByteToResp<OpenApplet>(appletMsg.vData.ToArray());
                               
                                MiniProgramsManager.TheManager.OnOpenApplet(toShowApplet);
                                
                                if (toShowApplet is not null)
                                {
                                    LogHelper.LogInfo($"show applet, uuid:{toShowApplet.extUuid}");
                                }
                                else
                                {
                                    LogHelper.LogError($"OnShowApplet error! jce is null");
                                }
                            }
                            catch (Exception ex)
                            {
                                LogHelper.LogError($"ShowApplet error! msg:" + ex.Message.ToString());
                            }
                        }
                        break;
                    // Same pattern as the applet-open case. The manager is called first, then the
                    // URL or a null error is logged, and exceptions are caught locally.
                    case AppletProtocalMsgID.kMsg_OnOpenRenraVelWeb:
                        {
                            try
                            {
                                var toShow = WupHelper.ByteToResp<OpenRenraVelWeb>(appletMsg.vData.ToArray());
                               
                                MiniProgramsManager.TheManager.OnOpenRenraVelWeb(toShow);
                                
                                if (toShow is not null)
                                {
                                    LogHelper.LogInfo($"show renravel, urls:{toShow.sUrl}");
                                }
                                else
                                {
                                    LogHelper.LogError($"OnShowApplet error! jce is null");
                                }
                            }
                            catch (Exception ex)
                            {
                                LogHelper.LogError($"ShowApplet error! msg:" + ex.Message.ToString());
                            }
                        }
                        break;
                    // Same structure as the open case, except that the decoded value goes to
                    // CloseRenraVelWeb.
                    case AppletProtocalMsgID.kMsg_OnCloseRenraVelWeb:
                        {
                            try
                            {
                                var toShow = WupHelper.ByteToResp<CloseRenraVelWeb>(appletMsg.vData.ToArray());
                               
                                MiniProgramsManager.TheManager.CloseRenraVelWeb(toShow);
                                
                                if (toShow is not null)
                                {
                                    LogHelper.LogInfo($"show renravel, urls:{toShow.sUrl}");
                                }
                                else
                                {
                                    LogHelper.LogError($"OnShowApplet error! jce is null");
                                }
                            }
                            catch (Exception ex)
                            {
                                LogHelper.LogError($"ShowApplet error! msg:" + ex.Message.ToString());
                            }
                        }
                        break;
                    // Same pattern again. The success log includes both extUuid and innerGuid.
                    case AppletProtocalMsgID.kMsg_OnOpenInnerApplet:
                        {
                            try
                            {
                                var toShowApplet = WupHelper.ByteToResp<OpenInnerApplet>(appletMsg.vData.ToArray());

                                MiniProgramsManager.TheManager.OnOpenInnerApplet(toShowApplet);

                                if (toShowApplet is not null)
                                {
                                    LogHelper.LogInfo($"show inner applet, uuid:{toShowApplet.extUuid}, guid:{toShowApplet.innerGuid}");
                                }
                                else
                                {
                                    LogHelper.LogError($"ShowInnerApplet error! jce is null");
                                }                             
                            }
                            catch (Exception ex)
                            {
                                LogHelper.LogError($"ShowInnerApplet error! msg:" + ex.Message.ToString());
                            }
                        }
                        break;
                    // There is no local try here, so a failure goes up to OnServerMessage and is
                    // dropped there.
                    case AppletProtocalMsgID.kMsg_OnCloseInnerApplet:
                        {
                            var toCloseApplet = WupHelper.ByteToResp<CloseInnerApplet>(appletMsg.vData.ToArray());

                            MiniProgramsManager.TheManager.OnCloseInnerApplet(toCloseApplet);
                        }
                        break;
                    case AppletProtocalMsgID.kMsg_OnSendGiftRsp:
                        {
                            var sendGiftRsp = WupHelper.ByteToResp<SendGiftRsp>(appletMsg.vData.ToArray());
                            SendGiftManager.Instance.OnSendGiftRsp(sendGiftRsp);
                        }
                        break;
                    case AppletProtocalMsgID.kMsg_OnUpdateStreamLine:
                        {
                            var streamLineInfo = WupHelper.ByteToResp<StreamLineInfo>(appletMsg.vData.ToArray());
                            CenterInfo.Instance.OnUpdateStreamLine(streamLineInfo);
                        }
                        break;
                    case AppletProtocalMsgID.kMsg_OnGetGuardUnionIdRsp:
                        {
                            var unionInfo = WupHelper.ByteToResp<UnionIdInfoRsp>(appletMsg.vData.ToArray());
                            UnionIdUtil.Instance.OnGetGuardUnionId(unionInfo);
                        }
                        break;
                    case AppletProtocalMsgID.KMsg_OnUpdateToolWindow:
                        {
                            var msg = WupHelper.ByteToResp<UpdateToolWindow>(appletMsg.vData.ToArray());
                            CenterInfo.Instance.OnUpdateToolWindow(msg);
                        }
                        break;
                    // bLive drives the VAP gift manager in the same way that bEnter does for
                    // kMsg_OnBeginLiving.
                    case AppletProtocalMsgID.KMsg_OnAnchorBeginLive:
                        {
                            var msg = WupHelper.ByteToResp<AnchorBeginLive>(appletMsg.vData.ToArray());
                            CenterInfo.Instance.OnAnchorBeginLive(msg);

                            //Anchor开播
                            VapGiftManager.Instance.OnBeginLiving(msg.bLive);
                        }
                        break;
                    case AppletProtocalMsgID.kMsg_OnSendLocalMessage:
                        {
                            var msg = WupHelper.ByteToResp<AppletSendLocalMessage>(appletMsg.vData.ToArray());
                            MiniProgramsManager.TheManager.SendLocalMessage(msg);
                            break;
                        }
                    // SetCefSharpOption receives eight fields by position. Their order here must
                    // match the order of the method's parameters, because the bool and long
                    // arguments would still compile if they were swapped.
                    case AppletProtocalMsgID.kMsg_UpdateCefSwitch:
                        {
                            var msg = WupHelper.ByteToResp<CefSharpComponentInfo>(appletMsg.vData.ToArray());
                            CenterInfo.Instance.SetCefSharpOption(
                                msg.sComponentPath,
                                msg.bEnable,
                                msg.bOffScreenSupport,
                                msg.bRechargeSupport,
                                msg.bExtraBoxDiySupport,
                                msg.lDiskCacheSize,
                                msg.bUseIndependentPath,
                                msg.bUseNewMmfMode
                                );
                            // The ad-blocking flag is stored separately from the CefSharp options,
                            // after them, from the same message.
                            CenterInfo.Instance.bBlockAppletAd = msg.bBlockAd;
                            break;
                        }                    
                    // This case and the four after it are decoded and handed to static
                    // BussinessProxy handlers without a null check here.
                    case AppletProtocalMsgID.kMsg_GetRechargeWebToeknRsp:
                        {
                            var msg = WupHelper.ByteToResp<AppletWebTokenUrlRsp>(appletMsg.vData.ToArray());
                            BussinessProxy.DoOnRecvWebToeknUrlRsp(msg);
                            
                            break;
                        }
                    case AppletProtocalMsgID.kMsg_ShowReChargeRsp:
                        {
                            var msg = WupHelper.ByteToResp<ShowRecharge>(appletMsg.vData.ToArray());
                            BussinessProxy.DoOnRecvReChargeRsp(msg);
                            break;
                        }
                    case AppletProtocalMsgID.kMsg_ShowPayVideoWnd:
                        {
                            var msg = WupHelper.ByteToResp<ShowPayVideoWnd>(appletMsg.vData.ToArray());
                            BussinessProxy.DoOnRecvPayVideoWndRsp(msg);
                            break;
                        }
                    case AppletProtocalMsgID.kMsg_CloseReChargeRsp:
                        {
                            var msg = WupHelper.ByteToResp<CloseRecharge>(appletMsg.vData.ToArray());
                            BussinessProxy.DoCloseReCharge(msg);
                            break;
                        }
                    case AppletProtocalMsgID.kMsg_ShowBuyEmoticon:
                        {
                            var msg = WupHelper.ByteToResp<ShowBuyEmoticon>(appletMsg.vData.ToArray());
                            BussinessProxy.DoOnRecvBuyEmoticonRsp(msg);
                            break;
                        }
                    // The mic-seat change notice is decoded and handed to CenterInfo without a
                    // null check.
                    case AppletProtocalMsgID.KMsg_OnJoinMicUserListRsp:
                        {
                            var msg = WupHelper.ByteToResp<MicSeatUserChangeNotice>(appletMsg.vData.ToArray());
                            CenterInfo.Instance.OnHandleJoinMicUserRsp(msg);
                            break;
                        }
                    // Same shutdown steps as ClientPipe_Disconnected, except that the heartbeat is
                    // not stopped. The Sleep also blocks the thread handling pipe messages for 500
                    // ms before the exit is posted.
                    case AppletProtocalMsgID.kMsg_OnExceptionQuitSignal:
                        {
                            Thread.Sleep(500);
                            //关闭所有进程相关的东西
                            BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
                            {
                                MiniProgram.Util.MiniProgramsManager.TheManager.CleanUp();
                                Environment.Exit(0);
                            });
                        }
                        break;
                    // iVideoFilterMode and bUseBlackList are copied across, and the list kept
                    // depends on the flag. With bUseBlackList true the black list is stored, and
                    // with false the white list is stored. Only one of the two lists is kept.
                    case AppletProtocalMsgID.kMsg_ASFilterModeNotice:
                        {
                            var msg = WupHelper.ByteToResp<AppletFilterModeNotice>(appletMsg.vData.ToArray());

                            CenterInfo centerInfo=CenterInfo.Instance; 
                            centerInfo.iFiflterType = msg.iVideoFilterMode;

                            centerInfo.bBlackList = msg.bUseBlackList;
                            if (msg.bUseBlackList)
                                centerInfo._uuidFiflterList = msg.dictVideoExtIdBlackList;
                            else
                                centerInfo._uuidFiflterList = msg.dictVideoExtIdWhiteList;

                            break;
                        }
                    // A null decode leaves the current settings unchanged. Otherwise the minimum
                    // popup level and the popup configuration are both replaced.
                    case AppletProtocalMsgID.kMsg_ServerCitInfoNotice:
                        {
                            var msg = WupHelper.ByteToResp<AppletServerConfig>(appletMsg.vData.ToArray());
                            if (msg is null)
                                break;

                            CenterInfo centerInfo = CenterInfo.Instance;
                            // 十级及以下用户视频消息不弹窗
                            centerInfo.SetUseSyncPopupWindowMinLeavel(msg.iSyncWindowMinLevel);
                            centerInfo.vPopupCfg = msg.vPopupConfig;

                            break;
                        }
                    case AppletProtocalMsgID.kMsg_GetSendGiftUserRsp:
                        {
                            var msg = WupHelper.ByteToResp<GetSendGiftUserRsp>(appletMsg.vData.ToArray());
                            CenterInfo.Instance.HandleGetSendGiftUserRsp(msg);
                        }
                        break;
                    case AppletProtocalMsgID.kMsg_SetSendGiftUserRsp:
                        {
                            var msg = WupHelper.ByteToResp<SetSendGiftUserRsp>(appletMsg.vData.ToArray());
                            CenterInfo.Instance.HandleSetSendGiftUserRsp(msg);
                        }
                        break;
                    // A null decode is ignored. Otherwise the layout notice is forwarded as it is.
                    case AppletProtocalMsgID.kMsg_NativeLayoutNoticeReq:
                        {
                            var msg = WupHelper.ByteToResp<NativeLayoutNotice>(appletMsg.vData.ToArray());
                            if (msg is null) 
                                break;
                            NativePostionManager.Instance.OnHandleNativePostion(msg);
                        }
                        break;
                    case AppletProtocalMsgID.kMsg_OnIsCompanyNoticeReq:
                        {
                            var msg = WupHelper.ByteToResp<IsCompanyNotice>(appletMsg.vData.ToArray());
                            if (msg is null)
                                break;
                            // The bool is mapped to the int field. True stores
                            // MLIVE_COMPANY_POLITE and false stores MLIVE_COMPANY_NONE.
                            CenterInfo.Instance.iLiveCompany = msg.bIsCompany ? (int)EMLIVECOMPANY.MLIVE_COMPANY_POLITE : (int)EMLIVECOMPANY.MLIVE_COMPANY_NONE;
                        }
                        break;
                    case AppletProtocalMsgID.kMsg_OnHasVideoNoticeReq:
                        {
                            var msg = WupHelper.ByteToResp<IsHasVideoNotice>(appletMsg.vData.ToArray());
                            if (msg is null)
                                break;
                            // The video flag overwrites the earlier value on every notice.
                            CenterInfo.Instance.bLiveHaveVideo=msg.bIsHasVideo;
                        }
                        break;

                    case AppletProtocalMsgID.kMsg_OnSendGiftUserChange:
                        {

                            var msg = WupHelper.ByteToResp<SendGiftUserChangeNotice>(appletMsg.vData.ToArray());
                            if (msg is null)
                                break;
                            // Notices that decode to null are dropped. Others go to the gift panel
                            // selection manager.
                            GiftPanelSelectionChangeManager.Instance.OnRecvSendGiftUserChangeNotice(msg);
                            break;
                        }

                    case AppletProtocalMsgID.kMsg_OnCurLineRsp:
                        {
                            var msg = WupHelper.ByteToResp<GetCurLineInfoRsp>(appletMsg.vData.ToArray());
                            if (msg is null)
                                break;
                            // The current line response reaches CenterInfo only when it decodes to
                            // a non-null value.
                            CenterInfo.Instance.OnGetCurLineRsp(msg);
                            break;
                        }

                    case AppletProtocalMsgID.kMsg_OpenTelmeTo:
                        {
                            var msg = WupHelper.ByteToResp<ZalneLin>(appletMsg.vData.ToArray());

                            // Only a non-null message with a non-empty LinkUrl is acted on.
                            // OpenTelmeTo reports success or failure, and on failure its failInfo
                            // is written to the error log next to the URL.
                            if (msg is not null && !string.IsNullOrEmpty(msg.LinkUrl))
                            {
                                if (CenterInfo.Instance.OpenTelmeTo(msg.LinkUrl, out var failInfo))
                                {
                                    LogHelper.LogInfo($"MB H5SDKAPIFuction: openUrl url:{msg.LinkUrl}");

                                }
                                else
                                {
                                    LogHelper.LogError($"MB H5SDKAPIFuction: openUrl Fail url:{msg.LinkUrl}, failInfo{failInfo}");
                                }
                            }
                            break;
                        }

                    case AppletProtocalMsgID.kMsg_NotifyPlayVap:
                        {
                            var msg = WupHelper.ByteToResp<VapGiftInfo>(appletMsg.vData.ToArray());
                            if (msg is null)
                                break;

                            // There are three outcomes. A non-empty sUrl that has not failed first
                            // records the info and then plays it. A non-empty sUrl marked as
                            // failed is reported as a media failure. An empty sUrl does nothing.
                            if (!string.IsNullOrEmpty(msg.sUrl) && !msg.bReturnFailed)
                            {
                                VapGiftManager.Instance.SetInfo(msg);
                                VapGiftManager.Instance.PlayVapGift(msg.sUrl, msg.sJsonContents, msg.sLocalPath, msg.bNeedReplay);
                            }
                            else if (!string.IsNullOrEmpty(msg.sUrl) && msg.bReturnFailed)
                                VapGiftManager.Instance.OnClientMediaFailed(msg.sUrl);
                            break;
                        }

                    case AppletProtocalMsgID.kMsg_OpenCommonH5UrlRsp:
                        {
                            var msg = WupHelper.ByteToResp<CommonOpenH5Url>(appletMsg.vData.ToArray());
                            // The common H5 URL response is forwarded to BussinessProxy without
                            // checking for null.
                            BussinessProxy.DoOnRecvCommonH5UrlRsp(msg);
                            break;
                        }
                    case AppletProtocalMsgID.kMsg_FacePerceptionNotice:
                        {
                            var msg = WupHelper.ByteToResp<FacePerceptionComponentInfo>(appletMsg.vData.ToArray());
                            // A notice with an empty component path is ignored. Only the first
                            // non-empty path is stored, and later notices never overwrite a path
                            // that is already set.
                            if (string.IsNullOrEmpty(msg.sComponentPath))
                            {
                                break;
                            }
                            if (string.IsNullOrEmpty( CenterInfo.Instance.sFaceMarkPath))
                            {
                                CenterInfo.Instance.sFaceMarkPath = msg.sComponentPath;
                            }
                            break;
                        }
                    case AppletProtocalMsgID.kMsg_OpenWXAppletGame:
                        {
                            var msg = WupHelper.ByteToResp<VelreNex.WeChatGame.OpenWXAppletGame>(appletMsg.vData.ToArray());
                            BussinessProxy.DoOnRecvOpenWXAppletGameMsg(msg);
                            break;
                        }
                    case AppletProtocalMsgID.kMsg_GSStateRsp:
                        {
                            var msg = WupHelper.ByteToResp<ShareGameCenterMsg.H5Msg.GSStateRsp>(appletMsg.vData.ToArray());
                            // Answers a GSStateReq previously sent by SendEmuApp. The response is
                            // passed on to EmuAppViewModel.
                            EmuAppViewModel.Instance.OnGSStateRsp(msg);
                            break;
                        }
                    case AppletProtocalMsgID.kMsg_ShowAdReq:
                        {
                            var msg = WupHelper.ByteToResp<GsAdShow>(appletMsg.vData.ToArray());
                            // The ad URLs, size and show type are passed straight to ShowAdWnd.
                            // The message is not checked for null before its fields are read.
                            EmuAppViewModel.Instance.ShowAdWnd(msg.sUrls, msg.iWidth, msg.iHeight, msg.iShowType);
                            break;
                        }
                    case AppletProtocalMsgID.KMsg_OpenUserLevelWnd:
                        {
                            var msg = WupHelper.ByteToResp<OpenUserLevelWnd>(appletMsg.vData.ToArray());
                            // The click source is forwarded so that the user-level window opens
                            // with it.
                            UserLevelVM.Instance.ShowUserLevelWnd(msg.clicksource);
                            break;
                        }
                    case AppletProtocalMsgID.KMsg_PopupNoticeRsp:
                        {
                            var msg = WupHelper.ByteToResp<PopupRsp>(appletMsg.vData.ToArray());
                            // This case and the next two drive NoticeManager. One handles a queue
                            // response, one shows a popup and one hides a popup.
                            NoticeManager.Instance.OnQueueRsp(msg);
                            break;
                        }
                    case AppletProtocalMsgID.KMsg_PopupShowReq:
                        {
                            var msg = WupHelper.ByteToResp<PopupShow>(appletMsg.vData.ToArray());
                            NoticeManager.Instance.DoShow(msg);
                            break;
                        }
                    case AppletProtocalMsgID.KMsg_PopupHideReq:
                        {
                            var msg = WupHelper.ByteToResp<PopupHide>(appletMsg.vData.ToArray());
                            NoticeManager.Instance.DoHide(msg);
                            break;
                        }
                    case AppletProtocalMsgID.KMsg_OnRefreshVolumeRsp:
                        {
                            var msg = WupHelper.ByteToResp<RefreshVolumeRsp>(appletMsg.vData.ToArray());
                            // The volume from the response overwrites CenterInfo.iVolume.
                            CenterInfo.Instance.iVolume = msg.iVolume;
                            break;
                        }

                    case AppletProtocalMsgID.kMsg_AdvEnvInfoRsp:
                        {
                            var msg = WupHelper.ByteToResp<PriviZa.WXGame.AdvEnvInfoRsp>(appletMsg.vData.ToArray());
                            BussinessProxy.DoOnRecvAdvEnvInfoRsp(msg);
                            break;
                        }
                    // A null decode is skipped. Otherwise the request goes to CefWebSubWinHelp to
                    // open a web view.
                    case AppletProtocalMsgID.kMsg_OpenWebViewReq:
                        {
                            var msg = WupHelper.ByteToResp<OpenWebViewReq>(appletMsg.vData.ToArray());
                            if (msg is null)
                                break;
                            CefWebSubWinHelp.Instance.ShowWebView(msg);
                            break;
                        }
                    case AppletProtocalMsgID.kMsg_CloseWebViewReq:
                        {
                            var msg = WupHelper.ByteToResp<CloseWebViewReq>(appletMsg.vData.ToArray());
                            CefWebSubWinHelp.Instance.CloseWebView(msg);
                            break;
                        }
                    case AppletProtocalMsgID.kMsg_SkinChange:
                        {
                            var msg = WupHelper.ByteToResp<SkinInfo>(appletMsg.vData.ToArray());
                            var centerInfo = CenterInfo.Instance;
                            // The skin value is stored before the callback runs, so a handler that
                            // reads iDarkModel sees the new value. No callback runs if none is
                            // attached.
                            centerInfo.iDarkModel = msg.iDarkSkin;
                            centerInfo.actOnSkinChange?.Invoke(msg.iDarkSkin);
                            break;
                        }
                    case AppletProtocalMsgID.KMsg_GetAllSubscribeListRsp:
                        {
                            var msg = WupHelper.ByteToResp<SubscribeUserList>(appletMsg.vData.ToArray());
                            // The full subscribe list is passed to CenterInfo.
                            CenterInfo.Instance.HandleGetAllSubscribeList(msg);
                        }
                        break;
                    case AppletProtocalMsgID.kMsg_SeiChange:
                        {
                            var msg = WupHelper.ByteToResp<SeiChangeContent>(appletMsg.vData.ToArray());
                            SeiContentManager.Instance.OnHandleSeiChange(msg);
                        }
                        break;
                    // The state is stored before ActVideoStateChange is raised, which passes the
                    // same state together with extMediaStateInfo.
                    case AppletProtocalMsgID.kMsg_OnMediaStateChangeNotice:
                        {
                            var msg=WupHelper.ByteToResp<MediaStateChangeNotice>(appletMsg.vData.ToArray());
                            CenterInfo.Instance.iMediaState=msg.mediaState;
                            CenterInfo.Instance.ActVideoStateChange?.Invoke(msg.mediaState,msg.extMediaStateInfo);
                        }
                        break;
                    case AppletProtocalMsgID.kMsg_UpdateUserCardPackage:
                        {
                            var msg = WupHelper.ByteToResp<UserCardPackageNotice>(appletMsg.vData.ToArray());
                            // A null decode is skipped. Otherwise the card package update is
                            // forwarded.
                            if (msg is null)
                                break;
                            UserCardPackageManager.Instance.OnHandleUserCardPackageUpdate(msg);
                            break;
                        }

                    case AppletProtocalMsgID.kMsg_AppletCloseRankResourceNotice:
                        {
                            // The close-rank notice is answered by requesting the rank white list,
                            // sent as an AppletMsg with an empty vData.
                            AppletMsg resp = new AppletMsg()
                            {
                                // get the rank board entrance white list from LiveRoom
                                iMsgType = (int)AppletProtocalMsgID.kMsg_GetRankWhiteListReq,
                                vData = new List<byte>()
                            };
                            SendToServer(resp, PrimaryPackType.kSecPackTypeApplet);

                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Handles only the OnSignalled subtype of NetSignalMsg, and handles it inline on the pipe
        /// thread. Other subtypes and other sSecPck names are ignored, and any exception is
        /// swallowed.
        /// </summary>
        private void DoNetSignalMsg(ref PrimaryProtocol primary)
        {
            try
            {
                if (primary.sSecPck != typeof(NetSignalMsg).ToString())
                {
                    return;
                }

                var signalMsg = WupHelper.ByteToResp<NetSignalMsg>(primary.vData.ToArray());
                // The inner vData is decoded a third time, after the envelope and the
                // NetSignalMsg, before it reaches SignalProxy.OnSignalled.
                if (signalMsg.iMsgType == (int)VelreNex.Applet.NetSignalMsgType.OnSignalled)
                {
                    var netSignal = WupHelper.ByteToResp<OnSignalled>(signalMsg.vData.ToArray());
                    Model.SignalProxy.Instance.OnSignalled(netSignal);
                }
            } catch 
            {
            }
        }

        /// <summary>
        /// Wraps a game state request in an AppletMsg and sends it. Its answer comes back as
        /// kMsg_GSStateRsp, which DoAppletMsg passes to EmuAppViewModel. Send errors are swallowed.
        /// </summary>
        public void SendEmuApp(ShareGameCenterMsg.H5Msg.GSStateReq req)
        {
            try
            {
                AppletMsg am = new AppletMsg()
                {
                    iMsgType = (int)AppletProtocalMsgID.kMsg_GSStateReq,
                    vData = WupHelper.RespToBytes(req).ToList()
                };
                SendToServer(am, PrimaryPackType.kSecPackTypeApplet);
            }
            catch
            {
            }
        }

        #endregion
    }
}
