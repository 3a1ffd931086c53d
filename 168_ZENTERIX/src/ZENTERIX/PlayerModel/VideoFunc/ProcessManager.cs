extern alias homepage;

using QuaneRex;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Timers;
using Wup;
using ZENTERIX;
using Zenterix.MessageBus;
using Zenterix.MessageBus.CmdLog;
using static Zenterix.MessageBus.CommImpl;
using kProcessToServer = homepage::QuaneRex.kProcessToServer;
using StreamInfo = QuaneRex.StreamInfo;

namespace Zenterix.PlayerModel.VideoFunc
{
    /// <summary>
    /// Starts the live room's player process and talks to it over the two pipes of VideoFunc:
    /// the player draws into hClientWnd, reads the commands of WritePipeServer and reports
    /// through ReadPipeServer.
    /// </summary>
    internal class ProcessManager
    {
        private Process _process;
        private ReadPipeServer _readPipe;
        private WritePipeServer _writePipe;
        private Timer waitTimer;
        private int iNowVolume = 100;
        private bool IsLiving = false;

        internal string sPipeName { get; private set; } = "";
        public IntPtr hClientWnd { get; set; }
        public bool bPipeConnected { get; private set; }

        public event EventHandler EventConnected;
        public event EventHandler EventDisConnected;
        public event EventHandler EventVideoBuffer;
        public event EventHandler EventPipeConnectedTimeOut;

        // The player's P2P group reports have no struct in the code, so these are never raised here.
        public Action<long, string, int> actP2PGroupStatus;
        public Action<long, List<byte>> actP2PDataPush;
        public Action actPreStartPlayer;

        public ProcessManager()
        {
            waitTimer = new Timer(10000);
            waitTimer.AutoReset = false;
            waitTimer.Elapsed += (s, e) =>
            {
                if (!bPipeConnected)
                {
                    Impl.PostMessage(new TafLog("player pipe connect timeout", true));
                    EventPipeConnectedTimeOut?.Invoke(this, null);
                }
            };
        }

        /// <summary>
        /// A connected player only gets the new stream and volume; else a player process is started.
        /// </summary>
        internal void DoBegin(int volume, StreamInfo streamInfo, int iDecoderMode)
        {
            try
            {
                IsLiving = true;
                if (bPipeConnected)
                {
                    _writePipe?.SendToCPlusProtocal(streamInfo);
                    Volume(volume);
                }
                else
                {
                    Start(BelvaTra.Component.Player.PlayerHelper.Instance.GetLatestPlayerPath(), streamInfo, volume);
                }
            }
            catch (Exception ex)
            {
                Impl.PostMessage(new TafLog("DoBegin:" + ex.Message, true));
            }
        }

