/*
 * Starts an external presenter process and exchanges serialized messages with it over two named
 * pipes created here, one for reading and one for writing. Start builds the pipes, passes their
 * base name and session data to the process on its command line, arms a six-second startup timer
 * and, the first time it runs, starts one background consumer thread. Outgoing objects go through
 * InsertPipePackage into a blocking queue tagged with a generation counter. The consumer writes
 * only packages whose generation matches the current one, so output left over from an earlier
 * Start is dropped. Incoming pipe data is decoded and either forwarded to the network layer as a
 * request, with its reply sent back through the queue, or dispatched to one of the ProessToCSharp
 * handlers, which update CenterInfo, raise events or reply.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Timers;
using Zenterix.AnchorModel.Pipe;
using Zenterix.AnchorModel.TafLocal;
using Zenterix.AnchorModel.TafLocal.Func;
using Zenterix.AnchorModel.ViewModel;
using Zenterix.JiaoYou;
using Zenterix.MsgBus;
using Zenterix.MsgBus.Model;
using Zenterix.MsgBus.UPWork;
using BelvaTra;
using BelvaTra.Dispatcher;
using BelvaTra.Log;
using BelvaTra.Login;
using BelvaTra.Net;
using BelvaTra.Report;
using ModuleInterface;
using Wup;
using ZENTERIX;

namespace Zenterix.AnchorModel.Func
{
    /// <summary>
    /// Owns one presenter process at a time; Start may be called again, which replaces the pipes
    /// and moves to a new queue generation while the consumer thread and timer are reused.
    /// </summary>
    public class ProcessManager : IDisposable
    {
        /// <summary>
        /// Set by Start; a null or exited process makes bPipeConnected read false even after a
        /// connect event.
        /// </summary>
        private Process _process;
        /// <summary>
        /// Base pipe name shared with the child; the actual pipes append "1" for the read pipe and
        /// "2" for the write pipe.
        /// </summary>
        private string sPipeName;
        /// <summary>
        /// Pipe this side reads from; its events are the only ones handled, and each handler
        /// ignores events whose sender is not the current instance.
        /// </summary>
        private ServerPipe _readPipe;
        /// <summary>
        /// Pipe HandlePipePackage writes to; it may be null after Dispose, which the
        /// null-conditional write tolerates.
        /// </summary>
        private ServerPipe _writePipe;
        /// <summary>
        /// Created on the first Start and reused; it reports a failed startup when no connect
        /// arrives in time.
        /// </summary>
        private System.Timers.Timer waitTimer;
        /// <summary>
        /// Raw connect flag; callers should read bPipeConnected, which also checks that the process
        /// is still alive.
        /// </summary>
        public bool _bPipeConnected = false;
        /// <summary>
        /// Queue generation; InsertPipePackage stamps it on every package and the consumer thread
        /// discards packages with any other value.
        /// </summary>
        private int iCurIndex = 0;
        /// <summary>
        /// Single consumer of m_queueDatas, created on the first Start and never stopped.
        /// </summary>
        private Thread _pipethread;
        /// <summary>
        /// Its numeric value is sent in StartArgs.lSupportFunctionVersion.
        /// </summary>
        private enum SUPPORTFUNCTION_VERSION : int
        {
            ENABLE_JIAOYOU_VIDEO = 1000,
            ENABLE_REG_GLOBAL_GROUP = 1001,
        }

        /// <summary>
        /// Window handle passed to the child as StartArgs.hWnd via ToInt64.
        /// </summary>
        public nint hClientWnd
        {
            get;
            set;
        }

        /// <summary>
        /// True only while the connect flag is set and the process object exists and has not
        /// exited. Any assignment, true or false, also resets iPresenterInitState to -1, so a
        /// reconnect or disconnect discards the last reported init state.
        /// </summary>
        public bool bPipeConnected
        {
            get { return _bPipeConnected && (_process != null && !_process.HasExited); }
            set { _bPipeConnected = value; iPresenterInitState = -1; }
        }

        /// <summary>
        /// Set by ResetLivingState; StopLiveWhenAppExit does nothing while it is false.
        /// </summary>
        public bool bLivingState
        {
            get;
            set;
        }

        /// <summary>
        /// Room ids sent to the child in StartArgs and reused by _doLiveState; _doRegChannel
        /// overwrites them with the values the child registers.
        /// </summary>
        public long lTid
        {
            get;
            set;
        }

        public long lSid
        {
            get;
            set;
        }

        /// <summary>
        /// Raised with bStartup true from the read pipe's connect handler, or with false from the
        /// timer when no connect came within six seconds.
        /// </summary>
        internal event EventHandler<StartupEventArgs> EventProcessStartup;
        /// <summary>
        /// Raised with null EventArgs on a read error, only while the user is logged in.
        /// </summary>
        internal event EventHandler EventError;
        /// <summary>
        /// Raised by ResetLivingState on whatever thread called it.
        /// </summary>
        internal event EventHandler<LivingStateEventArgs> EventLivingState;

        /// <summary>
        /// -1 until a report; reset by every bPipeConnected assignment.
        /// </summary>
        public int iPresenterInitState { get; set; } = -1;

        /// <summary>
        /// Default-constructed BlockingCollection, so Add never blocks on capacity; the consumer
        /// thread takes from it with an infinite wait.
        /// </summary>
        private readonly BlockingCollection<PipePacage> m_queueDatas = new BlockingCollection<PipePacage>();

        /// <summary>
        /// Registers two CenterInfo callbacks that route back into this instance; any exception
        /// during registration is swallowed.
        /// </summary>
        public ProcessManager()
        {
            try
            {
                // The DIY rank result requested by _doGetActivityDIYRank arrives through this
                // callback and is forwarded to the child.
                CenterInfo.Instance.AnchorState.ActDIYActivityRankIdInfoRsp = OnDIYActivityRankIdInfoRsp;
                CenterInfo.Instance.AnchorState.ActExitAppOnLiving = StopLiveWhenAppExit;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Unhooks the read pipe events, closes both pipes and drops the process reference; the
        /// process is not terminated here and the timer and consumer thread keep running.
        /// </summary>
        public void Dispose()
        {
            try
            {
                this._unInitPipeEvent();
                if (_readPipe != null)
                {
                    _readPipe.Close();
                    _readPipe = null;
                }

                if (_writePipe != null)
                {
                    _writePipe.Close();
                    _writePipe = null;
                }

                if (_process != null)
                {
                    _process = null;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 开启主播进程
        /// </summary>
        public void Start(string sExePath)
        {
            // Order matters: pipes and sPipeName must exist before StartArgs is built, and the
            // connected flag is cleared before the process starts so no message is queued for the
            // new child before its connect event.
            try
            {
                // Creates fresh pipes with a new name; the old pipes lose their event handlers, so
                // only the new read pipe can drive the connect, error and data handlers.
                _initPipe();
                // StartArgs is serialized and base64 encoded into one command-line argument. Both
                // pipe-name fields carry the same base name, because the "1" and "2" suffixes are
                // applied in _initPipe. vExpInfo is sent empty and the support version sent is
                // 1001, the larger enum value.
                var sPara = ProtocalConverter.ConvertToBase64<StartArgs>(new StartArgs()
                {
                    lUid = CenterInfo.Instance.UserId(false).lUid,
                    lTid = lTid,
                    lSid = lSid,
                    sNick = CenterInfo.Instance.UserInfo.sNick,
                    hWnd = hClientWnd.ToInt64(),
                    sReadPipeName = sPipeName,
                    sWritePipeName = sPipeName,
                    sAudVersion = CenterInfo.Instance.sAppVersion,
                    sPCType = "pc_exe",
                    sYYVersion = "YY:" + AnchorViewModel.sYYVersion + "; YYSDK:" + AnchorViewModel.sYYSDKVersion,
                    sTamplateVersion = AnchorViewModel.sTamplateVersion,
                    vExpInfo = new Dictionary<string, string>(),
                    lSupportFunctionVersion = (long)SUPPORTFUNCTION_VERSION.ENABLE_REG_GLOBAL_GROUP,
                });
                // Also resets iPresenterInitState to -1; until _readPipe_PipeConnectEvent sets the
                // flag, SendToCPlusProtocal, InsertPipePackage and OnAnchorArgsPush drop
                // everything.
                bPipeConnected = false;
                // UseShellExecute true starts the executable through the shell with the base64
                // string as its arguments.
                ProcessStartInfo para = new ProcessStartInfo()
                {
                    FileName = sExePath,
                    UseShellExecute = true,
                    Arguments = sPara
                };
                // If no process object is returned, _process stays null and bPipeConnected can
                // never read true for this start.
                this._process = Process.Start(para);

                // The timer and its handler are created once, so the handler is not attached twice
                // by repeated Starts.
                if (waitTimer == null)
                {
                    waitTimer = new System.Timers.Timer();

                    //6秒管道一都没连上，代表启动不了
                    waitTimer.Interval = 6 * 1000;
                    // Fires once per start rather than repeating every six seconds.
                    waitTimer.AutoReset = false;
                    // Elapsed runs on a thread-pool thread, so EventProcessStartup subscribers may
                    // be called off the UI thread.
                    waitTimer.Elapsed += (s, args) =>
                    {
                        // A connect that arrived within the interval suppresses the failure
                        // report; the success case was already reported by the connect handler.
                        if (!bPipeConnected)
                        {
                            StartupEventArgs e = new StartupEventArgs();
                            e.bStartup = bPipeConnected;

                            if (EventProcessStartup != null)
                                EventProcessStartup.Invoke(this, e);
                        }
                    };
                }

                // Begins the six-second window for this start.
                waitTimer?.Start();

                // Only one consumer thread exists per instance; later Starts rely on the
                // generation counter rather than a new thread to discard stale output.
                if (_pipethread == null)
                {
                    // The loop never exits; a failing package is swallowed and the next one is
                    // taken.
                    _pipethread = new Thread(() =>
                    {
                        while (true)
                        {
                            try
                            {
                                PipePacage objPackage = null;
                                // A timeout of -1 waits indefinitely, so the thread sleeps until
                                // InsertPipePackage adds something.
                                if (m_queueDatas.TryTake(out objPackage, -1))
                                {
                                    // Packages stamped with an older generation are removed from
                                    // the queue and thrown away without being written.
                                    if (null != objPackage && objPackage.iIndex == iCurIndex)
                                    {
                                        HandlePipePackage(objPackage);
                                    }
                                }
                            }
                            catch
                            {
                            }
                        }
                    });
                    // Background so the loop does not keep the application alive on exit.
                    _pipethread.IsBackground = true;
                    _pipethread.Start();
                }

                // Incremented after setup, so packages queued from now on carry the new value. For
                // example, the first Start moves 0 to 1 and the second to 2, and any package still
                // stamped 1 is skipped by the consumer.
                iCurIndex++;
            }
            catch (Exception ex)
            {
                // Startup failures are logged only; no event is raised from here.
                Logging.Impl.Error(ex.Message);
            }
        }

        /// <summary>
        /// Wraps one queued object in a PipeProtocol frame and writes it to the write pipe; it runs
        /// only on the consumer thread.
        /// </summary>
        private void HandlePipePackage(PipePacage objPackage)
        {
            try
            {
                // Rechecked because the pipe may have dropped while the package waited in the
                // queue.
                if (!bPipeConnected)
                {
                    return;
                }

                var obj = objPackage.obj;
                var objType = obj.GetType();
                PipeProtocol rsp = new PipeProtocol();
                string sTemp = "";
                // Exact type comparison, so a subclass of these types falls through with sTemp
                // empty and is not written.
                if (objType == typeof(TafRsp))
                {
                    var objCast = obj as TafRsp;
                    if (objCast != null)
                    {
                        rsp.iUri = ((long)PipeProtocolTag.PipeProtocol_TafRsp);
                        sTemp = Convert.ToBase64String(WupHelper.RespToBytes<TafRsp>(objCast));
                    }
                }
                else if (objType == typeof(ProcessToCPlus))
                {
                    var objCast = obj as ProcessToCPlus;
                    if (objCast != null)
                    {
                        // A ProcessToCPlus object goes out under the PipeProtocol_ProcessToCSharp
                        // tag, while TafRsp and TafPush have tags of their own.
                        rsp.iUri = ((long)PipeProtocolTag.PipeProtocol_ProcessToCSharp);
                        sTemp = Convert.ToBase64String(WupHelper.RespToBytes<ProcessToCPlus>(objCast));
                    }
                }
                else if (objType == typeof(TafPush))
                {
                    var objCast = obj as TafPush;
                    if (objCast != null)
                    {
                        rsp.iUri = ((long)PipeProtocolTag.PipeProtocol_TafPush);
                        sTemp = Convert.ToBase64String(WupHelper.RespToBytes<TafPush>(objCast));
                    }
                }

                // An empty sTemp means an unrecognized type, and nothing is written.
                if (sTemp.Length > 0)
                {
                    // The payload is the base64 text as ASCII bytes, not the raw serialized bytes;
                    // 30 serialized bytes, for example, become 40 payload bytes.
                    rsp.vData = System.Text.Encoding.ASCII.GetBytes(sTemp).ToList();
                    // The frame is serialized a second time before the pipe write.
                    var sendData = WupHelper.RespToBytes<PipeProtocol>(rsp);
                    if (sendData != null)
                    {
                        _writePipe?.WriteByteArray(sendData);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Called through CenterInfo's ActExitAppOnLiving hook; it only acts while a live session
        /// is marked.
        /// </summary>
        private void StopLiveWhenAppExit()
        {
            try
            {
                if (!bLivingState)
                {
                    return;
                }

                Logging.Impl.Info("User Close App!");
                StopLive rsp = new StopLive();
                // State 0 is sent in the StopLive message.
                rsp.state = 0;
                // Dropped silently if the pipe is not connected; sending is asynchronous through
                // the queue.
                SendToCPlusProtocal(rsp);
                // A pool thread waits 2000 ms and then runs MsgBusImpl.End on the UI thread;
                // nothing here confirms that StopLive was written before End runs.
                ThreadPool.QueueUserWorkItem(obj =>
                {
                    Thread.Sleep(2000);
                    DispatcherHelper.InvokeOnUIAsync(() =>
                    {
                        try
                        {
                            MsgBusImpl.End();
                        }
                        catch { }
                    });
                });
            }
            catch { }
        }

        /// <summary>
        /// Detaches this instance's handlers from the current read pipe; the write pipe has none
        /// attached here.
        /// </summary>
        private void _unInitPipeEvent()
        {
            try
            {
                if (_readPipe != null)
                {
                    _readPipe.PipeConnectEvent -= _readPipe_PipeConnectEvent;
                    _readPipe.PipeReadErrorEvent -= _readPipe_PipeReadErrorEvent;
                    _readPipe.ReadDataEvent -= _readPipe_ReadDataEvent;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Rebuilds both pipes under a new name; any exception is swallowed and leaves the pipe
        /// fields as they were.
        /// </summary>
        private void _initPipe()
        {
            try
            {
                this._unInitPipeEvent();
                // The seed is the tick count modulo 10000, so ticks 123456789 give seed 6789.
                var r = new Random((int)(DateTime.Now.Ticks % 10000));
                // The name combines ticks and a random number, for example "123456789_42", giving
                // pipes "123456789_421" and "123456789_422".
                sPipeName = DateTime.Now.Ticks.ToString() + "_" + r.Next().ToString();
                // The read pipe is given the TafReq tag as its second constructor argument, and
                // all three handlers are attached before any client can connect.
                _readPipe = new ServerPipe(sPipeName + "1", (int)PipeProtocolTag.PipeProtocol_TafReq);
                _readPipe.PipeConnectEvent += _readPipe_PipeConnectEvent;
                _readPipe.PipeReadErrorEvent += _readPipe_PipeReadErrorEvent;
                _readPipe.ReadDataEvent += _readPipe_ReadDataEvent;

                // The write pipe gets the TafRsp tag and no event handlers.
                _writePipe = new ServerPipe(sPipeName + "2", (int)PipeProtocolTag.PipeProtocol_TafRsp);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Marks the connection live and reports startup success.
        /// </summary>
        private void _readPipe_PipeConnectEvent(object sender, EventArgs e)
        {
            try
            {
                // Events from a pipe replaced by a later Start are ignored.
                if (sender == _readPipe)
                {
                    // The setter also resets iPresenterInitState to -1.
                    bPipeConnected = true;

                    StartupEventArgs args = new StartupEventArgs();
                    // Reads back through the getter, so this reports false if the process has
                    // already exited.
                    args.bStartup = bPipeConnected;

                    if (EventProcessStartup != null)
                        EventProcessStartup.Invoke(this, args);
                    Logging.Impl.Info("Pipe Is Connected");
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Treats any read error on the current pipe as a disconnect.
        /// </summary>
        private void _readPipe_PipeReadErrorEvent(object sender, PipeErrorEventArgs e)
        {
            try
            {
                if (sender == _readPipe)
                {
                    // From here on, SendToCPlusProtocal, InsertPipePackage and HandlePipePackage
                    // drop output.
                    bPipeConnected = false;

                    // Logged-out users get no EventError, but the disconnect is still recorded and
                    // logged.
                    if (CenterInfo.Instance.UserInfo.bLogined)
                    {
                        if (EventError != null)
                            EventError.Invoke(this, null);
                    }

                    if (e != null)
                    {
                        var sTemp = string.Format("pipe name={0} is error", e.PipeName);
                        Logging.Impl.Error(sTemp);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Decodes one frame from the read pipe and routes it by its tag.
        /// </summary>
        private void _readPipe_ReadDataEvent(object sender, PipeDataEventArgs e)
        {
            try
            {
                if (sender != _readPipe)
                {
                    return;
                }

                UniPacket input = new UniPacket();
                // The bytes are a UniPacket whose body is a PipeProtocol.
                input.Decode(e.DataBytes, 0);
                var pipePacket = WupHelper.PacketToResp<PipeProtocol>(input);
                var tag = (PipeProtocolTag)pipePacket.iUri;
                // Frames with any other tag are silently ignored.
                switch (tag)
                {
                    case PipeProtocolTag.PipeProtocol_TafReq:
                        {
                            _DoTafReq(pipePacket);
                        }
                        break;
                    case PipeProtocolTag.PipeProtocol_ProcessToCSharp:
                        {
                            _DoProcessToCSharp(pipePacket);
                        }
                        break;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Relays a request from the child to the server and queues the reply back to the child.
        /// </summary>
        private void _DoTafReq(PipeProtocol obj)
        {
            try
            {
                // Rejects frames with no payload before the second decode.
                if (obj == null || obj.vData == null || obj.vData.Count == 0)
                {
                    Logging.Impl.Error("presenter data is empty");
                    return;
                }

                // The frame's vData holds a serialized TafLocal.TafReq, whose own vData holds the
                // packet bytes sent to the server.
                Zenterix.AnchorModel.TafLocal.TafReq rsp = WupHelper.ByteToResp<Zenterix.AnchorModel.TafLocal.TafReq>(obj.vData.ToArray());

                if (rsp == null || rsp.vData == null || rsp.vData.Count == 0)
                {
                    Logging.Impl.Error("presenter data deserialized failed");
                    return;
                }

                BelvaTra.Net.TafReq r = new BelvaTra.Net.TafReq();
                r.Pack = WupHelper.MakeupPacket(rsp.vData.ToArray());
                // The original request rides along as TempObj and comes back to ActOnCall as
                // objAct, which supplies the request id, mode and function name for the reply.
                r.TempObj = rsp;
                // Runs when the network layer answers; a null packet or a missing request means no
                // reply is sent.
                r.ActOnCall = (pack, id, ret, objAct) =>
                {
                    try
                    {
                        Zenterix.AnchorModel.TafLocal.TafReq objReq = objAct as Zenterix.AnchorModel.TafLocal.TafReq;
                        if (objReq == null || pack == null)
                        {
                            return;
                        }

                        TafRsp tafRsp = new TafRsp();
                        tafRsp.iReqId = (objReq.iReqId);
                        tafRsp.iReqMode = (objReq.iReqMode);
                        tafRsp.sFuncName = objReq.sFuncName;
                        // The child's own request id replaces the packet's id so the child can
                        // match the reply to its request.
                        pack.RequestId = objReq.iReqId;
                        tafRsp.vData = pack.Encode().ToList();
                        // If the pipe dropped in the meantime, the reply is not queued but the log
                        // line is still written.
                        if (bPipeConnected)
                        {
                            InsertPipePackage(tafRsp);
                        }
                        var sTemp = string.Format("send server rsp to presenter: reqid={0},funcname={1},server={2},bPipeConnected={3}", pack.RequestId, pack.FuncName, pack.ServantName, bPipeConnected);
                        Logging.Impl.Info(sTemp);
                    }
                    catch (Exception e)
                    {
                        Logging.Impl.Error(e.Message);
                    }
                };

                // The child's numeric mode is cast straight to ReqMode.
                r.eReqMode = (ReqMode)rsp.iReqMode;
                NetImpl.Req(r);
                var sTemp2 = string.Format("send presenter req to server: reqid={0}, funcname={1}, mode={2}", r.Pack.RequestId, r.Pack.FuncName, rsp.iReqMode);
                Logging.Impl.Info(sTemp2);
            }
            catch (Exception ex)
            {
                Logging.Impl.Error(ex.Message);
            }
        }

        /// <summary>
        /// Decodes the ProessToCSharp envelope and dispatches on its iUri; tags not listed are
        /// ignored.
        /// </summary>
        private void _DoProcessToCSharp(PipeProtocol obj)
        {
            try
            {
                ProessToCSharp rsp = WupHelper.ByteToResp<ProessToCSharp>(obj.vData.ToArray());
                switch ((ProcessToCSharpTag)rsp.iUri)
                {
                    case ProcessToCSharpTag.GET_LOGIN_TOKEN:
                        _doGetToken();
                        break;
                    case ProcessToCSharpTag.GET_USER_INFO:
                        _doGetUserInfo();
                        break;
                    case ProcessToCSharpTag.LIVE_STATE:
                        _doLiveState(rsp);
                        break;
                    case ProcessToCSharpTag.REG_CHANNEL_MSG:
                        _doRegChannel(rsp);
                        break;
                    case ProcessToCSharpTag.GET_TOKEN:
                        _doGetWebToken();
                        break;
                    case ProcessToCSharpTag.REPORT_PRESENTER_EVENT:
                        _doReportEvent(rsp);
                        break;
                    case ProcessToCSharpTag.OPEN_WEEK_STAR_RANK:
                        _doShowWeekStarRank();
                        break;
                    case ProcessToCSharpTag.OPEN_VIDEO_MANAGER:
                        _doShowVideoManager();
                        break;
                    case ProcessToCSharpTag.GET_ACTIVITY_DIY_RANKID_INFO:
                        _doGetActivityDIYRank(rsp);
                        break;
                    case ProcessToCSharpTag.OPEN_ACTIVITY_DIY_RANK_DLG:
                        _doShowActivityDIYRankDlg(rsp);
                        break;
                    case ProcessToCSharpTag.SDK_SERVICE_RSP:
                        {
                            // Gets the whole envelope bytes (obj.vData), not rsp.vData, because
                            // _doSdkServiceRsp decodes the envelope itself.
                            this._doSdkServiceRsp(rsp.iUri, obj.vData);
                        }
                        break;
                    case ProcessToCSharpTag.GET_BUSINESS_CONFIG:
                        {
                            _doGetBusinessConfigs(rsp);
                        }
                        break;
                    case ProcessToCSharpTag.CHANGE_TEMPLATE_TYPE:
                        {
                            // Here only the inner payload is passed, which _doChangeTamplateToLive
                            // decodes as ChangeTemplate.
                            _doChangeTamplateToLive(rsp.iUri, rsp.vData);
                        }
                        break;
                    case ProcessToCSharpTag.REG_GLOBAL_GROUP:
                        {
                            _doRegGlobalGroup(rsp);
                        }
                        break;
                    case ProcessToCSharpTag.INIT_STATE:
                        {
                            // _presenterInitState has no try of its own; its exceptions end in the
                            // catch below.
                            _presenterInitState(rsp);
                        }
                        break;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Answers a login-token request, or sends nothing when no OTP provider is set or none is
        /// returned.
        /// </summary>
        private void _doGetToken()
        {
            try
            {
                if (LoginService.Instance.FuncGetOTP == null)
                {
                    return;
                }

                OTPInfo info = LoginService.Instance.GetOTP();

                if (info != null)
                {
                    TokenRsp rsp = new TokenRsp();
                    rsp.sToken = info.sToken;
                    rsp.iTokenType = info.iTokenType;

                    this.SendToCPlusProtocal(rsp);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Replies with the current uid and nickname.
        /// </summary>
        private void _doGetUserInfo()
        {
            try
            {
                Logging.Impl.Info("presenter req userinfo");
                PresenterInfo rsp = new PresenterInfo();
                rsp.lUid = CenterInfo.Instance.UserId(false).lUid;
                rsp.sNick = CenterInfo.Instance.UserInfo.sNick;

                this.SendToCPlusProtocal(rsp);
                var sTemp = string.Format("back presenter userinfo: uid={0}, nick={1}", rsp.lUid, rsp.sNick);
                Logging.Impl.Info(sTemp);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Also called directly by _doSdkServiceRsp with an envelope built locally, which is why
        /// the tag is checked again.
        /// </summary>
        private void _doLiveState(ProessToCSharp rsp)
        {
            try
            {
                if (rsp != null && rsp.iUri == ((long)ProcessToCSharpTag.LIVE_STATE))
                {
                    LiveState liveState = Wup.WupHelper.ByteToResp<LiveState>(rsp.vData.ToArray());
                    if (null == liveState)
                    {
                        return;
                    }

                    // Any nonzero state counts as living; the room ids come from this instance's
                    // lTid and lSid, not from the message.
                    ResetLivingState(liveState.state != 0, (int)(liveState.iSourceType), (int)(liveState.iGameId), liveState.liveId, lTid, lSid);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Public; updates bLivingState and CenterInfo's room fields and then raises
        /// EventLivingState on the caller's thread. The lTid and lSid parameters hide the
        /// properties of the same names.
        /// </summary>
        public void ResetLivingState(bool bState, int iSourceType, int iGameId, long lLiveId, long lTid, long lSid)
        {
            {
                bLivingState = bState;
                // The source type is stored whether the session starts or stops.
                CenterInfo.Instance.iRoomSourceType = iSourceType;
                // On start, the presenter avatar, nick and uid are copied from the logged-in user;
                // later code such as _doSdkServiceRsp reads them back from CenterInfo.
                if (bState)
                {
                    CenterInfo.Instance.iRoomGameID = iGameId;
                    CenterInfo.Instance.lRoomTid = lTid;
                    CenterInfo.Instance.lRoomSid = lSid;
                    CenterInfo.Instance.iRoomSourceType = iSourceType;

                    CenterInfo.Instance.sRoomPresenterAvatar = CenterInfo.Instance.UserInfo.sAvatar;
                    CenterInfo.Instance.sRoomPresenterNick = CenterInfo.Instance.UserInfo.sNick;
                    CenterInfo.Instance.lRoomPid = CenterInfo.Instance.UserId(false).lUid;
                    CenterInfo.Instance.lRoomLiveId = lLiveId;
                }
                else
                {
                    // On stop, the presenter fields and the room uid and ids are cleared, but
                    // iRoomGameID and lRoomLiveId keep their last values.
                    CenterInfo.Instance.sRoomPresenterAvatar = "";
                    CenterInfo.Instance.sRoomPresenterNick = "";
                    CenterInfo.Instance.lRoomPid = 0;
                    CenterInfo.Instance.lRoomTid = 0;
                    CenterInfo.Instance.lRoomSid = 0;
                }

                if (EventLivingState != null)
                {
                    LivingStateEventArgs args = new LivingStateEventArgs { bLiving = bLivingState };
                    EventLivingState(this, args);
                }
            }
        }

        /// <summary>
        /// Stores the channel the child joined and registers it with NetImpl.WsRegister.
        /// </summary>
        private void _doRegChannel(ProessToCSharp rsp)
        {
            try
            {
                if (rsp != null && rsp.iUri == ((long)ProcessToCSharpTag.REG_CHANNEL_MSG))
                {
                    RegChannel info = Wup.WupHelper.ByteToResp<RegChannel>(rsp.vData.ToArray());
                    if (info != null)
                    {
                        // These values feed later LIVE_STATE handling and any later Start
                        // arguments.
                        lTid = info.lTid;
                        lSid = info.lSid;
                        CenterInfo.Instance.lRoomPid = CenterInfo.Instance.UserId(false).lUid;
                        CenterInfo.Instance.lRoomTid = info.lTid;
                        CenterInfo.Instance.lRoomSid = info.lSid;

                        string sTemp = "";
                        var tempTime = System.DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss:fff");
                        // A nonzero iRegState registers the channel and zero unregisters it.
                        NetImpl.WsRegister(CenterInfo.Instance.lRoomPid, info.iRegState != 0);
                        sTemp = string.Format("presenter reg channel  Uid {0}, state:{1}, start time:{2}", CenterInfo.Instance.lRoomPid, info.iRegState, tempTime);
                        Logging.Impl.Info(sTemp);
                    }
                }
            }
            catch (Exception e)
            {
                Logging.Impl.Error(e.Message);
            }
        }

        /// <summary>
        /// Registers or unregisters a named global group; a missing or empty group name is ignored.
        /// </summary>
        private void _doRegGlobalGroup(ProessToCSharp rsp)
        {
            try
            {
                if (rsp == null || rsp.iUri != ((long)ProcessToCSharpTag.REG_GLOBAL_GROUP))
                {
                    return;
                }

                RegGlobalGroup info = Wup.WupHelper.ByteToResp<RegGlobalGroup>(rsp.vData.ToArray());
                if (info == null || string.IsNullOrEmpty(info.sGroupName))
                {
                    return;
                }

                // As with channels, a nonzero iRegState means register.
                NetImpl.WSGlobalRegister(info.sGroupName, info.iRegState != 0);

                string sTemp2 = string.Format("presenter req reg global group: group_name={0}, register={1}", info.sGroupName, info.iRegState);
                Logging.Impl.Info(sTemp2);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Replies with the CenterInfo web token; the token type is fixed at 1.
        /// </summary>
        private void _doGetWebToken()
        {
            try
            {
                string token = CenterInfo.Instance.GetWebtoken();

                WebTokenRsp rsp = new WebTokenRsp();
                rsp.iTokenType = 1;
                rsp.sWebToken = token;

                this.SendToCPlusProtocal(rsp);
                Logging.Impl.Info("presenter req webtoken");
            }
            catch
            {
            }
        }

        /// <summary>
        /// Forwards a reporting context string; null or empty contexts are skipped.
        /// </summary>
        private void _doReportEvent(ProessToCSharp rsp)
        {
            try
            {
                if (rsp != null && rsp.iUri == ((long)ProcessToCSharpTag.REPORT_PRESENTER_EVENT))
                {
                    ReportPresenterEvent info = Wup.WupHelper.ByteToResp<ReportPresenterEvent>(rsp.vData.ToArray());

                    if (info != null && !string.IsNullOrEmpty(info.sContext))
                    {
                        ReportProxy.WelritoEvent(info.sContext, "");
                    }
                }
            }
            catch
            {
            }
        }

        private void _doShowWeekStarRank()
        {
            try
            {
                CenterInfo.Instance.AnchorState.ActShowWeekStarRank?.Invoke();

                Logging.Impl.Info("ShowWeekStarRank");
            }
            catch
            {
            }
        }

        private void _doShowVideoManager()
        {
            try
            {

            }
            catch
            {
            }
        }

        /// <summary>
        /// Converts the child's request into a GetDIYActivityRankIdInfoReq; the answer comes back
        /// later through OnDIYActivityRankIdInfoRsp.
        /// </summary>
        private void _doGetActivityDIYRank(ProessToCSharp rsp)
        {
            try
            {
                if (rsp != null && rsp.iUri == ((long)ProcessToCSharpTag.GET_ACTIVITY_DIY_RANKID_INFO))
                {
                    Logging.Impl.Info("GET_ACTIVITY_DIY_RANKID_INFO");
                    ActivityDIYReq req = Wup.WupHelper.ByteToResp<ActivityDIYReq>(rsp.vData.ToArray());
                    if (null != req)
                    {
                        GetDIYActivityRankIdInfoReq info = new GetDIYActivityRankIdInfoReq();
                        info.lPid = req.lPid;
                        info.lTid = req.lTid;
                        info.lSid = req.lSid;
                        info.lRoomId = req.lRoomId;
                        info.iGameId = req.iGameId;
                        // If no handler is registered, nothing happens and the child gets no
                        // reply.
                        CenterInfo.Instance.AnchorState.ActGetDIYActivityRankIdInfo?.Invoke(info);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Maps each rank record to an ActivityDIYRankIdInfo, in order, and sends the list to the
        /// child.
        /// </summary>
        private void OnDIYActivityRankIdInfoRsp(List<DIYActivityRankIdData> vList)
        {
            try
            {
                if (null == vList)
                {
                    return;
                }

                ActivityDIYRankId rankid = new ActivityDIYRankId();
                rankid.vActIdList = new List<ActivityDIYRankIdInfo>();
                for (int i = 0; i < vList.Count; i++)
                {
                    ActivityDIYRankIdInfo info = new ActivityDIYRankIdInfo();
                    // The rank id is narrowed with an int cast.
                    info.iRankId = ((int)(vList[i].iRankId));
                    info.sEnterIcon = vList[i].sEnterIcon;
                    info.sEnterName = vList[i].sEnterName;
                    info.iWeight = vList[i].iWeight;
                    // iBtnClickJump is carried in iIconPage and sJumpBrowserUrl in sJumpUrl.
                    info.iIconPage = vList[i].iBtnClickJump;
                    info.sJumpUrl = vList[i].sJumpBrowserUrl;
                    rankid.vActIdList.Add(info);
                }

                // An empty input list still sends an empty list; a null list sends nothing.
                SendToCPlusProtocal(rankid);
                Logging.Impl.Info("send ActivityDIYRankId to pipe");
            }
            catch
            {
            }
        }

        private void _doShowActivityDIYRankDlg(ProessToCSharp rsp)
        {
            try
            {

            }
            catch
            {
            }
        }

        /// <summary>
        /// Unwraps three layers, the envelope, then SDKService, then ActionRsp, and branches on the
        /// action number. Any null along the way ends in a return or in the outer catch.
        /// </summary>
        private void _doSdkServiceRsp(long iUri, List<byte> vData)
        {
            try
            {
                var outObj = Wup.WupHelper.ByteToResp<ProessToCSharp>(vData.ToArray());
                if (null == outObj)
                {
                    return;
                }

                var outData = Wup.WupHelper.ByteToResp<SDKService>(outObj.vData.ToArray());
                if (null == outData)
                {
                    return;
                }

                ActionRsp actionRsp = Wup.WupHelper.ByteToResp<ActionRsp>(outData.vData.ToArray());
                // Action 16 only gets the enable reply.
                if (actionRsp.iAction == 16)
                {
                    this._answerEnableJiaoyouLive();
                }
                else if (actionRsp.iAction == 5)
                {
                    var param = Wup.WupHelper.ByteToResp<PresenterIDInfo>(actionRsp.param.ToArray());
                    // The source type is set to 10 before the reply and then again by the
                    // synthesized live state.
                    CenterInfo.Instance.iRoomSourceType = 10;
                    this._answerEnableJiaoyouLive();

                    // A local LIVE_STATE with state 1 is built and passed through _doLiveState, so
                    // bLivingState becomes true and EventLivingState fires as if the child had
                    // sent it.
                    LiveState state = new LiveState();
                    state.iSourceType = 10;
                    state.liveId = 0;
                    state.state = 1;
                    state.iGameId = (int)param.lGameId;

                    ProessToCSharp rsp = new ProessToCSharp();
                    rsp.iUri = ((long)ProcessToCSharpTag.LIVE_STATE);
                    rsp.vData = WupHelper.RespToBytes<LiveState>(state).ToList();

                    // This must run before the notice is built: ResetLivingState fills
                    // sRoomPresenterAvatar and sRoomPresenterNick, which the notice reads.
                    this._doLiveState(rsp);

                    // Overwrites the room ids that ResetLivingState took from this instance's lTid
                    // and lSid with the values from the parameter.
                    CenterInfo.Instance.lRoomId = param.lRoomId;
                    CenterInfo.Instance.lRoomSid = param.lSid;
                    CenterInfo.Instance.lRoomTid = param.lTid;
                    CenterInfo.Instance.iRoomGameID = (int)param.lGameId;

                    EntryAnchorJiaoYou request = new EntryAnchorJiaoYou();
                    request.bEnter = true;
                    GetLivingInfoRsp info = new GetLivingInfoRsp();
                    info.tStreamSettingNotice = new StreamSettingNotice();
                    info.bIsLiving = param.bIsLiving ? 1 : 0;
                    info.tNotice = new BeginLiveNotice()
                    {
                        iRoomId = (int)param.lRoomId,
                        iGameId = (int)param.lGameId,
                        iSourceType = CenterInfo.Instance.iRoomSourceType,
                        lPresenterUid = param.lUid,
                        lChannelId = param.lTid,
                        lSubChannelId = param.lSid,
                        sAvatarUrl = CenterInfo.Instance.sRoomPresenterAvatar,
                        sNick = CenterInfo.Instance.sRoomPresenterNick,
                        vCdnList = null,
                        vMultiStreamInfo = null,
                        mMiscInfo = null,
                        vStreamInfo = null,
                    };

                    request.objLivingInfo = WupHelper.RespToBytes<GetLivingInfoRsp>(info).ToList();
                    request.externObj = new Dictionary<string, object>() { { "has_video", param.bHasVideo } };
                    // The view switch runs on the UI thread.
                    DispatcherHelper.InvokeOnUIAsync(() =>
                    {
                        WatchView.Instance.bRecvUPAnchorJiaoYou = true;
                        DispatcherProxy.GoToJiaoYouAnchor(request);
                    });
                }
                else if(actionRsp.iAction == 13)
                {
                    var param = Wup.WupHelper.ByteToResp<TakeOverResult>(actionRsp.param.ToArray());
                    if(param != null)
                    {
                        var info = Wup.WupHelper.ByteToResp<TakeOverLiveMeetingRoomRsp>(param.vTakeOverRsp.ToArray());
                        if(null != info)
                        {
                            AnchorViewModel.Instance.eStartLiveState = AnchorViewModel.StartLiveState.Mode_JiaoYou;
                        }
                    }
                }
                // Every decoded action, handled above or not, is also posted to the current
                // ThDispatcher.
                ThDispatcher.Current.PostMessage(actionRsp);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Builds an action-16 EnableFunction request, wraps it in ActionReq, then SDKService, then
        /// ProcessToCPlus, and queues it for the child.
        /// </summary>
        private void _answerEnableJiaoyouLive()
        {
            EnableFunction enableFunction = new EnableFunction();
            enableFunction.bEnale = true;
            ActionReq actionReq = new ActionReq();
            actionReq.iAction = 16;
            actionReq.actionContext = "";
            actionReq.param = WupHelper.RespToBytes<EnableFunction>(enableFunction).ToList();
            SDKService sdkService = new SDKService();
            // SDKService uri 2 and request id 0 are fixed values.
            sdkService.iUri = 2;
            sdkService.iReqId = 0;
            sdkService.vData = WupHelper.RespToBytes<ActionReq>(actionReq).ToList();
            ProcessToCPlus rsp = new ProcessToCPlus();
            rsp.iUri = (int)TafLocal.ProcessToCPlusTag.SDK_SERVICE_REQ;
            rsp.vData = WupHelper.RespToBytes<SDKService>(sdkService).ToList();

            // Queued directly because SendToCPlusProtocal has no branch for ProcessToCPlus; it is
            // dropped if the pipe is down.
            InsertPipePackage(rsp);
        }

        /// <summary>
        /// Answers a config request from a fixed two-entry table.
        /// </summary>
        private void _doGetBusinessConfigs(ProessToCSharp rsp)
        {
            try
            {
                if (rsp == null || rsp.iUri != ((long)ProcessToCSharpTag.GET_BUSINESS_CONFIG))
                {
                    return;
                }

                Dictionary<string, string> map = new Dictionary<string, string>();
                map.Add("PresenterAuthType", "0");
                map.Add("NewTemplateLiveBtnEntry", "2");
                // With no payload, or no keys after decoding, the whole table is returned.
                if (rsp.vData == null || rsp.vData.Count == 0)
                {
                    SendToCPlusProtocal(new BusinesConfigs() { vCfg = map });
                    return;
                }

                GetBusinesConfigs config = Wup.WupHelper.ByteToResp<GetBusinesConfigs>(rsp.vData.ToArray());
                if (null == config || null == config.vKey || config.vKey.Count == 0)
                {
                    SendToCPlusProtocal(new BusinesConfigs() { vCfg = map });
                    return;
                }

                // Only requested keys present in the table are returned, each once. For example,
                // keys ["NewTemplateLiveBtnEntry", "X", "NewTemplateLiveBtnEntry"] yield
                // {"NewTemplateLiveBtnEntry": "2"}.
                Dictionary<string, string> result = new Dictionary<string, string>();
                foreach (var it in config.vKey)
                {
                    if (map.ContainsKey(it) && !result.ContainsKey(it))
                    {
                        result.Add(it, map[it]);
                    }
                }

                SendToCPlusProtocal(new BusinesConfigs() { vCfg = result });
            }
            catch
            {
            }
        }

        /// <summary>
        /// Handles a template or source-type change and switches into or out of the jiaoyou anchor
        /// view when source type 10 is involved.
        /// </summary>
        private void _doChangeTamplateToLive(long iUri, List<byte> vData)
        {
            try
            {
                var rsp = Wup.WupHelper.ByteToResp<ChangeTemplate>(vData.ToArray());
                if (null != rsp)
                {
                    try
                    {
                        // Uses the previous CenterInfo value before it is overwritten below. From
                        // 3 to 10 enters with bEnter true, from 10 to 3 sends bEnter false, and
                        // from 3 to 3 skips the view change.
                        if (CenterInfo.Instance.iRoomSourceType == 10 || (int)rsp.lSourceType == 10)
                        {
                            EntryAnchorJiaoYou request = new EntryAnchorJiaoYou();
                            GetLivingInfoRsp info = new GetLivingInfoRsp();
                            info.tStreamSettingNotice = new StreamSettingNotice();
                            info.bIsLiving = 1;
                            info.tNotice = new BeginLiveNotice()
                            {
                                iRoomId = (int)rsp.lRoomId,
                                iGameId = (int)rsp.lGameId,
                                iSourceType = (int)rsp.lSourceType,
                                lPresenterUid = rsp.lUid,
                                lChannelId = rsp.lTid,
                                lSubChannelId = rsp.lSid,
                                sAvatarUrl = CenterInfo.Instance.sRoomPresenterAvatar,
                                sNick = CenterInfo.Instance.sRoomPresenterNick,
                                vCdnList = new List<string>(),
                                vMultiStreamInfo = new List<MultiStreamInfo>(),
                                mMiscInfo = new Dictionary<string, string>(),
                                vStreamInfo = new List<StreamInfo>(),
                            };

                            // bEnter depends only on the new source type.
                            request.bEnter = rsp.lSourceType == 10;
                            request.objLivingInfo = WupHelper.RespToBytes<GetLivingInfoRsp>(info).ToList();
                            request.externObj = new Dictionary<string, object>() { { "has_video", rsp.bHasVideo } };
                            DispatcherHelper.InvokeOnUIAsync(() =>
                            {
                                WatchView.Instance.bRecvUPAnchorJiaoYou = true;
                                DispatcherProxy.GoToJiaoYouAnchor(request);
                            });
                        }
                        // Stored after the check, and even if navigation was skipped.
                        CenterInfo.Instance.iRoomSourceType = (int)rsp.lSourceType;
                    }
                    catch (Exception e)
                    {
                        Logging.Impl.Exception(string.Format("异常:{0}",e.ToString()));
                    }
                }
                else
                {
                    Logging.Impl.Error(string.Format("Waring iUri = {0} ,数据解析不了.",iUri));
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Records the child's reported init state and version; a null envelope throws into the
        /// caller's catch.
        /// </summary>
        private void _presenterInitState(ProessToCSharp rsp)
        {
            ModuleInitState rspInfo = Wup.WupHelper.ByteToResp<ModuleInitState>(rsp.vData.ToArray());

            if (null != rspInfo)
            {
                Logging.Impl.Info(string.Format("_presenterInitState:state.iState= {0},sVersion={1}", rspInfo.iState, rspInfo.sVersion));
                CenterInfo.Instance.sPresetnerAppVersion = rspInfo.sVersion;
                AnchorViewModel.Instance.iAnchorInitState = rspInfo.iState;
            }
            else
            {
                Logging.Impl.Error("_presenterInitState: unknow packet.");
            }
        }

        /// <summary>
        /// Maps each supported message type to its ProcessToCPlus tag and queues it; nothing is
        /// sent while disconnected.
        /// </summary>
        internal void SendToCPlusProtocal(object obj)
        {
            try
            {
                if (!bPipeConnected)
                {
                    return;
                }
                // A null obj throws here and is swallowed by the catch.
                var objType = obj.GetType();

                ProcessToCPlus rsp = new ProcessToCPlus();

                // Only some message types are logged after queuing.
                bool bPrint = false;
                if (objType == typeof(NoticeWindow))
                {
                    var objCast = obj as NoticeWindow;
                    if (objCast == null)
                    {
                        return;
                    }

                    rsp.iUri = (int)TafLocal.ProcessToCPlusTag.WINDOW_MESSAGE;
                    rsp.vData = WupHelper.RespToBytes<NoticeWindow>(objCast).ToList();
                }
                else if (objType == typeof(TokenRsp))
                {
                    var objCast = obj as TokenRsp;
                    if (objCast == null)
                    {
                        return;
                    }

                    rsp.iUri = (int)TafLocal.ProcessToCPlusTag.LOGIN_TOKEN;
                    rsp.vData = WupHelper.RespToBytes<TokenRsp>(objCast).ToList();
                }
                else if (objType == typeof(WebTokenRsp))
                {
                    var objCast = obj as WebTokenRsp;
                    if (objCast == null)
                    {
                        return;
                    }

                    rsp.iUri = (int)TafLocal.ProcessToCPlusTag.TOKEN;
                    rsp.vData = WupHelper.RespToBytes<WebTokenRsp>(objCast).ToList();
                }
                else if (objType == typeof(PresenterInfo))
                {
                    var objCast = obj as PresenterInfo;
                    if (objCast == null)
                    {
                        return;
                    }

                    rsp.iUri = (int)TafLocal.ProcessToCPlusTag.USER_INFO;
                    rsp.vData = WupHelper.RespToBytes<PresenterInfo>(objCast).ToList();
                    bPrint = true;
                }
                else if (objType == typeof(LoginState))
                {
                    var objCast = obj as LoginState;
                    if (objCast == null)
                    {
                        return;
                    }

                    rsp.iUri = (int)TafLocal.ProcessToCPlusTag.LOGIN_STATE;
                    rsp.vData = WupHelper.RespToBytes<LoginState>(objCast).ToList();
                    bPrint = true;
                }
                else if (objType == typeof(StopLive))
                {
                    var objCast = obj as StopLive;
                    if (objCast == null)
                    {
                        return;
                    }

                    rsp.iUri = (int)TafLocal.ProcessToCPlusTag.STOP_LIVE;
                    rsp.vData = WupHelper.RespToBytes<StopLive>(objCast).ToList();
                    bPrint = true;
                }
                else if (objType == typeof(ChangeChannelNotice))
                {
                    var objCast = obj as ChangeChannelNotice;
                    if (objCast == null)
                    {
                        return;
                    }

                    rsp.iUri = (int)TafLocal.ProcessToCPlusTag.CHANGE_CHANNEL;
                    rsp.vData = WupHelper.RespToBytes<ChangeChannelNotice>(objCast).ToList();
                    bPrint = true;
                }
                else if (objType == typeof(ActivityDIYRankId))
                {
                    var objCast = obj as ActivityDIYRankId;
                    if (objCast == null)
                    {
                        return;
                    }

                    rsp.iUri = (int)TafLocal.ProcessToCPlusTag.ACTIVITY_DIY_RANKID_INFO;
                    rsp.vData = WupHelper.RespToBytes<ActivityDIYRankId>(objCast).ToList();
                    bPrint = true;
                }
                else if (objType == typeof(BusinesConfigs))
                {
                    var objCast = obj as BusinesConfigs;
                    if (objCast == null)
                    {
                        return;
                    }
                    rsp.iUri = (int)TafLocal.ProcessToCPlusTag.BUSINESS_CONFIG;
                    rsp.vData = WupHelper.RespToBytes<BusinesConfigs>(objCast).ToList();
                    bPrint = true;
                }

                // An object of any type not listed above is still queued as a ProcessToCPlus with
                // default fields.
                InsertPipePackage(rsp);
                if (bPrint)
                {
                    var sTemp = string.Format("uri={0}", rsp.iUri.ToString());
                    Logging.Impl.Info(sTemp);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Stamps the object with the current generation and queues it for the consumer thread;
        /// nothing is queued while disconnected.
        /// </summary>
        public void InsertPipePackage(object obj)
        {
            try
            {
                if (!bPipeConnected)
                {
                    return;
                }
                PipePacage pack = new PipePacage();
                pack.iIndex = (iCurIndex);
                pack.obj = (obj);
                // Logs each time the backlog reaches a nonzero multiple of 1000 (1000, 2000, and
                // so on); the package is still added and nothing is removed.
                if (m_queueDatas.Count > 0 && m_queueDatas.Count % 1000 == 0)
                {
                    Logging.Impl.Error(string.Format("数据入队列,主播管道数据队列长度超过{0},移除队头数据", m_queueDatas.Count));
                }
                m_queueDatas.Add(pack);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Installs OnAnchorArgsPush as the network layer's anchor push handler, or clears it when
        /// bPush is false.
        /// </summary>
        internal void InitAnchorPush(bool bPush)
        {
            try
            {
                if (bPush)
                {
                    BelvaTra.Net.NetImpl.SetAnchorPush(OnAnchorArgsPush);
                }
                else
                {
                    BelvaTra.Net.NetImpl.SetAnchorPush(null);
                }
                Logging.Impl.Info(String.Format("InitAnchorPush:{0}", bPush));
            }
            catch
            {
            }
        }

        /// <summary>
        /// Forwards a server push to the child as a TafPush with the same uri and payload.
        /// </summary>
        private void OnAnchorArgsPush(BelvaTra.Net.PushItemData args)
        {
            try
            {
                if (!bPipeConnected)
                {
                    return;
                }
                TafPush push = new TafPush();
                push.lUri = args.iUri;
                push.vData = args.vData;
                InsertPipePackage(push);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Sends a window message code to the child from a pool thread, so the caller never waits
        /// on serialization.
        /// </summary>
        public void NoticeWindowMessage(int iMsg)
        {
            try
            {
                System.Threading.ThreadPool.QueueUserWorkItem(state =>
                {
                    try
                    {
                        NoticeWindow rsp = new NoticeWindow();
                        // The int is boxed as the work-item state and parsed back from its string
                        // form.
                        rsp.lMsg = int.Parse(state.ToString());
                        SendToCPlusProtocal(rsp);
                    }
                    catch { }
                }, iMsg);
            }
            catch
            {
            }
        }
    }
}
