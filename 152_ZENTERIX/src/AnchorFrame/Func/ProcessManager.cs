/*
 * Launches an external child process, talks to it over a pair of named pipes, and relays traffic
 * between that child, the in-process message bus and the network layer. DoStart creates both pipe
 * servers under one fresh name, serializes StartArgs to base64 on the command line, starts the
 * executable and arms a 6-second timer that reports a failed start if no connection arrives. Once
 * the read pipe connects, each incoming buffer is decoded into a PipeProtocol and sent either to
 * _DoTafReq, which forwards network requests and returns the replies, or to _DoProcessToCSharp,
 * which runs one handler per command tag. The bPipeConnected flag gates most writes, bLivingState
 * and lTid/lSid hold room state the handlers share, and hClientWnd should be set before Start is
 * called.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

using static Zenterix.MessageBus.CommImpl;
using Zenterix.MessageBus.CmdLog;
using Zenterix.MessageBus.Setting;
using Zenterix.MessageBus.CmdNet;
using ModuleInterface;
using System.Reflection;
using Zenterix.MessageBus;
using Wup;
using System.Threading;
using ZENTERIX;
using Zenterix.AnchorFrame.TafLocal;
using PipeProtocol = Zenterix.AnchorFrame.TafLocal.PipeProtocol;
using ProcessToCSharpTag = Zenterix.AnchorFrame.TafLocal.ProcessToCSharpTag;
using PipeProtocolTag = Zenterix.AnchorFrame.TafLocal.PipeProtocolTag;
using ProcessToCPlus = Zenterix.AnchorFrame.TafLocal.ProcessToCPlus;
using ProcessToCPlusTag = Zenterix.AnchorFrame.TafLocal.ProcessToCPlusTag;
using StopLive = Zenterix.AnchorFrame.TafLocal.StopLive;
using WebSocketState = Zenterix.AnchorFrame.TafLocal.WebSocketState;
using ActivityDIYReq = Zenterix.AnchorFrame.TafLocal.ActivityDIYReq;
using Zenterix.AnchorFrame.ViewModel;
using Zenterix.MessageBus.CmdVideoMgr;

namespace Zenterix.AnchorFrame.Func
{
    public class ProcessManager : IDisposable
    {
        /// <summary>
        /// Room ids written into StartArgs and into every PresenterLiveInfo that _doLiveState
        /// posts; _doRegChannel overwrites both with the values the child registers.
        /// </summary>
        public Int64 lTid
        {
            get;
            set;
        }
        public Int64 lSid
        {
            get;
            set;
        }

        /// <summary>
        /// Window handle passed to the child as hWnd. Start waits briefly for it to become non-zero
        /// before launching.
        /// </summary>
        public System.IntPtr hClientWnd
        {
            get;
            set;
        }

        /// <summary>
        /// EventProcessStartup carries bStartup true from OnPipeEventConnected, or false from the
        /// wait timer when no connection came within 6 seconds. EventError fires on the first pipe
        /// error, and only while logged in. EventLivingState fires on every LIVE_STATE message,
        /// including when the state has not changed.
        /// </summary>
        internal event EventHandler<StartupEventArgs> EventProcessStartup;
        internal event EventHandler EventError;
        internal event EventHandler<LivingStateEventArgs> EventLivingState;

        /// <summary>
        /// Used only by ProcessIsActive; Dispose clears it.
        /// </summary>
        private Process _process = null;
        /// <summary>
        /// Unique per DoStart call; OnPipeEventError compares against it to ignore errors from
        /// pipes of another launch.
        /// </summary>
        private string sPipeName;
        private ReadPipeServer _readPipe = null;
        private WritePipeServer _writePipe = null;
        /// <summary>
        /// Created once on the first DoStart and restarted on each later one, so its Elapsed
        /// handler is attached only once.
        /// </summary>
        private System.Timers.Timer waitTimer=null;

        /// <summary>
        /// Public field that bypasses the property; writing it directly skips the
        /// iPresenterInitState reset done in the setter below.
        /// </summary>
        public bool _bPipeConnected = false;
        /// <summary>
        /// Every assignment, true or false, resets iPresenterInitState to -1. A connect and a later
        /// disconnect therefore both clear any earlier init state.
        /// </summary>
        public bool bPipeConnected
        {
            get
            {
                return _bPipeConnected;
            }
            set
            {
                _bPipeConnected = value;
                this.iPresenterInitState = -1;
            }
        }
        /// <summary>
        /// Set from the child's LIVE_STATE messages. The PresenterLiveStateReq handler and
        /// StopLiveWhenAppExit read it.
        /// </summary>
        public bool bLivingState
        {
            get;
            set;
        }
        public bool bRegiserPush
        {
            get;
            set;
        }
        /// <summary>
        /// DoStart sends ENABLE_REG_GLOBAL_GROUP, the larger value, as lSupportFunctionVersion in
        /// StartArgs.
        /// </summary>
        enum SUPPORTFUNCTION_VERSION
        {
            ENABLE_JIAOYOU_VIDEO = 1000,
            ENABLE_REG_GLOBAL_GROUP = 1001//注册全局广播
        };
        /// <summary>
        /// Starts at -1, and within this class only the bPipeConnected setter writes it, always
        /// back to -1.
        /// </summary>
        public int iPresenterInitState
        {
            get;
            set;
        } = -1;
        /// <summary>
        /// If _initAction throws partway through, the remaining bus registrations and the
        /// experiment-info subscription are skipped without any log.
        /// </summary>
        public ProcessManager()
        {
            try
            {
                _initAction();

                // Each change of the audience experiment info is pushed to the child by
                // DoOnAudienceExperimentInfoChange.
                Zenterix.MessageBus.ExperimentInfo.Instance().ActAudienceExperimentInfoChagnge += DoOnAudienceExperimentInfoChange;
            }
            catch (System.Exception ex)
            {
            }
        }

        /// <summary>
        /// Registers four message-bus handlers. Each wraps its body in try/catch, so a bad message
        /// cannot throw back into the bus.
        /// </summary>
        void _initAction()
        {
            // Request/response style handler: it answers a live-state query by calling the
            // request's own callback right away with the current bLivingState. A null act is
            // skipped through the null-conditional call.
            CommImpl.Impl.RegisterFunc(typeof(Zenterix.MessageBus.CmdPresenter.PresenterLiveStateReq), (obj) =>
            {
                try
                {
                    Zenterix.MessageBus.CmdPresenter.PresenterLiveStateReq state = obj as Zenterix.MessageBus.CmdPresenter.PresenterLiveStateReq;

                    if (state != null)
                    {
                        Zenterix.MessageBus.CmdPresenter.PresenterLiveStateRsp rsp = new Zenterix.MessageBus.CmdPresenter.PresenterLiveStateRsp();
                        rsp.IsLiving = this.bLivingState;
                        state.act?.Invoke(rsp);
                    }
                }
                catch (System.Exception e)
                {
                }
            });

            // A PresenterStopLive message goes through the same stop-and-exit path as closing the
            // app while live.
            CommImpl.Impl.Register(typeof(Zenterix.MessageBus.CmdPresenter.PresenterStopLive), (obj) =>
            {
                try
                {
                    if (obj is Zenterix.MessageBus.CmdPresenter.PresenterStopLive)
                    {
                        StopLiveWhenAppExit();
                    }
                }
                catch (System.Exception e)
                {
                }
            });

            // Reply to the GetDIYActivityRankIdInfoReq that _doGetActivityDIYRank posts. Each
            // entry is copied into the pipe-side type and the whole list is written to the child.
            // The write is not gated on bPipeConnected.
            CommImpl.Impl.Register(typeof(Zenterix.MessageBus.CmdPresenter.GetDIYActivityRankIdInfoRsp), (obj) =>
            {
                try
                {
                    Zenterix.MessageBus.CmdPresenter.GetDIYActivityRankIdInfoRsp data = obj as Zenterix.MessageBus.CmdPresenter.GetDIYActivityRankIdInfoRsp;
                    
                    if (data != null)
                    {
                        List<Zenterix.MessageBus.CmdPresenter.DIYActivityRankIdData> rankIdList = data.rankIdList;

                        ActivityDIYRankId ChannelProtocalResult = new ActivityDIYRankId();
                        ChannelProtocalResult.vActIdList = new List<ActivityDIYRankIdInfo>();
                        // Field names change on the way: iBtnClickJump becomes iIconPage and
                        // sJumpBrowserUrl becomes sJumpUrl. iRankId is narrowed to int. A null
                        // rankIdList throws here and the catch drops the reply.
                        for (var i = 0; i < rankIdList.Count;++i)
                        {
                            ActivityDIYRankIdInfo sortData = new ActivityDIYRankIdInfo();
                            sortData.iRankId = (int)rankIdList[i].iRankId;
                            sortData.sEnterIcon = rankIdList[i].sEnterIcon;
                            sortData.sEnterName = rankIdList[i].sEnterName;
                            sortData.iWeight = rankIdList[i].iWeight;
                            sortData.iIconPage = rankIdList[i].iBtnClickJump;
                            sortData.sJumpUrl = rankIdList[i].sJumpBrowserUrl;
                            ChannelProtocalResult.vActIdList.Add(sortData);
                        }

                        _writePipe?.SendToCPlusProtocal(ChannelProtocalResult);
                        TafLog log = new TafLog("send ActivityDIYRankId to pipe", false);
                        CommImpl.Impl.PostMessage(log);

                    }
                }
                catch (System.Exception e)
                {
                }
            });

            // On any websocket-state notice the current connection state is re-sent to the child.
            CommImpl.Impl.Register(typeof(Zenterix.MessageBus.CmdNet.WsStateNotice), (obj) =>
            {
                try
                {
                    NoticeWSState();
                }
                catch
                {
                }
            });
        }

        /// <summary>
        /// true installs OnAnchorArgsPush as the network layer's anchor push callback; false passes
        /// null to remove it. Either way the choice is logged.
        /// </summary>
        internal void InitAnchorPush(bool bPush)
        {
            try
            {
                if (bPush)
                {
                    NetImpl.Impl.SetAnchorPush(OnAnchorArgsPush);
                }
                else
                {
                    NetImpl.Impl.SetAnchorPush(null);
                }

                TafLog log = new TafLog(String.Format("InitAnchorPush:{0}", bPush), false);
                CommImpl.Impl.PostMessage(log);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Server pushes that arrive while the pipe is not connected are dropped, not queued. The
        /// URI and payload are forwarded unchanged.
        /// </summary>
        void OnAnchorArgsPush(PushArgs args)
        {
            try
            {
                if (!bPipeConnected)
                {
                    return;
                }
                _writePipe?.SendToTafPush(args.lUri, args.vData);
            }
            catch (System.Exception ex)
            {
                TafLog log = new TafLog(ex.Message, true);
                CommImpl.Impl.PostMessage(log);
            }
        }

        /// <summary>
        /// Builds the pipe name from the current tick count plus a random number whose seed is the
        /// ticks modulo 10000. For example, ticks ending in 41234 seed Random(1234), giving a name
        /// like "&lt;ticks&gt;_&lt;n&gt;". The read and write servers share this one name.
        /// </summary>
        void _initPipe()
        {
            try
            {
                Random ran = new Random((int)(DateTime.Now.Ticks % 10000));
                sPipeName = DateTime.Now.Ticks.ToString() + "_" + ran.Next().ToString();
                _readPipe = new ReadPipeServer();
                _readPipe.CreatePipe(sPipeName);

                // Handlers are attached after CreatePipe returns. The connect and read handlers
                // both check that the sender is the current _readPipe.
                _readPipe.EventReadEvent += OnEventReadEvent;
                _readPipe.EventConnected += OnPipeEventConnected;
                _readPipe.EventError += OnPipeEventError;

                _writePipe = new WritePipeServer();
                _writePipe.CreatePipe(sPipeName);

            }
            catch (System.Exception)
            {

            }

        }

        /// <summary>
        /// The write happens only while connected. Several internal handlers below call _writePipe
        /// directly and skip this check.
        /// </summary>
        internal void SendToCPlusProtocal(object obj)
        {
            try
            {
                if (bPipeConnected)
                {
                    _writePipe?.SendToCPlusProtocal(obj);
                }
            }
            catch
            {
            }

        }

        /// <summary>
        /// Handles the first error of a connection only. Once bPipeConnected is false, or after
        /// StopLiveWhenAppExit sets bExit, or during operation shutdown, later errors return early.
        /// </summary>
        void OnPipeEventError(object sender, PipeErrorEventArgs e)
        {
            try
            {
                if (global::MsgBus.CenterInfo.Instance().bOperationShutdown)
                {
                    return;
                }

                if (bExit || !bPipeConnected)
                {
                    return;
                }

                if (sPipeName == e.sPipeName)
                {
                    // Clearing the flag through the property also resets iPresenterInitState and
                    // blocks the gated writes before the write pipe itself is disabled.
                    bPipeConnected = false;

                    if (global::MsgBus.CenterInfo.Instance().bLogined)
                    {
                        EventError?.Invoke(this, null);
                    }

                    _writePipe?.SetCanWrite(false);
                    Dictionary<string,string> Dic =new Dictionary<string,string>();
                    Dic.Add("status","1");
                    if (e != null)
                    {
                        Dic.Add("error_type", e.iErrorType.ToString());
                        Dic.Add("data_length", e.iDataLength.ToString());
                    }
                    // Reports status "1" on the same metric that DoStart reports with status "0"
                    // on each launch. The error type and data length are added as extra
                    // dimensions.
                    ReportQuality("huyapc.anchor.pipeact",Dic);

                    string sLog = String.Format("pipe name={0} is error", e.sPipeName);
                    TafLog log = new TafLog(sLog, true);
                    CommImpl.Impl.PostMessage(log);
                }
            }
            catch (System.Exception ex)
            {
                TafLog log = new TafLog(ex.Message, true);
                CommImpl.Impl.PostMessage(log);
            }
        }

        /// <summary>
        /// Only the read pipe's connect event counts. The wait timer is not stopped here; its
        /// handler checks bPipeConnected, so it stays silent after a successful connect.
        /// </summary>
        void OnPipeEventConnected(object sender, EventArgs e)
        {
            try
            {
                if (sender == _readPipe)
                {
                    bPipeConnected = true;
                    StartupEventArgs args = new StartupEventArgs();
                    args.bStartup = bPipeConnected;
                    EventProcessStartup?.Invoke(this,args);

                    // The child is told the websocket state as soon as it connects, so it does not
                    // have to wait for the next WsStateNotice.
                    NoticeWSState();

                    TafLog log = new TafLog("Pipe Is Connected", false);
                    CommImpl.Impl.PostMessage(log);

                }
            }
            catch (System.Exception ex)
            {
                TafLog log = new TafLog(ex.Message, true);
                CommImpl.Impl.PostMessage(log);
            }
        }

        /// <summary>
        /// Each read buffer holds one UniPacket starting at offset 0. Its body is turned into a
        /// PipeProtocol, and iUri chooses between a network request and a child-to-host command.
        /// Unknown tags are ignored, and decode failures are logged.
        /// </summary>
        void OnEventReadEvent(System.Object sender, PipeReadEventArgs e)
        {
            try
            {
                if (sender != _readPipe)
                {
                    return;
                }

                UniPacket pack = new UniPacket();
                pack.Decode(e.byteBuf,0);

                PipeProtocol obj = WupHelper.PacketToResp<PipeProtocol>(pack);
                PipeProtocolTag tag = (PipeProtocolTag)obj.iUri;
                switch (tag)
                {
                    case PipeProtocolTag.PipeProtocol_TafReq:
                        this._DoTafReq(obj);
                        break;

                    case PipeProtocolTag.PipeProtocol_ProcessToCSharp:
                        this._DoProcessToCSharp(obj);
                        break;
                    default:
                        break;
                }
            }
            catch (System.Exception ex)
            {
                TafLog log = new TafLog(ex.Message, true);
                CommImpl.Impl.PostMessage(log);                
            }
        }

        /// <summary>
        /// Closes only the read pipe. Clearing _process makes ProcessIsActive return false; nothing
        /// here stops the child process.
        /// </summary>
        public void Dispose()
        {
            try
            {
                if (_readPipe != null)
                {
                    _readPipe.close();
                    _readPipe = null;
                }
                if (_process != null)
                {
                    _process = null;
                }
            }
            catch (System.Exception ex)
            { }
        }
        /// <summary>
        /// With a handle already set, the launch runs on the caller's thread. Otherwise a pool
        /// thread checks twice, 300 ms apart (about 600 ms in all), and then launches anyway, even
        /// if hClientWnd is still zero, in which case hWnd 0 is sent.
        /// </summary>
        public void Start(string sExePath)
        {
            try
            {
                if (this.hClientWnd != System.IntPtr.Zero)
                {
                    this.DoStart(sExePath);
                }
                else
                {
                    ThreadPool.QueueUserWorkItem((state) =>
                    {
                        try
                        {
                        
                            for (int i = 0; i < 2; ++i)
                            {
                                Thread.Sleep(300);
                                if (this.hClientWnd != System.IntPtr.Zero)
                                {
                                    this.DoStart(sExePath);
                                    return;
                                }
                            }
                            this.DoStart(sExePath);
                        
                        }
                        catch
                        {
                        }
                    });
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Order matters: _initPipe must run first because StartArgs reads _readPipe.sPipeName.
        /// bPipeConnected is cleared before Process.Start so that the timer and the pipe events see
        /// this launch's state. If _initPipe failed silently, _readPipe is null and the outer catch
        /// logs the start error.
        /// </summary>
        private void DoStart(string sExePath)
        {
            try
            {
                _initPipe();

                StartArgs args = new StartArgs
                {
                    lUid = global::MsgBus.CenterInfo.Instance().UserId(false).lUid,
                    lTid = lTid,
                    lSid = lSid,
                    sNick = global::MsgBus.CenterInfo.Instance().FuncGetUserName(),
                    hWnd = this.hClientWnd.ToInt64(),
                    sReadPipeName = _readPipe.sPipeName,
                    sWritePipeName = _readPipe.sPipeName, // read and write pipe one name for server
                    sAudVersion = Assembly.GetEntryAssembly().GetName().Version.ToString(),
                    sPCType = "pc_exe",
                    sYYVersion = "YY:" + AnchorViewModel.sYYVersion + "; YYSDK:" + AnchorViewModel.sYYSDKVersion,
                    sTamplateVersion = AnchorViewModel.sTamplateVersion,
                    vExpInfo = Zenterix.MessageBus.ExperimentInfo.Instance().AudienceExpInfo,
                    lSupportFunctionVersion = (long)SUPPORTFUNCTION_VERSION.ENABLE_REG_GLOBAL_GROUP
                };
                // The whole StartArgs object is serialized and base64-encoded into a single
                // command-line argument for the child.
                string cmdLine = Zenterix.AnchorFrame.TafLocal.Func.ProtocalConverter.ConvertToBase64<StartArgs>(args);

                bPipeConnected = false;
                _process = Process.Start(sExePath, cmdLine);
                if (waitTimer == null)
                {
                    waitTimer = new System.Timers.Timer();
                    // System.Timers.Timer raises Elapsed on a thread-pool thread, so
                    // EventProcessStartup with bStartup false reaches its subscribers off the UI
                    // thread. AutoReset false makes it fire at most once per Start call.
                    waitTimer.Interval = 6000;
                    waitTimer.AutoReset = false;
                    waitTimer.Elapsed += (object s, System.Timers.ElapsedEventArgs elapsedArgs) =>{ 
                     // timeout process startup failed
                     if (!bPipeConnected)
                     {
                        StartupEventArgs e = new StartupEventArgs();
                        e.bStartup = bPipeConnected;
                        EventProcessStartup?.Invoke(this, e);

                     }
                    };
                    
                }
                this.waitTimer?.Start();
                
                // Status "0" marks a launch attempt; OnPipeEventError reports status "1" on the
                // same metric.
                Dictionary<string,string> Dic= new Dictionary<string,string>();
                Dic.Add("status", "0");
                ReportQuality("huyapc.anchor.pipeact",Dic);

                var log = string.Format("start live oexp={0}, handle:{1}", Zenterix.MessageBus.ExperimentInfo.Instance().sAudienceExpInfoString, args.hWnd);
                CommImpl.Impl.PostMessage(new TafLog(log, false));

            }
            catch (System.Exception ex)
            {
                var log = string.Format("start live error:{0}", ex.Message.ToString());
                CommImpl.Impl.PostMessage(new TafLog(log, true));
            }
        }

        /// <summary>
        /// Raw SDK bytes are sent without checking bPipeConnected. The write pipe decides what
        /// happens when it cannot write.
        /// </summary>
        public void SendToServiceData(List<byte> vData)
        {
            try
            {
                _writePipe?.SendWithSDKToService(vData);
            }
            catch
            {
            }
        }
        /// <summary>
        /// The message id is boxed as the work-item state and read back with Int32.Parse, so the
        /// caller does not wait for the pipe write. Separate calls run as separate work items and
        /// may reach the pipe in any order.
        /// </summary>
        public void NoticeWindowMessage(int iMsg)
        {
            try
            {
                ThreadPool.QueueUserWorkItem((state) =>
                {
                    try
                    {
                        NoticeWindow notiData = new NoticeWindow();
                        notiData.lMsg = Int32.Parse(state.ToString());
                        _writePipe?.SendToCPlusProtocal(notiData);
                    }
                    catch (Exception ex)
                    {
                    }
                }, iMsg);
            }
            catch (Exception ex)
            { }
        }

        /// <summary>
        /// Unwraps two layers: PipeProtocol.vData holds a local TafReq, and that TafReq's vData
        /// holds the raw request packet. MakeupPacket rebuilds the packet from those bytes. Empty
        /// data at either layer is logged and dropped with no reply to the child.
        /// </summary>
        void _DoTafReq(PipeProtocol obj)
        {
            try
            {
                if (obj == null || obj.vData == null || obj.vData.Count == 0)
                {
                    TafLog log = new TafLog("presenter data is empty", true);
                    CommImpl.Impl.PostMessage(log);
                    return;
                }

                Zenterix.AnchorFrame.TafLocal.TafReq rspReq = WupHelper.ByteToResp<Zenterix.AnchorFrame.TafLocal.TafReq>(obj.vData.ToArray());
                if (rspReq == null || rspReq.vData == null || rspReq.vData.Count == 0)
                {
                    TafLog log = new TafLog("presenter data deserialized failed", true);
                    CommImpl.Impl.PostMessage(log);
                    return;
                }

                Zenterix.MessageBus.CmdNet.TafReq reqCmd = new Zenterix.MessageBus.CmdNet.TafReq();
                reqCmd.Pack = WupHelper.MakeupPacket(rspReq.vData.ToArray());
                // TempObj carries the child's original request through the network layer, and it
                // comes back as objAct in act3. This is how the callback recovers iReqId, iReqMode
                // and sFuncName.
                reqCmd.TempObj = rspReq;
                reqCmd.iTimeoutTime = GlobalAppSetting.Instance().iNetTimeout;
                reqCmd.act3 = delegate (UniPacket pack, Object objAct, Int32 iCode)
                {
                    try
                    {
                        Zenterix.AnchorFrame.TafLocal.TafReq req = objAct as Zenterix.AnchorFrame.TafLocal.TafReq;
                        if (req == null)
                        {
                            return;
                        }

                        int oldReqId = 0;

                        Zenterix.AnchorFrame.TafLocal.TafRsp rsp = new Zenterix.AnchorFrame.TafLocal.TafRsp();
                        rsp.iReqId = req.iReqId;
                        rsp.iReqMode = req.iReqMode;
                        rsp.sFuncName = req.sFuncName;

                        // The reply packet's RequestId is overwritten with the child's iReqId so
                        // the child can match it to its own request. The network-side id is kept
                        // only for the log.
                        if (pack != null)
                        {
                            oldReqId = pack.RequestId;
                            pack.RequestId = req.iReqId;
                            rsp.vData = pack.Encode().ToList();
                        }
                        else
                        {
                            UniPacket tmp = new UniPacket();
                            tmp.RequestId = req.iReqId;
                            tmp.FuncName = req.sFuncName;
                            tmp.ServantName = "defaultServantName";
                            byte[] rspBuff = tmp.Encode();
                            if (rspBuff != null)
                            {
                                rsp.vData = rspBuff.ToList();
                            }
                        }

                        rsp.iRetCode = (int)iCode;
                        if (iCode < 0)
                        {
                            rsp.iRetCode = iCode;
                        }

                        // A reply that arrives after the pipe has dropped is logged but never
                        // delivered.
                        if (this.bPipeConnected)
                        {
                            _writePipe?.SendToPipeProtocal(rsp);
                        }


                        string log = string.Format("send server rsp to presenter: reqid={0},funcname={1},server={2},ret code:{3}, local reqid:{4},bPipeConnected={5}", req.iReqId, req.sFuncName, reqCmd.Pack.ServantName, iCode, oldReqId, this.bPipeConnected);
                        CommImpl.Impl.PostMessage(new TafLog(log, false));
                    }
                    catch (System.Exception e)
                    {
                        TafLog log = new TafLog(e.Message, true);
                        CommImpl.Impl.PostMessage(log);
                    }

                };
                // The child's numeric request mode is cast straight to ReqModeTag, so both sides
                // must use the same numbering.
                reqCmd.eReqMode = (Zenterix.MessageBus.CmdNet.TafReq.ReqModeTag)rspReq.iReqMode;
                NetImpl.Impl.NetRequest(reqCmd);

                string strLog = string.Format("send presenter req to server: reqid={0}, funcname={1}, mode={2}", rspReq.iReqId, reqCmd.Pack.FuncName, rspReq.iReqMode);
                CommImpl.Impl.PostMessage(new TafLog(strLog, false));
            }
            catch (System.Exception ex)
            {
                TafLog log = new TafLog(ex.Message, true);
                CommImpl.Impl.PostMessage(log); 
            }
        }

        /// <summary>
        /// Second-level decode: PipeProtocol.vData holds a ProessToCSharp whose iUri picks the
        /// handler. Most handlers check iUri again and decode rsp.vData into their own type.
        /// </summary>
        void _DoProcessToCSharp(PipeProtocol obj)
        {
            try
            {
                Zenterix.AnchorFrame.TafLocal.ProessToCSharp rsp = WupHelper.ByteToResp<Zenterix.AnchorFrame.TafLocal.ProessToCSharp>(obj.vData.ToArray());
                ProcessToCSharpTag tag = (ProcessToCSharpTag)rsp.iUri;

                switch (tag)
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
                    // SDK_SERVICE_RSP passes the whole ProessToCSharp bytes (obj.vData), not
                    // rsp.vData, so _doSdkServiceRsp decodes the outer packet a second time.
                    case ProcessToCSharpTag.SDK_SERVICE_RSP:
                        _doSdkServiceRsp(rsp.iUri, obj.vData);
                        break;

                    case ProcessToCSharpTag.UPDATE_EXPERIMENT_INFO1:
                        _presenterUpdateAudienceExpInfo(rsp);
                        break;
                    case ProcessToCSharpTag.GET_BUSINESS_CONFIG:        // C++需要拿配置信息             
                        _doGetBusinessConfigs(rsp);
                        break;
               // 模板切换
               case ProcessToCSharpTag.CHANGE_TEMPLATE_TYPE:
                    _doChangeTamplateToLive(rsp.iUri, rsp.vData);
                    break;

               case ProcessToCSharpTag.REG_GLOBAL_GROUP:
                    _doRegGlobalGroup(rsp);
                    break;

                case ProcessToCSharpTag.INIT_STATE:
                    _presenterInitState(rsp);
                    break;

                default:
                    break;
                }


            }
            catch (System.Exception ex)
            {
            }
        }
        /// <summary>
        /// Has no try/catch of its own; a decode exception goes to _DoProcessToCSharp's catch, and
        /// then NoticeWSState below is not reached.
        /// </summary>
        void _presenterInitState(ProessToCSharp rsp)
        {
            var state = WupHelper.ByteToResp<ModuleInitState>(rsp.vData.ToArray());
            if(state !=null)
            {
                CommImpl.Impl.PostMessage(new TafLog(String.Format("_presenterInitState:state.iState= {0},sVersion={1}", state.iState, state.sVersion), false));
                global::MsgBus.CenterInfo.Instance().sCurrentAnchorVersion = state.sVersion;
                AnchorViewModel.Instance().iAnchorInitState = state.iState;
            }
            else
            {
                // An undecodable packet clears the stored anchor version and leaves
                // AnchorViewModel.iAnchorInitState unchanged.
                global::MsgBus.CenterInfo.Instance().sCurrentAnchorVersion = "";
                CommImpl.Impl.PostMessage(new TafLog("_presenterInitState: unknow packet.", true));
            }
            // After init-state handling the child receives the websocket state again.
            NoticeWSState();
        }
        /// <summary>
        /// Turns the child's request into a bus request with the anchor's pid/tid/sid/room/game
        /// ids. The answer comes back as GetDIYActivityRankIdInfoRsp, which the _initAction handler
        /// writes back to the child.
        /// </summary>
        void _doGetActivityDIYRank(ProessToCSharp rsp)
        {
            try
            {
                if (rsp != null && rsp.iUri == (Int64)(ProcessToCSharpTag.GET_ACTIVITY_DIY_RANKID_INFO))
                {
                    TafLog log = new TafLog("GET_ACTIVITY_DIY_RANKID_INFO", false);
                    CommImpl.Impl.PostMessage(log);

                    ActivityDIYReq rankIdInfo = WupHelper.ByteToResp<ActivityDIYReq>(rsp.vData.ToArray());
                    if (rankIdInfo != null)
                    {
                        Zenterix.MessageBus.CmdPresenter.GetDIYActivityRankIdInfoReq req = new Zenterix.MessageBus.CmdPresenter.GetDIYActivityRankIdInfoReq();

                        req.anchorPid = rankIdInfo.lPid;
                        req.anchorTid = rankIdInfo.lTid;
                        req.anchorSid = rankIdInfo.lSid;
                        req.anchorRoomId = rankIdInfo.lRoomId;
                        req.anchorGameId = rankIdInfo.iGameId;

                        CommImpl.Impl.PostMessage(req);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Posts a bus request to open the rank dialog for the rank id the child sent. Nothing is
        /// written back to the pipe.
        /// </summary>
        void _doShowActivityDIYRankDlg(ProessToCSharp rsp)
        {
            try
            { 
                if (rsp != null && rsp.iUri == (Int64)(ProcessToCSharpTag.OPEN_ACTIVITY_DIY_RANK_DLG))
                {
                    TafLog log = new TafLog("OPEN_ACTIVITY_DIY_RANK_DLG", false);
                    CommImpl.Impl.PostMessage(log);

                    OpenActivityDIYRankDlg rankDlgInfo = WupHelper.ByteToResp<OpenActivityDIYRankDlg>(rsp.vData.ToArray());
                    if (rankDlgInfo != null)
                    {
                        Zenterix.MessageBus.CmdPresenter.OpenActivityDIYRankDlgReq req = new Zenterix.MessageBus.CmdPresenter.OpenActivityDIYRankDlgReq();
                        req.rankId = rankDlgInfo.iRankId;

                        CommImpl.Impl.PostMessage(req);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// FuncGetOTP is a delegate that may not be set. When it is missing or returns null, the
        /// child gets no reply at all.
        /// </summary>
        void _doGetToken()
        {
            try
            {
                if (global::MsgBus.CenterInfo.Instance().FuncGetOTP == null)
                {
                    return;
                }
                global::MsgBus.Login.OTPInfo otp = global::MsgBus.CenterInfo.Instance().FuncGetOTP();
                if (otp != null)
                {
                    TokenRsp rsp = new TokenRsp();
                    rsp.sToken = otp.sToken;
                    rsp.iTokenType = otp.iTokenType;

                    _writePipe?.SendToCPlusProtocal(rsp);
                }
            }
            catch (System.Exception ex)
            {
                TafLog log = new TafLog(ex.Message, true);
                CommImpl.Impl.PostMessage(log);                
            }
        }

        /// <summary>
        /// Replies with the logged-in uid and nickname read from CenterInfo at the time of the
        /// request.
        /// </summary>
        void _doGetUserInfo()
        {
            try
            {
                
                TafLog l = new TafLog("presenter req userinfo", false);
                CommImpl.Impl.PostMessage(l);

                PresenterInfo info = new PresenterInfo();
                info.lUid = global::MsgBus.CenterInfo.Instance().UserId(false).lUid;
                info.sNick = global::MsgBus.CenterInfo.Instance().FuncGetUserName();
                _writePipe?.SendToCPlusProtocal(info);

                var log = string.Format("back presenter userinfo: uid={0}, nick={1}", info.lUid, info.sNick);
                CommImpl.Impl.PostMessage(new TafLog(log, false));
            }
            catch
            {
            }
        }

        /// <summary>
        /// Any non-zero state counts as living; for example state 2 sets bLivingState true and
        /// state 0 sets it false. Room game/tid/sid go into CenterInfo only when living. iCurGameId
        /// and iRoomSourceType are updated in both cases, and the event and the PresenterLiveInfo
        /// are sent on every message.
        /// </summary>
        void _doLiveState(ProessToCSharp rsp)
        {
            try
            {
                if (rsp != null && rsp.iUri == (Int64)(ProcessToCSharpTag.LIVE_STATE))
                {
                    LiveState obj = WupHelper.ByteToResp<LiveState>(rsp.vData.ToArray());
                    if (obj == null)
                    {
                        return;
                    }

                    this.bLivingState = obj.state == 0? false : true;
                    if (this.bLivingState)
                    {
                        global::MsgBus.CenterInfo.Instance().iRoomGameID = (int)obj.iGameId;
                        global::MsgBus.CenterInfo.Instance().lRoomTid = lTid;
                        global::MsgBus.CenterInfo.Instance().lRoomSid = lSid;
                    }
                    LivingStateEventArgs eventArg = new LivingStateEventArgs();
                    eventArg.bLiving = this.bLivingState;
                    EventLivingState?.Invoke(this, eventArg);

                    AnchorViewModel.Instance().iCurGameId = (int)obj.iGameId;

                    var state = new Zenterix.MessageBus.CmdPresenter.PresenterLiveInfo()
                    {
                        IsLiving = this.bLivingState,
                        lPid = global::MsgBus.CenterInfo.Instance().UserId(false).lUid,
                        lTid = lTid,
                        lSid = lSid,
                        lLiveId = obj.liveId,
                        iSourceType = (int)obj.iSourceType,
                        iGameId = (int)obj.iGameId
                    };
                    global::MsgBus.CenterInfo.Instance().iRoomSourceType = state.iSourceType;

                    CommImpl.Impl.PostMessage(state);
                }

            }
            catch
            {
            }
        }

        /// <summary>
        /// Adopts the child's tid/sid as this object's and CenterInfo's room ids, with the
        /// logged-in uid as room pid. A non-zero iRegState means register, and zero means
        /// unregister.
        /// </summary>
        void _doRegChannel(ProessToCSharp rsp)
        {
            try
            {
                if (rsp != null && rsp.iUri == (Int64)(ProcessToCSharpTag.REG_CHANNEL_MSG))
                {
                    RegChannel regObj = WupHelper.ByteToResp<RegChannel>(rsp.vData.ToArray());
                    if (regObj != null)
                    {
                        this.lTid = regObj.lTid;
                        this.lSid = regObj.lSid;

                        global::MsgBus.CenterInfo.Instance().lRoomPid = global::MsgBus.CenterInfo.Instance().UserId(false).lUid;
                        global::MsgBus.CenterInfo.Instance().lRoomTid = regObj.lTid; ;
                        global::MsgBus.CenterInfo.Instance().lRoomSid = regObj.lSid;

                        string sLog = "";
                        string time = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss:fff");
               
			            // A non-empty group list registers those groups. Otherwise the live and
			            // chat channels are registered by uid. In the log, groups ["a","b"] are
			            // written as " a  b ".
			            if(regObj.vGroupId !=null && regObj.vGroupId.Count > 0)
                        {
                            NetImpl.Impl.WsRegGroup(regObj.vGroupId, regObj.iRegState == 0 ? false : true);
                            string bufGroupId = "";
                            foreach (string reg in regObj.vGroupId)
                            {
                                bufGroupId += string.Format(" {0} ", reg);
                            }

                            sLog = string.Format("presenter reg channel state:{0} ,with Group {1}, start time:{2}", regObj.iRegState, bufGroupId, time);
                        }
			            else
                        {
                            NetImpl.Impl.WsRegLiveAndChat(global::MsgBus.CenterInfo.Instance().UserId(false).lUid, regObj.iRegState == 0 ? false : true);
                            sLog = string.Format("presenter reg channel with Uid {0}", global::MsgBus.CenterInfo.Instance().UserId(false).lUid);
                        }
                        TafLog log = new TafLog(sLog, false);
                        CommImpl.Impl.PostMessage(log);
                    }
                }
            }
            catch (System.Exception ex)
            {
                TafLog log = new TafLog(ex.Message, true);
                CommImpl.Impl.PostMessage(log);
            }
        }

        /// <summary>
        /// Token type is fixed at 1, and the reply is sent even if FuncGetWebtoken returns null or
        /// empty.
        /// </summary>
        void _doGetWebToken()
        {
            try
            {
                string token = global::MsgBus.CenterInfo.Instance().FuncGetWebtoken();
                WebTokenRsp rsp = new WebTokenRsp();
                rsp.iTokenType = 1;
                rsp.sWebToken = token;
                _writePipe?.SendToCPlusProtocal(rsp);

                TafLog log = new TafLog("presenter req webtoken", false);
                CommImpl.Impl.PostMessage(log);
            }
            catch (System.Exception ex)
            {
            }
        }

        /// <summary>
        /// Events with an empty context are dropped; otherwise the context string becomes the bus
        /// event key.
        /// </summary>
        void _doReportEvent(ProessToCSharp rsp)
        {
            try
            {
                if (rsp != null && rsp.iUri == (Int64)(ProcessToCSharpTag.REPORT_PRESENTER_EVENT))
                {
                    ReportPresenterEvent re = WupHelper.ByteToResp<ReportPresenterEvent>(rsp.vData.ToArray());
                    if (re != null && !String.IsNullOrEmpty(re.sContext))
                    {
                        Zenterix.MessageBus.CmdReport.ReportEvent reportEvent = new Zenterix.MessageBus.CmdReport.ReportEvent();
                        reportEvent.sEventKey = re.sContext;
                        CommImpl.Impl.PostMessage(reportEvent);
                    }
                }
            }
            catch (System.Exception ex)
            {
            }

        }

        /// <summary>
        /// Posts a bus request to show the week-star rank; nothing is returned to the child.
        /// </summary>
        void _doShowWeekStarRank()
        {
            try
            {
                Zenterix.MessageBus.CmdWatchView.ShowWeekStarRankForAnchorSide ev = new Zenterix.MessageBus.CmdWatchView.ShowWeekStarRankForAnchorSide();
                CommImpl.Impl.PostMessage(ev);

                TafLog log = new TafLog("ShowWeekStarRank", false);
                CommImpl.Impl.PostMessage(log);
            }
            catch
            {
            }
        }
        /// <summary>
        /// Posts a bus request to open the video manager; nothing is returned to the child.
        /// </summary>
        void _doShowVideoManager()
        {
            try
            {
                Zenterix.MessageBus.CmdVideoMgr.OpenVideoMgr ev = new Zenterix.MessageBus.CmdVideoMgr.OpenVideoMgr();
                CommImpl.Impl.PostMessage(ev);

                TafLog log = new TafLog("ShowVideoManager", false);
                CommImpl.Impl.PostMessage(log);
            }
            catch
            {
            }
        }

         /// <summary>
         /// Registers or unregisters one named global websocket group; a non-zero iRegState means
         /// register. A missing or empty group name is ignored without a log.
         /// </summary>
         void _doRegGlobalGroup(ProessToCSharp rsp)
        {
            try
            {
                if(rsp == null || rsp.iUri != (Int64)(ProcessToCSharpTag.REG_GLOBAL_GROUP))
                {
                    return;
                }

                RegGlobalGroup obj = WupHelper.ByteToResp<RegGlobalGroup>(rsp.vData.ToArray());
                if(obj == null || String.IsNullOrEmpty(obj.sGroupName))
                {
                    return;
                }

                NetImpl.Impl.WsRegGlobalGroup(obj.sGroupName, obj.iRegState == 0 ? false : true);

                string log = string.Format("presenter req reg global group: group_name={0}, register={1}", obj.sGroupName, obj.iRegState);
                CommImpl.Impl.PostMessage(new TafLog(log, false));

            }
            catch
            {
            }
        }

        /// <summary>
        /// The source type is written to CenterInfo before any message is posted, so receivers read
        /// the new value. Source type 10 switches the side panel to the JiaoYouLiving activity with
        /// the room ids; any other value switches to AnchorLiving and posts an AnchorLiving notice.
        /// </summary>
        void _doChangeTamplateToLive(Int64 iUri, List<byte> vData)
        {
            try
            {
                ChangeTemplate changeTemplate = WupHelper.ByteToResp<ChangeTemplate>(vData.ToArray());
                if (changeTemplate != null)
                {
                    Zenterix.MessageBus.CmdPage.AnchorChangeLiveType changeType = new Zenterix.MessageBus.CmdPage.AnchorChangeLiveType();
                    changeType.lGameId = changeTemplate.lGameId;
                    changeType.lSourceType = changeTemplate.lSourceType;

                    //新增，模板切换后立马更新了CenterInfo 里面的房间类型，所以之前用public CommentSetting(long iRoomGameID, long iRoomSourceType ,bool bAnchorPortrait = false)
                    //构造函数创建对象的地方需要重新判断了 比如：CommentDocView comment = new CommentDocView(CenterInfo.Instance().iRoomGameID, CenterInfo.Instance().iRoomSourceType, anchorPortrait);
                    global::MsgBus.CenterInfo.Instance().iRoomSourceType = (int)changeTemplate.lSourceType;

                    if (changeType.lSourceType == 10)
                    {
                        global::MsgBus.LocalComm.CommActivity comm = new global::MsgBus.LocalComm.CommActivity();
                        comm.iActivityType = global::MsgBus.LocalComm.CommActivity.ActivityType.JiaoYouLiving;

                        // The room ids are serialized into jiaoyou.vData as a PresenterIDInfo with
                        // bIsLiving true, because the template switch happens while live.
                        ModuleInterface.PresenterIDInfo id = new ModuleInterface.PresenterIDInfo();
                        id.lUid = changeTemplate.lUid;
                        id.lTid = changeTemplate.lTid;
                        id.lSid = changeTemplate.lSid;
                        id.lRoomId = changeTemplate.lRoomId;
                        id.lYYIM = changeTemplate.lYYIM;
                        id.bHasVideo = changeTemplate.bHasVideo;
                        id.lSourceType = changeTemplate.lSourceType;
                        id.lGameId = changeTemplate.lGameId;
                        id.bIsLiving = true;

                        global::MsgBus.LocalComm.JiaoYouRoom jiaoyou = new global::MsgBus.LocalComm.JiaoYouRoom();
                        jiaoyou.bAnchor = true;
                        jiaoyou.lPid = changeTemplate.lUid; ;
                        jiaoyou.lTid = changeTemplate.lTid;
                        jiaoyou.lSid = changeTemplate.lSid;
                        jiaoyou.bLiving = true; 

                        jiaoyou.vData = WupHelper.RespToBytes<ModuleInterface.PresenterIDInfo>(id).ToList();

                        // Both key/value pairs go out in one PostMessage call, so the activity
                        // change and its room data arrive together.
                        global::MsgBus.LocalCommImpl.Instance().PostMessage(new KeyValuePair<global::MsgBus.LocalCommDefine, object>[] {
                                                                        new KeyValuePair<global::MsgBus.LocalCommDefine, object>(global::MsgBus.LocalCommDefine.COMM_SIDE_ACTIVITY_CHANGE, comm),
                                                                        new KeyValuePair<global::MsgBus.LocalCommDefine, object>(global::MsgBus.LocalCommDefine.COMM_SIDE_JIAOYOUIDINFO, jiaoyou) });

                    }
                    else
                    {
                        global::MsgBus.LocalComm.CommActivity comm = new global::MsgBus.LocalComm.CommActivity();
                        comm.iActivityType = global::MsgBus.LocalComm.CommActivity.ActivityType.AnchorLiving;

                        global::MsgBus.LocalComm.CommAnchor anchorConfig = new global::MsgBus.LocalComm.CommAnchor();

                        global::MsgBus.LocalCommImpl.Instance().PostMessage(new KeyValuePair<global::MsgBus.LocalCommDefine, object>[] {
                                                                        new KeyValuePair<global::MsgBus.LocalCommDefine, object>(global::MsgBus.LocalCommDefine.COMM_SIDE_ACTIVITY_CHANGE, comm),
                                                                        new KeyValuePair<global::MsgBus.LocalCommDefine, object>(global::MsgBus.LocalCommDefine.COMM_SIDE_ANCHOR_CONFIG, anchorConfig) });

                        Zenterix.MessageBus.CmdPage.Notice.AnchorLiving anLiving = new Zenterix.MessageBus.CmdPage.Notice.AnchorLiving();
                        anLiving.bAnchorLiving = true;
                        CommImpl.Impl.PostMessage(anLiving);

                    }

                    TafLog otspLog = new TafLog(String.Format("切换模板 iUri = {0},lGameId= {1},lSourceType={2}", iUri, changeTemplate.lGameId, changeTemplate.lSourceType), false);
                    CommImpl.Impl.PostMessage(otspLog);

                }
                else
                {
                    // An undecodable packet is logged without the error flag and changes no state.
                    TafLog errLog = new TafLog(String.Format("Waring iUri = {0} ,数据解析不了.", iUri), false);
                    CommImpl.Impl.PostMessage(errLog);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Builds nested envelopes from the inside out: EnableFunction(true) goes into
        /// ActionReq.param, ActionReq into SDKService.vData (websocket protocol URI, request id 0),
        /// SDKService into ProcessToCPlus.vData (SEND_SDK_TO_SERVER), and ProcessToCPlus into
        /// SdkServiceOpReq. The result is posted on the bus, not written to the pipe.
        /// </summary>
        void _answerEnableJiaoyouLive()
        {
            ModuleInterface.EnableFunction nv = new ModuleInterface.EnableFunction();
            nv.bEnale = true;

            ActionReq req = new ActionReq();
            req.iAction = (int)AnchorProtoAction.REQUEST_ENABLE_JIAOYOU_LIVE;
            req.actionContext = "";
            req.param = WupHelper.RespToBytes<ModuleInterface.EnableFunction>(nv).ToList();

            ModuleInterface.SDKService req2 = new ModuleInterface.SDKService();
            req2.iUri = (long)PipeProtocolTag.PipeProtocol_WebsocketProtocal;
            req2.iReqId = 0;
            req2.vData = WupHelper.RespToBytes<ModuleInterface.ActionReq>(req).ToList();

            ProcessToCPlus send = new ProcessToCPlus();
            send.iUri = (int)ProcessToCPlusTag.SEND_SDK_TO_SERVER;
            send.vData = WupHelper.RespToBytes<ModuleInterface.SDKService>(req2).ToList();

            Zenterix.MessageBus.CmdJiaoYou.SdkServiceOpReq cmd = new Zenterix.MessageBus.CmdJiaoYou.SdkServiceOpReq();
            cmd.vData = WupHelper.RespToBytes<ProcessToCPlus>(send).ToList();

            CommImpl.Impl.PostMessage(cmd);
        }

        /// <summary>
        /// vData is the full ProessToCSharp payload. It is unwrapped down to the inner ActionRsp to
        /// look for the two jiaoyou actions, while the untouched bytes are forwarded as
        /// SdkServiceOpRsp at the end. A decode failure anywhere skips that forward.
        /// </summary>
        private void _doSdkServiceRsp(Int64 iUri, List<byte> vData)
        {
            try
            {
                ProessToCSharp packet = WupHelper.ByteToResp<ProessToCSharp>(vData.ToArray());

                Zenterix.MessageBus.CmdJiaoYou.SdkServiceOpRsp cmd = new Zenterix.MessageBus.CmdJiaoYou.SdkServiceOpRsp();
                cmd.vData = vData;

                ModuleInterface.SDKService sdkProtocol = WupHelper.ByteToResp<ModuleInterface.SDKService>(packet.vData.ToArray());

                ModuleInterface.ActionRsp actionRsp = WupHelper.ByteToResp<ModuleInterface.ActionRsp>(sdkProtocol.vData.ToArray());
                if (actionRsp.iAction == (int)AnchorProtoAction.REQUEST_ENABLE_JIAOYOU_LIVE)
                {
                    _answerEnableJiaoyouLive();
                }
                else if (actionRsp.iAction == (int)AnchorProtoAction.GET_JIAOYOU_ROOM)
                {
                    // A room answer sets source type 10 and replies with the enable request. It
                    // then stores the room's pid/tid/sid/room/game ids in CenterInfo and switches
                    // the activity with bLiving false, passing the raw param bytes as the room
                    // data.
                    global::MsgBus.CenterInfo.Instance().iRoomSourceType = 10;

                    _answerEnableJiaoyouLive();

                    ModuleInterface.PresenterIDInfo jiaoyouRoom = null;
                    jiaoyouRoom = WupHelper.ByteToResp<ModuleInterface.PresenterIDInfo>(actionRsp.param.ToArray());
                    global::MsgBus.CenterInfo.Instance().lRoomPid = jiaoyouRoom.lUid;
                    global::MsgBus.CenterInfo.Instance().lRoomTid = jiaoyouRoom.lTid;
                    global::MsgBus.CenterInfo.Instance().lRoomSid = jiaoyouRoom.lSid;
                    global::MsgBus.CenterInfo.Instance().lRoomID = jiaoyouRoom.lRoomId;

                    global::MsgBus.CenterInfo.Instance().iRoomGameID = (int)jiaoyouRoom.lGameId;
                    global::MsgBus.LocalComm.CommActivity comm = new global::MsgBus.LocalComm.CommActivity();
                    comm.iActivityType = global::MsgBus.LocalComm.CommActivity.ActivityType.JiaoYouLiving;

                    global::MsgBus.LocalComm.JiaoYouRoom roomData = new global::MsgBus.LocalComm.JiaoYouRoom();
                    roomData.bAnchor = true;
                    roomData.lPid = jiaoyouRoom.lUid;
                    roomData.lTid = jiaoyouRoom.lTid;
                    roomData.lSid = jiaoyouRoom.lSid;
                    roomData.bLiving = false;
                    roomData.vData = actionRsp.param;
                    global::MsgBus.LocalCommImpl.Instance().PostMessage(new KeyValuePair<global::MsgBus.LocalCommDefine, object>[] {
                                                                    new KeyValuePair<global::MsgBus.LocalCommDefine, object>(global::MsgBus.LocalCommDefine.COMM_SIDE_ACTIVITY_CHANGE, comm),
                                                                    new KeyValuePair<global::MsgBus.LocalCommDefine, object>(global::MsgBus.LocalCommDefine.COMM_SIDE_JIAOYOUIDINFO, roomData) });
                }

                CommImpl.Impl.PostMessage(cmd);
            }
            catch
            {
            }
        }
        // 关闭APP时退出到最外层, 但是仍然在直播状态, 则类同点击了停止直播
        void StopLiveWhenAppExit()
        {
            try
            {
                // Does nothing when not living, so exit handling is left to other code in that
                // case.
                if (!this.bLivingState)
                {
                    return;
                }

                // bExit is set before StopLive is sent, so pipe errors caused by the child
                // shutting down are ignored by OnPipeEventError.
                bExit = true;

                TafLog log = new TafLog("User Close App!", false);
                CommImpl.Impl.PostMessage(log);

                StopLive stop = new StopLive();
                stop.state = 0;
                _writePipe?.SendToCPlusProtocal(stop);

                // The 2-second sleep runs before Environment.Exit(0), so the StopLive message has
                // that long to reach the child. The exit itself is dispatched to the UI thread.
                ThreadPool.QueueUserWorkItem((obj) =>
                {
                    Thread.Sleep(2000);
                    GalaSoft.MvvmLight.Threading.DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        try
                        {
       
                            System.Environment.Exit(0);
                        }
                        catch (Exception ex)
                        {
                        }
                    });
                });
            }
            catch (System.Exception ex)
            {
            }
        }
        /// <summary>
        /// Set only by StopLiveWhenAppExit and never cleared.
        /// </summary>
        bool bExit = false;

        /// <summary>
        /// True only while a started process object is held and has not exited; it is false after
        /// Dispose or before the first Start.
        /// </summary>
        public bool ProcessIsActive()
        {
            return _process != null && !_process.HasExited;
        }

        /// <summary>
        /// Sends the full current audience experiment list to the child, whether or not the pipe is
        /// connected, and logs its string form.
        /// </summary>
        private void DoOnAudienceExperimentInfoChange()
        {
            try
            {
                Zenterix.AnchorFrame.TafLocal.ExperimentInfo info = new Zenterix.AnchorFrame.TafLocal.ExperimentInfo();
                info.vExpInfo = Zenterix.MessageBus.ExperimentInfo.Instance().AudienceExpInfo;
                _writePipe?.SendToCPlusProtocal(info);

                CommImpl.Impl.PostMessage( new TafLog(Zenterix.MessageBus.ExperimentInfo.Instance().sAudienceExpInfoString, false));
            }
            catch
            {
            }
        }

        /// <summary>
        /// The reverse direction: experiment info from the child goes to the shared ExperimentInfo.
        /// A wrong tag or a missing list is logged as an error.
        /// </summary>
        private void _presenterUpdateAudienceExpInfo(ProessToCSharp rsp)
        {
            try
            {
                if (rsp == null || rsp.iUri != (Int64)(ProcessToCSharpTag.UPDATE_EXPERIMENT_INFO1))
                {
                    CommImpl.Impl.PostMessage(new TafLog("protocol is error", true));
                    return;
                }

                Zenterix.AnchorFrame.TafLocal.ExperimentInfo objExp = WupHelper.ByteToResp<Zenterix.AnchorFrame.TafLocal.ExperimentInfo>(rsp.vData.ToArray());
                if (objExp == null || objExp.vExpInfo == null)
                {
                    CommImpl.Impl.PostMessage(new TafLog("data is error", true));
                    return;
                }

                Zenterix.MessageBus.ExperimentInfo.Instance().OnPresenterExpInfoArrived(objExp.vExpInfo);
            }
            catch (Exception ex)
            {
                CommImpl.Impl.PostMessage(new TafLog(ex.Message, true));
            }
        }

        /// <summary>
        /// Answers from a fixed two-entry table. Empty data or an empty key list returns the whole
        /// table. Otherwise only requested keys found in the table are returned, each once. For
        /// example, keys ["NewTemplateLiveBtnEntry","x","NewTemplateLiveBtnEntry"] return
        /// {"NewTemplateLiveBtnEntry":"2"}.
        /// </summary>
        void _doGetBusinessConfigs(ProessToCSharp rsp)
        {
            try
            {
                if (rsp == null || rsp.iUri != (Int64)(ProcessToCSharpTag.GET_BUSINESS_CONFIG))
                {
                    return;
                }
                Dictionary<string, string> dicCfg = new Dictionary<string, string>();
                dicCfg.Add("PresenterAuthType", AnchorViewModel.Instance().AuthenType.ToString());  // 0 关闭, 1开启
                dicCfg.Add("NewTemplateLiveBtnEntry", "2"); // 0 关闭，1want，2gone

                if (rsp.vData == null || rsp.vData.Count == 0)
                {
                    _writePipe?.SendToCPlusProtocal(new BusinesConfigs() { vCfg = dicCfg });
                    return;
                }
                GetBusinesConfigs GetCfg = WupHelper.ByteToResp<GetBusinesConfigs>(rsp.vData.ToArray());
                if (GetCfg == null || GetCfg.vKey == null || GetCfg.vKey.Count == 0)
                {
                    _writePipe?.SendToCPlusProtocal(new BusinesConfigs() { vCfg = dicCfg });
                    return;
                }
                Dictionary<string, string> dicResultCfg = new Dictionary<string, string>();
                foreach (var cfg in GetCfg.vKey)
                {
                    if (dicCfg.ContainsKey(cfg) && !dicResultCfg.ContainsKey(cfg))
                    {
                        dicResultCfg.Add(cfg, dicCfg[cfg]);
                    }
                }
                _writePipe?.SendToCPlusProtocal(new BusinesConfigs() { vCfg = dicResultCfg });
            }
            catch (System.Exception ex)
            {
                TafLog log = new TafLog(ex.Message, true);
                CommImpl.Impl.PostMessage(log);
            }
        }

        /// <summary>
        /// Reads the network layer's connection flag and sends 1 or 0 to the child. Called on
        /// connect, after init-state handling, and on each WsStateNotice.
        /// </summary>
        private void NoticeWSState()
        {
            try
            { 
                bool wsConnect = NetImpl.Impl.IsWSConnected();
                WebSocketState state = new WebSocketState();
                state.state = wsConnect ? 1 : 0;
                _writePipe?.SendToCPlusProtocal(state);

                var log = string.Format("NoticeWSState : {0}", wsConnect);
                CommImpl.Impl.PostMessage(new TafLog(log, false));
            }
            catch
            {
            }
        }

        /// <summary>
        /// Builds one Metric with a dimension for each dictionary entry and sends it in a MetricSet
        /// tagged with the user id. client_version and local_device_id are added unless the caller
        /// already set them, and they are added to the caller's dictionary itself.
        /// </summary>
        private  void ReportQuality(string MetricName,Dictionary<string,string> dicDimensionList , int iSuccessCode = 0, int iRetCode = 0)
        {
            try
            {
              Metric obj = new Metric();
              obj.vDimension = new List<Dimension>();

                // 添加缓存公共维度
                if (dicDimensionList == null)
                {
                    dicDimensionList = new System.Collections.Generic.Dictionary<string, string>();
                }
                if (!dicDimensionList.ContainsKey("client_version"))
                {
                    dicDimensionList.Add("client_version", Assembly.GetEntryAssembly().GetName().Version.ToString());
                }
                if (!dicDimensionList.ContainsKey("local_device_id"))
                {
                    dicDimensionList.Add("local_device_id", AppInfo.Instance().sDeviceId);
                }
                
                foreach (System.Collections.Generic.KeyValuePair<string,string> Num in dicDimensionList)
                {
                    Dimension dim = new Dimension();
                    dim.sName = Num.Key;
                    dim.sValue = Num.Value;
                    obj.vDimension.Add(dim);
                }

                obj.sMetricName = MetricName;
                obj.eUnit =15;
                // iTS is DateTime.Now.Ticks, in 100-nanosecond units of local time, not a Unix
                // timestamp.
                obj.iTS = DateTime.Now.Ticks;
                obj.iSuccess = iSuccessCode;
                obj.iRetCode = iRetCode;

                ZENTERIX.MetricSet metricSet = new ZENTERIX.MetricSet();
                metricSet.tId = global::MsgBus.CenterInfo.Instance().UserId(false);
                metricSet.vMetric = new List<Metric>(); 
                metricSet.vMetric.Add(obj);

               List<byte> vData = WupHelper.RespToBytes<ZENTERIX.MetricSet>(metricSet).ToList();
               if (vData != null)
                {
                    NetImpl.Impl.ReportQuality(vData);
                }
            }
            catch
            {

            }
        }
    }
}