        private void Start(string sExePath, StreamInfo streamInfo, int volume)
        {
            actPreStartPlayer?.Invoke();
            if (!File.Exists(sExePath))
            {
                Impl.PostMessage(new TafLog("player not exist:" + sExePath, true));
                return;
            }

            InitPipe();
            iNowVolume = volume;
            bPipeConnected = false;

            Process oldProcess = _process;
            _process = new Process();
            _process.StartInfo.FileName = sExePath;
            _process.StartInfo.Arguments = MakeStartArgs(streamInfo, volume);
            _process.StartInfo.UseShellExecute = false;
            _process.Start();
            waitTimer.Stop();
            waitTimer.Start();

            try
            {
                if (oldProcess != null && !oldProcess.HasExited)
                {
                    oldProcess.Kill();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// The player's only argument: the Base64 Jce StartArgs naming the window, the pipes and the stream.
        /// </summary>
        internal string MakeStartArgs(StreamInfo streamInfo, int volume)
        {
            var user = global::MsgBus.CenterInfo.Instance().UserId(false);
            StartArgs args = new StartArgs();
            args.hWnd = hClientWnd.ToInt64();
            args.sPipeName = sPipeName;
            args.iVolume = volume;
            args.streamInfo = streamInfo;
            args.sLogPath = Path.Combine(BelvaTra.FXService.Instance.AppLogPath, DateTime.Now.ToString("yyyy_MM_dd"));
            args.uid = user.lUid;
            args.sGuid = user.sGuid;
            return ProtocalConverter.ConvertToBase64(args);
        }

        /// <summary>
        /// Each start gets a new name, so the reports of an earlier player's pipes are told apart.
        /// </summary>
        private void InitPipe()
        {
            sPipeName = DateTime.Now.Ticks.ToString() + "_" + new Random().Next().ToString();
            _writePipe?.AbortPipe();

            _readPipe = new ReadPipeServer();
            _readPipe.EventReadEvent += OnEventReadEvent;
            _readPipe.EventConnected += OnPipeEventConnected;
            _readPipe.EventError += OnPipeEventError;
            _readPipe.CreatePipe(sPipeName);

            _writePipe = new WritePipeServer();
            _writePipe.CreatePipe(sPipeName);
        }

        private void OnPipeEventConnected(object sender, EventArgs e)
        {
            if (sender != _readPipe)
            {
                return;
            }
            bPipeConnected = true;
            waitTimer.Stop();
            // A pause asked for while the player was starting could not be sent before.
            if (!IsLiving)
            {
                _writePipe?.SendToCPlusProtocal(new StopNotice { iRet = 1 });
            }
            EventConnected?.Invoke(this, null);
        }

        private void OnPipeEventError(object sender, PipeErrorEventArgs e)
        {
            if (sender != _readPipe)
            {
                return;
            }
            bPipeConnected = false;
            Impl.PostMessage(new TafLog(string.Format("player pipe error:{0} type={1} len={2}", e.sPipeName, e.iErrorType, e.iDataLength), true));
            EventDisConnected?.Invoke(this, null);
        }

        private void OnEventReadEvent(object sender, PipeReadEventArgs e)
        {
            if (sender != _readPipe)
            {
                return;
            }
            DoPipeData(e.byteBuf);
        }

        /// <summary>
        /// A frame from the player: a UniPacket holding the PipeProtocol envelope.
        /// </summary>
        internal void DoPipeData(byte[] frame)
        {
            try
            {
                UniPacket u = new UniPacket();
                u.Decode(frame, 0);
                var pipe = WupHelper.PacketToResp<PipeProtocol>(u);
                if (pipe == null || pipe.vData == null)
                {
                    return;
                }
                switch ((kPipeProtocol)pipe.iUri)
                {
                    case kPipeProtocol.kPackTypeProcessToServer:
                        DoProcessToServer(WupHelper.ByteToResp<ProcessToServer>(pipe.vData.ToArray()));
                        break;
                    case kPipeProtocol.kPackTypeTafReq:
                        DoTafReq(WupHelper.ByteToResp<QuaneRex.TafReq>(pipe.vData.ToArray()));
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                Impl.PostMessage(new TafLog("player pipe data:" + ex.Message, true));
            }
        }

        private void DoProcessToServer(ProcessToServer rsp)
        {
            if (rsp == null || rsp.vData == null)
            {
                return;
            }
            switch ((kProcessToServer)rsp.iUri)
            {
                case kProcessToServer.kSecPackTypeVideoBufferReq:
                    EventVideoBuffer?.Invoke(WupHelper.ByteToResp<VideoBufferReq>(rsp.vData.ToArray()), null);
                    break;
                case kProcessToServer.kSecPackTypeVodPlayerInfo:
                    {
                        // The player counts in milliseconds; the vod bar in seconds.
                        var seek = WupHelper.ByteToResp<SeekVodNotice>(rsp.vData.ToArray());
                        if (seek != null)
                        {
                            Impl.PostMessage(new WndSeekVodNotice { iSeekTime = seek.iSeekTime / 1000, iTotalTime = seek.iTotalTime / 1000 });
                        }
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// The player's own requests go out through the client's connection; the answer goes back
        /// under the player's request id.
        /// </summary>
        private void DoTafReq(QuaneRex.TafReq req)
        {
            if (req == null || req.vData == null)
            {
                return;
            }
            var netReq = new Zenterix.MessageBus.CmdNet.TafReq();
            netReq.Pack = WupHelper.MakeupPacket(req.vData.ToArray());
            netReq.act = (pack) =>
            {
                if (pack == null)
                {
                    return;
                }
                pack.RequestId = req.iReqId;
                var rsp = new TafRsp();
                rsp.iReqId = req.iReqId;
                rsp.iReqMode = req.iReqMode;
                rsp.sFuncName = req.sFuncName;
                rsp.vData = pack.Encode().ToList();
                _writePipe?.SendToPipeProtocal(rsp, false);
            };
            NetImpl.Impl.NetRequest(netReq);
        }

        internal void Stop(int iRet = 2)
        {
            IsLiving = false;
            if (bPipeConnected)
            {
                _writePipe?.SendToCPlusProtocal(new StopNotice { iRet = iRet });
            }
        }

        internal void Pause()
        {
            IsLiving = false;
            if (bPipeConnected)
            {
                _writePipe?.SendToCPlusProtocal(new StopNotice { iRet = 1 });
            }
        }

        internal void Volume(int iVolume)
        {
            iNowVolume = iVolume;
            if (bPipeConnected)
            {
                _writePipe?.SendToCPlusProtocal(new VolumeNotice { iValue = iVolume });
            }
        }

        internal void SeekVod(int iSeekTime)
        {
            _writePipe?.SendToCPlusProtocal(new SeekVodNotice { iSeekTime = iSeekTime });
        }

        internal void UpdateReplayUrl(string url)
        {
            _writePipe?.SendToCPlusProtocal(new UpdateLiveVodUrl { url = url });
        }

        /// <summary>
        /// No report of the player's HEVC support is in the code, so none is claimed (as in 178's player).
        /// </summary>
        internal bool IsSupportHecv()
        {
            return false;
        }

        public void NoticeWindowMessage(int iMsg)
        {
            _writePipe?.SendToCPlusProtocal(new WindowNotice { lMsg = iMsg });
        }

        internal void DoBarrageMgr(bool bVisible, int iMode, int iOpacity, int iFontSize, bool bUserMake)
        {
            _writePipe?.SendToCPlusProtocal(new BarrageCtrlMsg
            {
                bIsOpen = bVisible,
                iPos = iMode,
                iOpacity = iOpacity,
                iFontSize = iFontSize,
                bUserMark = bUserMake
            });
        }

        internal void DoMsg(long lUri, ref MessageNotice msgNotice)
        {
            PushToPlayer(lUri, msgNotice);
        }

        internal void DoTvMsg(long lUri, ref OnTVBarrageNotice tvNotice)
        {
            PushToPlayer(lUri, tvNotice);
        }

        internal void DoAiBarrageDetectNotify(long lUri, ref AiBarrageDetectNotify notify)
        {
            PushToPlayer(lUri, notify);
        }

        /// <summary>
        /// The room's pushes reach the player as they came from the server: uri and Jce body.
        /// </summary>
        private void PushToPlayer(long lUri, Wup.Jce.JceStruct notice)
        {
            if (!bPipeConnected || notice == null)
            {
                return;
            }
            var push = new TafPush();
            push.iUri = lUri;
            push.vData = WupHelper.RespToBytes(notice).ToList();
            _writePipe?.SendToPipeProtocal(push, false);
        }

        /// <summary>
        /// The P2P group message to the player has no struct in the code: the change is only logged.
        /// </summary>
        internal void RegP2PGroup(long lPid, List<string> vGroupId, bool bReg)
        {
            Impl.PostMessage(new TafLog(string.Format("[p2p] player group pid:{0} groups:{1} reg:{2}", lPid, string.Join(",", vGroupId ?? new List<string>()), bReg)));
        }

        /// <summary>
        /// One metric with the given dimensions, sent as the client's quality report.
        /// </summary>
        internal void ReportQuality(string sMetricName, Dictionary<string, string> dicDimension, int iSuccess, int iRetCode)
        {
            try
            {
                Metric metric = new Metric();
                metric.sMetricName = sMetricName;
                metric.iTS = DateTime.Now.Ticks;
                metric.iSuccess = iSuccess;
                metric.iRetCode = iRetCode;
                metric.vDimension = new List<Dimension>();
                foreach (var item in dicDimension)
                {
                    metric.vDimension.Add(new Dimension { sName = item.Key, sValue = item.Value });
                }
                MetricSet set = new MetricSet();
                set.tId = global::MsgBus.CenterInfo.Instance().UserId(false);
                set.vMetric = new List<Metric> { metric };
                NetImpl.Impl.ReportQuality(WupHelper.RespToBytes(set).ToList());
            }
            catch (Exception ex)
            {
                Impl.PostMessage(new TafLog("ReportQuality:" + ex.Message, true));
            }
        }
    }
}
