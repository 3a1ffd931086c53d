/*
 * Launches an external player executable and controls it over a pair of named pipes. DoBegin
 * either reuses a connected player by sending it the stream and volume, or calls Start, which
 * makes a fresh pipe name, passes the start arguments on the command line, and arms a 5-second
 * connect timeout. If the timeout fires before the read pipe connects, ChangeVideoEngine switches
 * to the other executable. Once connected, Stop, Pause, Volume, NoticeStream and
 * NoticeWindowMessage write commands to the pipe, and incoming packets are dispatched to
 * stream-info, video-buffer, codec and relayed network-request handlers. A 20-second heartbeat and
 * the start, timeout and pipe-error paths send quality metrics. The shared flags bPipeConnected,
 * IsLiving and iPlayingIndex are read and written from the caller, timer, thread-pool and
 * pipe-callback threads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using Zenterix.MessageBus.CmdReport;
using Zenterix.MessageBus.Player;
using Zenterix.MessageBus.CmdLog;
using System.IO;
using Zenterix.MessageBus.CmdEvent;
using QuaneRex;
using Wup;
using System.Runtime.InteropServices;
using System.Windows.Input;
using vResolutionSetting;
using Newtonsoft.Json;
using ZENTERIX;
using Zenterix.MessageBus.CmdNet;
using System.Timers;

namespace Zenterix.ViewFrame.HomePageEx.VideoFunc
{
    /// <summary>
    /// Holds at most one current player in _process; each Start replaces it and schedules the
    /// previous one to be killed if it is still running.
    /// </summary>
    class ProcessManager
    {
        /// <summary>
        /// Only the most recently launched player; Start keeps the old reference just long enough
        /// to hand it to the delayed kill.
        /// </summary>
        Process _process;
        /// <summary>
        /// Regenerated on every Start and read under lockPipeName by the error handler, so errors
        /// raised by an older pipe pair can be told apart from the current one.
        /// </summary>
        string sPipeName;
        ReadPipeServer _readPipe;
        WritePipeServer _writePipe;
        /// <summary>
        /// Window handle passed to the player as a 64-bit value in StartArgs.hWnd.
        /// </summary>
        public nint hClientWnd { get; set; }
        /// <summary>
        /// Set true only by the connect event of the current read pipe; cleared by Start,
        /// ChangeVideoEngine and a pipe error. It decides whether DoBegin, Volume, Stop and Pause
        /// write to the pipe or fall back to launching or just flipping state.
        /// </summary>
        public bool bPipeConnected { get; set; }
        /// <summary>
        /// Last stream given to DoBegin. ChangeVideoEngine restarts with it, a stream-info request
        /// overwrites its sFlvUri in place, and ReportQuality takes its lPid for the "pid"
        /// dimension.
        /// </summary>
        StreamInfo curStreamInfo = null;

        /// <summary>
        /// Raised with null event args from the pipe error handler, on whatever thread delivers the
        /// pipe callback.
        /// </summary>
        public event EventHandler EventDisConnected;
        /// <summary>
        /// Raised with the decoded VideoBufferReq as the sender argument, not this manager.
        /// </summary>
        public event EventHandler EventVideoBuffer;

        /// <summary>
        /// Must be set before the player asks for stream info; it is invoked without a null check,
        /// and the resulting exception is only logged.
        /// </summary>
        public Func<string> GetFlvAction { get; set; }
        /// <summary>
        /// Last volume handed to Start or sent while connected; ChangeVideoEngine restarts the
        /// player with it.
        /// </summary>
        int iNowVolume = 100;
        /// <summary>
        /// Index 0 is the player in the latest version directory, Mini or Module; index 1 is
        /// ElmeRex.exe beside the entry executable.
        /// </summary>
        List<string> PlayerPathList { get; set; }
        /// <summary>
        /// Selects the PlayerPathList entry. Every change wraps it modulo 2, so it stays 0 or 1.
        /// Metrics map index 0 to player "2" and index 1 to player "1".
        /// </summary>
        public int iPlayingIndex { get; set; } = 0;

        string sP2PPlayerVersion = "";
        /// <summary>
        /// Created once on the first Start as a single-shot 5000 ms timer; every later Start stops
        /// and restarts it.
        /// </summary>
        Timer waitTimer = null;
        /// <summary>
        /// Whether playback is wanted. If it is false when the pipe connects, the connect handler
        /// immediately sends a pause StopNotice.
        /// </summary>
        bool IsLiving = true;
        /// <summary>
        /// Counts engine switches; nothing in this class resets it, so ChangeVideoEngine acts at
        /// most six times per instance.
        /// </summary>
        int iChangeVideoEngineTimes = 0;

        private object lockPipeName = new object();
        private object objLockErrorLog = new object();
        /// <summary>
        /// Buffers pipe errors as (message, player index) under objLockErrorLog until the delayed
        /// reporter sends and clears them.
        /// </summary>
        private List<KeyValuePair<string,int>> vPipeErrorLog = new List<KeyValuePair<string, int>>();

        /// <summary>
        /// Builds the player path list and the heartbeat timer but does not start the timer;
        /// DoBegin starts it.
        /// </summary>
        public ProcessManager()
        {
            try
            {
                InitPlayerPath();
                decoderTsdbHeartTimer = new System.Timers.Timer();
                // 20 * 1000 = 20000 ms, so a heartbeat metric goes out every 20 seconds while the
                // timer is enabled, since AutoReset defaults to true.
                decoderTsdbHeartTimer.Interval = 20 * 1000;
                decoderTsdbHeartTimer.Elapsed += DecoderTsdbHeartTimer_Elapsed;

            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Runs its body once; later calls return as soon as the list exists. The entry executable
        /// path is cut at its last backslash, e.g. C:\App\Zenterix.exe gives C:\App, where
        /// ElmeRex.exe is expected. If no backslash is found past position 0, the list stays empty.
        /// </summary>
        private void InitPlayerPath()
        {
            try
            {
                if (PlayerPathList != null)
                {
                    return;
                }
                PlayerPathList = new List<string>();
                var sPath = System.Reflection.Assembly.GetEntryAssembly().Location;
                var idx = sPath.LastIndexOf('\\');//找到exe路径
                if (idx > 0)
                {
                    var sPlayerPath = sPath.Substring(0, idx);
                    // iUseP2PPlayer above zero picks the Module executable instead of Mini, in the
                    // same latest-version directory, and posts a log entry.
                    var bPCModuleMode = HomePageSetting.Instance().iUseP2PPlayer > 0;
                    var playdir = MessageBus.Player.PlayerHelper.Instance().sCurLatestVersionDirPath;
                    var sExePathMini = System.IO.Path.Combine(playdir, "huyaplayerMini.exe");
                    if (bPCModuleMode)
                    {
                        sExePathMini = System.IO.Path.Combine(playdir, "huyaplayerModule.exe");
                        TafLog log = new TafLog("使用标准播放器！",false);
                        MessageBus.CommImpl.Impl.PostMessage(log);
                    }
                    PlayerPathList.Add(sExePathMini);
                    var ElmeRex = System.IO.Path.Combine(sPlayerPath, "ElmeRex.exe");
                    PlayerPathList.Add(ElmeRex);
                    // Kept for the player_version dimension that ReportQuality adds.
                    sP2PPlayerVersion = PlayerHelper.Instance().sCurLatestVersion;
                }
            }
            catch { }
        }

        /// <summary>
        /// Only drops the reference to the player process; the pipes and timers are left as they
        /// are.
        /// </summary>
        public void Dispose()
        {
            try
            {
                if (_process != null)
                {
                    _process = null;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Toggles the engine, e.g. index 0 becomes 1 and then 0 again, and relaunches with the
        /// saved volume and stream. After six calls it does nothing, so a player that never
        /// connects is retried a bounded number of times.
        /// </summary>
        public void ChangeVideoEngine()
        {
            if (iChangeVideoEngineTimes < 6)
            {
                iChangeVideoEngineTimes++;
                iPlayingIndex++;
                iPlayingIndex %= 2;
                // Stop runs while bPipeConnected may still be true, so the old player can still
                // receive a StopNotice with iRet 0. The flag is cleared afterwards so DoBegin
                // takes the launch path instead of writing to the old pipe.
                Stop(0);
                bPipeConnected = false;
                DoBegin(iNowVolume, curStreamInfo);
            }
        }

        /// <summary>
        /// With a connected pipe the running player is reused: it gets the new stream and volume,
        /// and no process is started. Otherwise the selected executable is launched. If it is
        /// missing, the other index is used without checking that file exists. The heartbeat is
        /// started in either case.
        /// </summary>
        internal void DoBegin(int volume, StreamInfo streamInfo)
        {
            try
            {
                curStreamInfo = streamInfo;

                // Set before any pipe write so a connect event arriving after this call does not
                // send a pause.
                IsLiving = true;
                if (bPipeConnected)
                {
                    NoticeStream(streamInfo);
                    Volume(volume);
                }
                else
                {
                    if (File.Exists(PlayerPathList[iPlayingIndex])) {
                        Start(PlayerPathList[iPlayingIndex], streamInfo, volume);
                    }
                    else
                    {
                        // Fallback when the chosen file is missing, e.g. index 0 absent gives
                        // index 1.
                        iPlayingIndex = (iPlayingIndex + 1) % 2;
                        Start(PlayerPathList[iPlayingIndex], streamInfo, volume);
                    }                
                }
                if (decoderTsdbHeartTimer.Enabled == false)
                {
                    decoderTsdbHeartTimer.Start();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The pipe write runs on the thread pool so the caller does not wait on it. The message is
        /// boxed as the work-item state and parsed back from its string form.
        /// </summary>
        public void NoticeWindowMessage(int iMsg)
        {
            try
            {
                System.Threading.ThreadPool.QueueUserWorkItem(state =>
                {
                    try
                    {
                        WindowNotice windowNotice = new WindowNotice();
                        windowNotice.lMsg = int.Parse(state.ToString());
                        _writePipe?.SendToCPlusProtocal(windowNotice);
                    }
                    catch (Exception)
                    {
                    }
                }, iMsg);
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Sends only through an existing write pipe; it does not check bPipeConnected, so a write
        /// before connection depends on the pipe server.
        /// </summary>
        public void NoticeStream(StreamInfo streamInfo)
        {
            try
            {
                _writePipe?.SendToCPlusProtocal(streamInfo);
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// The default iRet is 2; ChangeVideoEngine passes 0, and Pause and the connect handler use
        /// 1 for a pause. The notice is sent only while connected, but the flag, wait timer and
        /// heartbeat are cleared either way.
        /// </summary>
        internal void Stop(int iRet = 2)
        {
            try
            {
                // Always cleared, and a pending start wait is cancelled.
                IsLiving = false;
                waitTimer?.Stop();
                if (bPipeConnected)
                {
                    StopNotice stopNotice = new StopNotice();
                    stopNotice.iRet = iRet;
                    _writePipe?.SendToCPlusProtocal(stopNotice);
                    
                }
                if (decoderTsdbHeartTimer.Enabled == true)
                {
                    decoderTsdbHeartTimer.Stop();
                }

            }
            catch (Exception ex)
            {
                TafLog log = new TafLog(ex.Message, true);
                MessageBus.CommImpl.Impl.PostMessage(log);
            }
        }
        /// <summary>
        /// Acts as a toggle. When connected and playing, it sends StopNotice iRet 1. When connected
        /// and paused, it asks the view model to replay. When not connected, it only flips
        /// IsLiving, so a player that connects later is paused by the connect handler. The
        /// heartbeat then follows the new IsLiving.
        /// </summary>
        internal void Pause()
        {
            try
            {
                if (bPipeConnected)
                {

                    if (IsLiving == true)
                    {
                        IsLiving = false;
                        StopNotice stopNotice = new StopNotice();
                        stopNotice.iRet = 1;
                        _writePipe?.SendToCPlusProtocal(stopNotice);
                    }
                    else
                    {
                        IsLiving = true;
                        //播放
                        ViewModel.HomePageExViewModel.Instance().ReplayVideo();
                    }
                   


                }
                else
                {
                    IsLiving = !IsLiving;
                }
                if (IsLiving == false)
                {
                    if (decoderTsdbHeartTimer.Enabled == true)
                    {
                        decoderTsdbHeartTimer.Stop();
                    }
                }
                else
                {
                    if (decoderTsdbHeartTimer.Enabled == false)
                    {
                        decoderTsdbHeartTimer.Start();
                    }
                }
            }
            catch (Exception ex)
            {
                TafLog log = new TafLog(ex.Message, true);
                MessageBus.CommImpl.Impl.PostMessage(log);
            }
        }
        /// <summary>
        /// Ignored entirely while disconnected: neither sent nor remembered, so a later restart
        /// uses the previous iNowVolume.
        /// </summary>
        internal void Volume(int iVolume)
        {
            try
            {
                if (bPipeConnected)
                {
                    iNowVolume = iVolume;
                    VolumeNotice volumeNotice = new VolumeNotice();
                    volumeNotice.iValue = iVolume;
                    _writePipe?.SendToCPlusProtocal(volumeNotice);

                }
            }
            catch (Exception ex)
            {
                TafLog log = new TafLog(ex.Message, true);
                MessageBus.CommImpl.Impl.PostMessage(log);
            }
        }

        /// <summary>
        /// Launch sequence: new pipe pair, start arguments packed into one command-line string,
        /// connection flag cleared, process started, connect timeout rearmed, and the previous
        /// process scheduled for a kill. It ends by reporting a launch metric with status "0" and a
        /// launch event per engine.
        /// </summary>
        void Start(string sExePath, QuaneRex.StreamInfo streamInfo, int volume)
        {
            try
            {
                // The pipes are created before the process starts, so the name in StartArgs
                // already exists when the player tries to connect.
                _initPipe();
                iNowVolume = volume;
                StartArgs startArgs = new StartArgs()
                {
                    hWnd = ((IntPtr)hClientWnd).ToInt64(),
                    iVolume = volume,
                    sPipeName = sPipeName,
                    streamInfo = streamInfo,
                    bIntelDecode = true,
                    sLogPath = GetLogPathForDecoder(),
                    sGuid = MsgBus.CenterInfo.Instance().UserId(false).sGuid,
                    sServerCfg = MsgBus.CenterInfo.Instance().sPlayerServerCfg,
                };
                // The whole StartArgs object is sent as one argument string, so the player gets
                // its window, volume, pipe name, stream, log folder and user data without any pipe
                // traffic.
                var sJsonParam = ProtocalConverter.ConvertToBase64(startArgs);
                // Cleared before launching so commands issued during startup are not sent to a
                // pipe nobody has connected to yet.
                bPipeConnected = false;
                // The old process is kept before _process is overwritten, so it can still be
                // killed after the new one is running.
                var process = _process;
                _process = Process.Start(sExePath, sJsonParam);
                if (waitTimer == null)
                {
                    waitTimer = new Timer();
                    waitTimer.Interval = 5000;
                    waitTimer.AutoReset = false;
                    // The handler reads the fields when it fires, so it reports and switches from
                    // whatever iPlayingIndex is current at that moment.
                    waitTimer.Elapsed += (s, args) =>
                    {
                        // Timeout path: a metric with status "2", a timeout event named by engine,
                        // then ChangeVideoEngine. That relaunches through Start and rearms this
                        // timer, which gives the retry loop capped at six switches.
                        if (!bPipeConnected)
                        {
                            Dictionary<string, string> dicDimensionList = new Dictionary<string, string>();
                            if (iPlayingIndex == 0)
                            {
                                dicDimensionList.Add("player", "2");
                            }
                            else
                            {
                                dicDimensionList.Add("player", "1");
                            }
                            dicDimensionList.Add("status", "2");
                            ReportQuality("pc.hypcexe.playeract", dicDimensionList);

                            MessageBus.CmdReport.ReportEvent reportEvent = new MessageBus.CmdReport.ReportEvent();
                            if (iPlayingIndex == 0)
                            {
                                reportEvent.sEventKey = "Show/Audience/player_pipe_connected_timeout/homepage_new/standardplayer";
                            }
                            else
                            {
                                reportEvent.sEventKey = "Show/Audience/player_pipe_connected_timeout/homepage_new/vlcplayer";
                            }
                            MessageBus.CommImpl.Impl.PostMessage(reportEvent);
                            ChangeVideoEngine();
                        }
                    };
                }
                else
                {
                    // Stopping before Start restarts the full 5 seconds from this launch rather
                    // than from an earlier one.
                    waitTimer?.Stop();
                }
                waitTimer?.Start();
                if (process != null)
                {
                    if (!process.HasExited)
                    {
                        // Waits 2 seconds on a pool thread, then kills and closes the old player
                        // only if it has not exited on its own, e.g. after the StopNotice sent by
                        // ChangeVideoEngine.
                        System.Threading.ThreadPool.QueueUserWorkItem(state =>
                        {
                            try
                            {
                                System.Threading.Thread.Sleep(2000);
                                var obj = state as Process;
                                if (obj != null && !obj.HasExited)
                                {
                                    obj.Kill();
                                    obj.Close();
                                    TafLog log = new TafLog("force kill process, current player index :" + iPlayingIndex, true);
                                    MessageBus.CommImpl.Impl.PostMessage(log);
                                }
                            }
                            catch (Exception ex)
                            {
                                TafLog log = new TafLog(ex.Message, true);
                                MessageBus.CommImpl.Impl.PostMessage(log);
                            }
                        }, process);
                    }
                }


                // Launch metric: status "0", with the player dimension mapped from the index used
                // for this launch.
                Dictionary<string, string> dicDimension = new Dictionary<string, string>();
                if (iPlayingIndex == 0)
                {
                    dicDimension.Add("player", "2");
                }
                else
                {
                    dicDimension.Add("player", "1");
                }
                dicDimension.Add("status", "0");
                ReportQuality("pc.hypcexe.playeract", dicDimension);

                MessageBus.CmdReport.ReportEvent reportEvent2 = new MessageBus.CmdReport.ReportEvent();
                if (iPlayingIndex == 0)
                {
                    reportEvent2.sEventKey = "Show/Audience/homepage_v2/standardplayer";
                }
                else
                {
                    reportEvent2.sEventKey = "Show/Audience/homepage_v2/vlcplayer";
                }
                MessageBus.CommImpl.Impl.PostMessage(reportEvent2);
            }
            catch (Exception ex)
            {
                string result = string.Format("start error! msg: {0}", ex.Message.ToString());
                MessageBus.CommImpl.Impl.PostMessage(new MessageBus.CmdLog.TafLog(ex.Message,false));
            }

        }
        /// <summary>
        /// The name is the current tick count, "_" and a random non-negative int. The Random seed
        /// is ticks modulo 10000, so it lies in 0 to 9999. Read and write servers share the name.
        /// Handlers of older read pipes stay subscribed, which is why every handler filters by
        /// sender or pipe name.
        /// </summary>
        void _initPipe()
        {
            try
            {
                Random random = new Random((int)(DateTime.Now.Ticks % 10000));
                {
                    lock (lockPipeName)
                    {
                        sPipeName = DateTime.Now.Ticks.ToString() + "_" + random.Next().ToString();
                    }
                }
                _readPipe = new ReadPipeServer();
                _readPipe.CreatePipe(sPipeName);
                _readPipe.EventReadEvent += OnEventReadEvent;
                _readPipe.EventConnected += OnPipeEventConnected;
                _readPipe.EventError += OnPipeEventError;

                _writePipe = new WritePipeServer();
                _writePipe.CreatePipe(sPipeName);
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Dropped when the operation has shut down or when no pipe is connected, so errors before
        /// a connection, or repeats after the first one, are not acted on. Errors whose pipe name
        /// differs from the current one come from an older pair and are ignored.
        /// </summary>
        private void OnPipeEventError(object sender, PipeErrorEventArgs e)
        {
            try
            {
                if(MsgBus.CenterInfo.Instance().bOperationShutdown)
                {
                    new MessageBus.CmdLog.TafLog("operation has shutdown!", false);
                    return;
                }
                if (bPipeConnected == false)
                {
                    return;
                }
                string readPipeName;
                lock (lockPipeName)
                {
                    readPipeName = sPipeName;
                }
                if (readPipeName == e.sPipeName)
                {
                    // Marks the player as gone, records the error for delayed reporting, stops the
                    // heartbeat and any pending connect timeout, then tells listeners.
                    bPipeConnected = false;
                    string msg = string.Format("pipe is error ! index:{0}, time:{1}", iPlayingIndex, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss:fff"));
                    lock (objLockErrorLog)
                    {
                        vPipeErrorLog.Add(new KeyValuePair<string, int>(msg, iPlayingIndex));
                    }
                    if (decoderTsdbHeartTimer.Enabled == true)
                    {
                        decoderTsdbHeartTimer.Stop();
                    }
                    waitTimer?.Stop();
                    EventDisConnected?.Invoke(this, null);

                    // After 2 seconds, every buffered error is sent as a status "1" metric, an
                    // event per engine and a log entry, and the buffer is cleared. Shutdown is
                    // checked again first because it may have begun during the wait.
                    System.Threading.ThreadPool.QueueUserWorkItem(state =>
                    {
                        try
                        {
                            System.Threading.Thread.Sleep(2000);
                            if (MsgBus.CenterInfo.Instance().bOperationShutdown)
                            {
                                new MessageBus.CmdLog.TafLog("delay report piep error, but operation has shutdown!", false);
                                return;
                            }
                            lock (objLockErrorLog)
                            {
                                foreach (var k in vPipeErrorLog)
                                {
                                    var iIndex = k.Value;
                                    Dictionary<string, string> dicDimensionList = new Dictionary<string, string>();
                                    if (iIndex == 0)
                                    {
                                        dicDimensionList.Add("player", "2");
                                    }
                                    else
                                    {
                                        dicDimensionList.Add("player", "1");
                                    }
                                    dicDimensionList.Add("status", "1");
                                    ReportQuality("pc.hypcexe.playeract", dicDimensionList);

                                    MessageBus.CmdReport.ReportEvent reportEvent = new MessageBus.CmdReport.ReportEvent();
                                    if (iIndex == 0)
                                    {
                                        reportEvent.sEventKey = "Show/Audience/player_pipe_error/homepage_new/standardplayer";
                                    }
                                    else
                                    {
                                        reportEvent.sEventKey = "Show/Audience/player_pipe_error/homepage_new/vlcplayer";
                                    }
                                    MessageBus.CommImpl.Impl.PostMessage(reportEvent);
                                    TafLog log = new TafLog(k.Key, false);
                                    MessageBus.CommImpl.Impl.PostMessage(log);
                                }
                                vPipeErrorLog.Clear();
                            }
                        }
                        catch
                        {
                        }
                    }, null);
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Only the connect event of the current read pipe counts; events from replaced pipes are
        /// ignored. If playback was paused before the player connected, the pause is sent right
        /// away.
        /// </summary>
        private void OnPipeEventConnected(object sender, EventArgs e)
        {
            try
            {
                if (sender == _readPipe)
                {
                    bPipeConnected = true;
                    if (IsLiving == false)
                    {
                        StopNotice stopNotice = new StopNotice();
                        stopNotice.iRet = 1;
                        _writePipe?.SendToCPlusProtocal(stopNotice);
                        TafLog log = new TafLog("Need Pause on pipe connect!!!!!!!", false);
                        MessageBus.CommImpl.Impl.PostMessage(log);
                    }

                }

            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Only the current read pipe's data is handled. The buffer is decoded from offset 0 into a
        /// PipeProtocol. Decoder-to-core messages and relayed network requests are dispatched; any
        /// other iUri is ignored.
        /// </summary>
        private void OnEventReadEvent(object sender, PipeReadEventArgs e)
        {
            try
            {
                if (sender != _readPipe)
                {
                    return;
                }

                UniPacket packet = new UniPacket();
                packet.Decode(e.byteBuf, 0);

                var rsp = WupHelper.PacketToResp<PipeProtocol>(packet);
                if (rsp == null)
                {
                    return;
                }
                if (rsp.iUri == (int)PipeProtocolUri.ZENTERIX_DECODER_TO_CORE)
                {
                    _DoProcessToServer(rsp);
                }
                else if (rsp.iUri == (int)PipeProtocolUri.ZENTERIX_TAF_REQ)
                {
                    _DoTafReq(rsp);
                }

            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Relays a network request from the player. The inner vData becomes the outgoing packet,
        /// and the decoded request rides along as TempObj so the callback gets it back as objAct.
        /// </summary>
        private void _DoTafReq(PipeProtocol obj)
        {
            try
            {
                var rsp = WupHelper.ByteToResp<QuaneRex.TafReq>(obj.vData.ToArray());
                if (rsp == null)
                {
                    return;
                }
                MessageBus.CmdNet.TafReq pNetReqCmd = new MessageBus.CmdNet.TafReq();
                pNetReqCmd.Pack = WupHelper.MakeupPacket(rsp.vData.ToArray());
                pNetReqCmd.TempObj = rsp;
                // The reply carries the request's iReqId, iReqMode and sFuncName, and the packet's
                // RequestId is set to iReqId before encoding so the player can match it. A null
                // reply packet sends nothing back.
                pNetReqCmd.act2 = (UniPacket pack, object objAct) =>
                {

                    try
                    {
                        QuaneRex.TafReq rsp1 = objAct as QuaneRex.TafReq;
                        if (rsp1 == null)
                        {
                            return;
                        }
                        if (pack == null)
                        {
                            return;
                        }

                        TafRsp rspTafRsp = new TafRsp();
                        rspTafRsp.iReqId = rsp1.iReqId;
                        rspTafRsp.iReqMode = rsp1.iReqMode;
                        rspTafRsp.sFuncName = rsp1.sFuncName;
                        pack.RequestId = rsp1.iReqId;
                        rspTafRsp.vData = pack.Encode().ToList();
                        // Sent with SendToPipeProtocal rather than SendToCPlusProtocal, the method
                        // used for the other messages to the player.
                        _writePipe?.SendToPipeProtocal(rspTafRsp);
                        TafLog log = new TafLog(string.Format("back req to huyaplayer: reqid={0},funcname={1}, server={2}", pack.RequestId, pack.FuncName, pack.ServantName), false);
                        MessageBus.CommImpl.Impl.PostMessage(log);
                    }
                    catch (Exception ex)
                    {
                    }

                };
                // The player's integer mode is cast straight to ReqModeTag, so both sides must use
                // the same numeric values.
                pNetReqCmd.eReqMode = (MessageBus.CmdNet.TafReq.ReqModeTag)rsp.iReqMode;
                MessageBus.NetImpl.Impl.NetRequest(pNetReqCmd);
                TafLog log2 = new TafLog(string.Format("huyaplayer req is sended to server, reqid={0},funcname={1}", pNetReqCmd.Pack.RequestId, pNetReqCmd.Pack.FuncName), false);
                MessageBus.CommImpl.Impl.PostMessage(log2);
            }
            catch (Exception ex)
            {
                TafLog log = new TafLog(ex.Message, true);
                MessageBus.CommImpl.Impl.PostMessage(log);
            }
        }

        /// <summary>
        /// Decodes the inner ProcessToServer and routes on its iUri; unlisted kinds are ignored.
        /// </summary>
        private void _DoProcessToServer(PipeProtocol obj)
        {
            try
            {
                var rsp = WupHelper.ByteToResp<ProcessToServer>(obj.vData.ToArray());
                switch (rsp.iUri)
                {
                    case (int)kProcessToServer.kSecPackTypeStreamInfoReq:
                        _DoStreamInfoReq(rsp);
                        break;
                    case (int)kProcessToServer.kSecPackTypeCreateDirectXReq:
                        _DoCreateDirectXReq(rsp);
                        break;
                    case (int)kProcessToServer.kSecPackTypeIntelVPPReq:
                        _DoIntelVPPReq(rsp);
                        break;
                    case (int)kProcessToServer.kSecPackTypeVideoBufferReq:
                        _DoVideoBufferReq(rsp);
                        break;
                    case (int)kProcessToServer.kSecPackTypeStreamCodecInfo:
                        HandleStreamCodecNotice(rsp);
                        break;
                }
            }
            catch (Exception ex)
            {
            }

        }

        /// <summary>
        /// The event is copied to a local before the null check, so a subscriber removed on another
        /// thread cannot cause a null invocation.
        /// </summary>
        private void _DoVideoBufferReq(ProcessToServer rsp)
        {
            try
            {
                if (rsp == null)
                {
                    return;
                }
                var obj = WupHelper.ByteToResp<VideoBufferReq>(rsp.vData.ToArray());
                if(obj == null)
                {
                    return;
                }
                EventHandler temp = EventVideoBuffer;
                if (temp != null)
                {
                    temp(obj, null);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Only iRet equal to 1 produces a report, with event key "InterVPP"; other values are
        /// dropped.
        /// </summary>
        private void _DoIntelVPPReq(ProcessToServer rsp)
        {
            try
            {
                if (rsp == null)
                {
                    return;
                }
                var obj = WupHelper.ByteToResp<IntelVPPReq>(rsp.vData.ToArray());
                if (obj == null)
                {
                    return;
                }

                if (obj.iRet == 1)
                {
                    ReportEvent reportEvent = new ReportEvent();
                    reportEvent.sEventKey = "InterVPP";
                    MessageBus.CommImpl.Impl.PostMessage(reportEvent);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Decodes the DirectX creation result; decode errors are logged.
        /// </summary>
        private void _DoCreateDirectXReq(ProcessToServer rsp)
        {
            try
            {
                if (rsp == null)
                {
                    return;
                }
                var obj = WupHelper.ByteToResp<CreateDirectXReq>(rsp.vData.ToArray());
                if (obj == null)
                {
                    return;
                }
                switch (obj.iRet)
                {
                    case 0:
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                TafLog log = new TafLog(ex.Message, true);
                MessageBus.CommImpl.Impl.PostMessage(log);
            }
        }

        /// <summary>
        /// The request body is only checked for null. The reply is curStreamInfo with a fresh
        /// sFlvUri from GetFlvAction. Because the object is changed in place, later restarts also
        /// use the new URI. If no stream was given yet, a new StreamInfo carries only the URI.
        /// </summary>
        private void _DoStreamInfoReq(ProcessToServer rsp)
        {
            try
            {
                if (rsp == null)
                {
                    return;
                }

                var obj = WupHelper.ByteToResp<StreamInfoReq>(rsp.vData.ToArray());
                if (obj == null)
                {
                    return;
                }
                string sFlvUri = GetFlvAction.Invoke();
                if (curStreamInfo != null)
                {
                    curStreamInfo.sFlvUri = sFlvUri;
                }
                else
                {
                    curStreamInfo = new StreamInfo();
                    curStreamInfo.sFlvUri = sFlvUri;
                }
                _writePipe?.SendToCPlusProtocal(curStreamInfo);
            }
            catch (Exception ex)
            {
                TafLog log = new TafLog(ex.Message, true);
                MessageBus.CommImpl.Impl.PostMessage(log);
            }
        }

        /// <summary>
        /// Logs the codec name the player reports; nothing else changes.
        /// </summary>
        public void HandleStreamCodecNotice(ProcessToServer rsp)
        {
            try
            {

                if (rsp == null)
                {
                    return;
                }

                var obj = WupHelper.ByteToResp<StreamCodecInfo>(rsp.vData.ToArray());
                if (obj == null)
                {
                    return;
                }
                TafLog log = new TafLog("recv stream codec info:" + obj.sStreamCodec, false);
                MessageBus.CommImpl.Impl.PostMessage(log);

            }
            catch
            {
            }
        }

        string GetLogPathForDecoder()
        {
            try
            {
                // Uses the roaming application data folder, to which the ZenterixPc\log part is
                // joined by plain string concatenation.
                string localDir = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                localDir = localDir + "\\ZenterixPc\\log";
                // One folder per day, e.g. ZenterixPc\log\yyyy_MM_dd under the roaming application
                // data folder; on failure the player gets "".
                string logDir = string.Format("{0}\\{1}", localDir, DateTime.Now.ToString("yyyy_MM_dd"));
                if (!Directory.Exists(logDir))
                {
                    Directory.CreateDirectory(logDir);
                }
                return logDir;
            }
            catch
            {

            }
            return "";
        }

        /// <summary>
        /// Returns in the test environment. Otherwise it adds client_version, player_version,
        /// local_mid and, when a stream is known, pid, unless the caller already set them, so
        /// caller values win. The caller's dictionary is changed in place. Each pair becomes one
        /// Dimension of a single Metric, wrapped in a MetricSet with the user id, serialized and
        /// sent.
        /// </summary>
        void ReportQuality(string MetricName, Dictionary<string, string> dicDimensionList, int iSuccessCode = 0, int iRetCode = 0)
        {
            try
            {
                //测试环境不报
                if (MessageBus.NetImpl.Impl.IsTestEnviroment())
                {
                    return;
                }
                Metric metric = new Metric();
                metric.vDimension = new List<Dimension>();
                if (dicDimensionList == null)
                {
                    dicDimensionList = new Dictionary<string, string>();
                }
                if (!dicDimensionList.ContainsKey("client_version"))
                {
                    dicDimensionList.Add("client_version", MsgBus.CenterInfo.Instance().GetAppVersion());
                }
                if (!dicDimensionList.ContainsKey("player_version"))
                {
                    dicDimensionList.Add("player_version", sP2PPlayerVersion);
                }
                if (!dicDimensionList.ContainsKey("local_mid"))
                {
                    dicDimensionList.Add("local_mid", MessageBus.AppInfo.Instance().sDeviceId);
                }
                if (!dicDimensionList.ContainsKey("pid"))
                {
                    if (curStreamInfo != null)
                    {
                        dicDimensionList.Add("pid", curStreamInfo.lPid.ToString());
                    }
                }

                foreach (KeyValuePair<string, string> k in dicDimensionList)
                {
                    Dimension dimension = new Dimension();
                    dimension.sName = k.Key;
                    dimension.sValue = k.Value;
                    metric.vDimension.Add(dimension);
                }
                metric.sMetricName = MetricName;
                metric.eUnit = 15;
                // The timestamp is DateTime.Now.Ticks, local time in 100-nanosecond units, not
                // Unix time.
                metric.iTS = DateTime.Now.Ticks;
                metric.iSuccess = iSuccessCode;
                metric.iRetCode = iRetCode;
                MetricSet set = new MetricSet();
                set.tId = MsgBus.CenterInfo.Instance().UserId(false);
                set.vMetric = new List<Metric>();
                set.vMetric.Add(metric);
                List<byte> bin = WupHelper.RespToBytes<MetricSet>(set).ToList();
                if (bin != null)
                {
                    MessageBus.NetImpl.Impl.ReportQuality(bin);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Runs on a timer thread every 20 seconds while enabled and reports pc.hypcexe.heartbeat
        /// with only the player dimension plus ReportQuality's defaults.
        /// </summary>
        private void DecoderTsdbHeartTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                Dictionary<string, string> dicDimensionList = new Dictionary<string, string>();
                if (iPlayingIndex == 0)
                {
                    dicDimensionList.Add("player", "2");
                }
                else
                {
                    dicDimensionList.Add("player", "1");
                }

                ReportQuality("pc.hypcexe.heartbeat", dicDimensionList);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Created in the constructor. DoBegin and a Pause resume start it; Stop, a Pause and a
        /// pipe error stop it.
        /// </summary>
        System.Timers.Timer decoderTsdbHeartTimer;
    }
}
