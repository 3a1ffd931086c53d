/*
 * Launches an external player process, talks to it over a pair of named pipes, and reacts to what
 * it sends back. DoBegin either pushes a new stream to a player that is already connected, or
 * calls Start, which creates fresh pipes, encodes the start arguments and launches the executable
 * for iPlayingIndex. If the read pipe has not connected 5 seconds after a launch,
 * ChangeVideoEngine flips the index and launches again, up to six times. Messages from the player
 * are dispatched to view-model updates or forwarded as network requests, with replies written
 * back. Quality reports tag each event with the current engine index, and a 20-second heartbeat
 * runs while playback is active.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Wup.Jce;
using System.Diagnostics;
using System.IO.Pipes;
using System.Threading;
using TeldaVio;
using System.Runtime.InteropServices;
using System.Timers;
using System.Windows;

using QuaneRex;

using Wup;

using BelvaTra;
using BelvaTra.Net;
using BelvaTra.Report;
using BelvaTra.Management;
using BelvaTra.Component.Player;

using Zenterix.HomePageEx2.ViewModel;

namespace Zenterix.HomePageEx2.PlayerModel
{
    /// <summary>
    /// 进程管理类
    /// 负责进程的开启和停止
    /// 也负责进程间的通讯
    /// </summary>
    public class ProcessManager
    {
        /// <summary>
        /// 管理的进程实例
        /// </summary>
        Process _process;
        /// <summary>
        /// 创建时向播放器进程传递的管道名称
        /// </summary>
        string sPipeName;

        /// <summary>
        /// Both servers are replaced by _initPipe on every launch and share one generated name;
        /// handlers compare sender with the current _readPipe, so events from an older pipe are
        /// ignored.
        /// </summary>
        ReadPipeServer _readPipe;
        WritePipeServer _writePipe;
        /// <summary>
        /// Passed to the player as a 64-bit value in StartArgs.hWnd, so it must be set before the
        /// first DoBegin that launches a process.
        /// </summary>
        public IntPtr hClientWnd { get; set; }
        /// <summary>
        /// 播放器进程管道是否已连接
        /// </summary>
        public bool bPipeConnected { get; set; } = false;

        /// <summary>
        /// Raised with null args, and only when the current pipe fails after it had connected.
        /// </summary>
        public event EventHandler EventDisConnected;

        /// <summary>
        /// 当前流信息
        /// </summary>
        StreamInfo curStreamInfo = null;

        /// <summary>
        /// Created lazily by the first Start as a one-shot 5-second timer; its handler reads the
        /// fields at fire time, so it judges whichever launch restarted it last.
        /// </summary>
        System.Timers.Timer waitTimer;

        /// <summary>
        /// 线程锁
        /// </summary>
        private object lockPipeName = new object();

        /// <summary>
        /// Guards vPipeErrorLog, which the error handler appends to and a delayed pool-thread job
        /// reads and clears.
        /// </summary>
        private object objLockErrorLog = new object();
        /// <summary>
        /// Each entry pairs an error message with the engine index at the time of the error, so the
        /// delayed report still tags the right player even if the index has changed since.
        /// </summary>
        private List<KeyValuePair<string, int>> vPipeErrorLog = new List<KeyValuePair<string, int>>();

        /// <summary>
        /// Holds two entries, indexed by iPlayingIndex (0 or 1); built once by InitPlayerPath.
        /// </summary>
        private List<string> PlayerPathList { get; set; }
        /// <summary>
        /// Cleared by a start timeout or a pipe error, and nothing in this class sets it back, so
        /// every later launch starts the player executable directly.
        /// </summary>
        private bool bTryUsePlayerLoader = true;//尝试使用加载器
        /// <summary>
        /// Index 1 forces iIsP2PSupport to 0 in what is sent to the player; reports map index 0 to
        /// "2" and any other index to "1".
        /// </summary>
        public int iPlayingIndex { get; set; }
        public string sCurrentSelectPlayerPath { get; set; } = "";
        /// <summary>
        /// Remembered so ChangeVideoEngine can relaunch at the same volume; updated by Start and by
        /// ChangeVolume while connected.
        /// </summary>
        private int iNowVolume = 100;
        /// <summary>
        /// 当前开播状态，如果没有播放，但是音量改变需要记录下
        /// </summary>
        private bool IsLiving = false;
        /// <summary>
        /// p2p播放器版本号，无法获取版本号，以读取文件的file version号作为参考
        /// </summary>
        private string sP2PPlayerVersion = "";
        /// <summary>
        /// Nothing in this class resets it, so after six switches the engine index stays fixed for
        /// the life of the object.
        /// </summary>
        private int iChangeVideoEngineTimes = 0;//自动切换播放器引擎次数，最多6次
        /// <summary>
        /// Prepares the path list and the heartbeat timer but does not start it; any exception is
        /// swallowed, which can leave the timer unset.
        /// </summary>
        public ProcessManager()
        {
            try
            {
                InitPlayerPath();

                // AutoReset keeps its default of true, so once started it fires every 20000 ms
                // until Stop, Pause or a pipe error stops it.
                decoderTsdbHeartTimer = new System.Timers.Timer();
                decoderTsdbHeartTimer.Interval = 20000;
                decoderTsdbHeartTimer.Elapsed += DecoderTsdbHeartTimer_Elapsed;
            }
            catch(Exception ex)
            {

            }
        }
        /// <summary>
        /// 初始化playerpath列表
        /// </summary>
        private void InitPlayerPath()
        {
            try
            {
                // Makes the method idempotent: a second call keeps the existing list and version.
                if (PlayerPathList != null)
                {
                    return;
                }
                PlayerPathList = new List<string>();
                // Both entries come from the latest player directory reported by PlayerHelper.
                var playerDir = BelvaTra.Component.Player.PlayerHelper.Instance.GetLatestPlayerDir();
                var huyaplaycPath = Path.Combine(playerDir, "huyaplayerModule.exe");
                PlayerPathList.Add(huyaplaycPath);
                var p2pplayerPath = Path.Combine(playerDir, "huyaplayerModule.exe");
                PlayerPathList.Add(p2pplayerPath);

                if (File.Exists(huyaplaycPath))
                {
                    var info = FileVersionInfo.GetVersionInfo(huyaplaycPath);
                    sP2PPlayerVersion = $"{info.FileMajorPart}.{info.FileMinorPart}.{info.FileBuildPart}.{info.FilePrivatePart}";
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Only drops the reference; it neither kills the process nor closes the pipes.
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
            catch
            {
            }
        }
        /// <summary>
        /// 初始化platform
        /// </summary>
        /// <param name="streamInfo">真实的流信号</param>
        internal void DoBegin(int volume, StreamInfo streamInfo)
        {
            try
            {
                // Set before any launch so that OnPipeEventConnected for the new process does not
                // send a pause notice.
                IsLiving = true;
                // A connected player is reused: only the stream, the volume and the one-time
                // experiment info are pushed.
                if (bPipeConnected)
                {//管道已经连了，只需要推流信息便好
                    NoticeStream(streamInfo);
                    ChangeVolume(volume);

                    CheckNoticeExperimentInfo();
                }
                else
                {
                    // A missing executable is only logged; no engine switch happens here, and
                    // bPipeConnected stays false.
                    if (File.Exists(PlayerPathList[iPlayingIndex]))
                    {
                        Start(PlayerPathList[iPlayingIndex], streamInfo, volume);
                    }
                    else
                    {
                        LogHelper.LogError("palyer path not exist!");
                    }
                }

                // The heartbeat starts whether or not a launch succeeded.
                if (!decoderTsdbHeartTimer.Enabled)
                {
                    decoderTsdbHeartTimer.Start();
                }
                // Stored after the launch; ChangeVideoEngine relaunches with it, and ReportQuality
                // takes the pid dimension from it.
                curStreamInfo = streamInfo;
            }
            catch
            {
            }
        }

        /// <summary>
        /// 推送流信息到播放器进程
        /// </summary>
        public void NoticeStream(StreamInfo streamInfo)
        {
            try
            {
                // The stream object is changed only for the send and then restored, so the caller
                // keeps its value; e.g. a value of 1 on index 1 is sent as 0 and is back to 1
                // afterwards.
                int iOrignalP2P = streamInfo.iIsP2PSupport;
                //非p2p播放器不允约播放p2p
                if (iPlayingIndex == 1)
                {
                    streamInfo.iIsP2PSupport = 0;
                }

                _writePipe?.SendToCPlusProtocal(streamInfo);

                streamInfo.iIsP2PSupport = iOrignalP2P;//p2p信息还原到原始状态

                LogHelper.LogInfo($"notice stream, player index:{iPlayingIndex}, Original P2P:{iOrignalP2P}");
            }
            catch (System.Exception ex)
            {
            }
        }

        /// <summary>
        /// 启动某个播放进程
        /// </summary>
        /// <param name="sExePath"></param>
        private void Start(string sExePath, StreamInfo streamInfo, int volume)
        {
            try
            {
                // A new pipe name per launch keeps the new player from attaching to the old
                // player's pipes.
                _initPipe();
                // Reset until the new player reports kH265SwitchInfo.
                HomePageVM.Instance.bPlayerSupportH265 = false;

                iNowVolume = volume;
                StartArgs ar = new StartArgs();
                ar.hWnd = hClientWnd.ToInt64();
                ar.iVolume = volume;
                ar.sPipeName = sPipeName;
                ar.streamInfo = streamInfo;
                ar.sClientVersion = FXService.Instance.ExeVersion;
                // The log folder is the app log path, then a yyyy_MM_dd folder for the current
                // day, then HomepagePlayer.
                string sPlayerLogPath = System.IO.Path.Combine(FXService.Instance.AppLogPath, DateTime.Now.ToString("yyyy_MM_dd"));
                sPlayerLogPath = System.IO.Path.Combine(sPlayerLogPath, "HomepagePlayer");
                //编码日志地址
                string sEncodeLogPath = "";
                try
                {
                    if (!System.IO.Directory.Exists(sPlayerLogPath))
                    {
                        System.IO.Directory.CreateDirectory(sPlayerLogPath);
                    }
                    //不实用Path.Combine方法，是因为这个方法会将中文编码，base64编码后的字符串有'/'
                    sEncodeLogPath= Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(sPlayerLogPath));
                }
                catch
                {
                }
                ar.sLogPath = sPlayerLogPath;
                ar.sGuid = FXService.Instance.UserId(false).sGuid;
                ar.bIsTestEvr = FXService.Instance.bDevEnv;
                ar.iClientSupport265 = -1;//播放器自己检测是否支持265
                ar.sMid = Utils.GetMachineId();
                ar.sEncodeLogPath = sEncodeLogPath;
                ar.sExperimentInfo = HomePageVM.Instance.sABExperimentInfo;
                //非p2p播放器不允约播放p2p
                int iOrignalP2P = streamInfo.iIsP2PSupport;
                // Same temporary P2P override as NoticeStream, applied before serialising so the
                // encoded arguments carry 0 for index 1.
                if (iPlayingIndex == 1)
                {
                    streamInfo.iIsP2PSupport = 0;
                }

                // Serialises StartArgs through its WriteTo into a Jce stream and then to base64;
                // ProtocalConverter returns null on failure.
                var arg = ProtocalConverter.ConvertToBase64(ar);
                // Cleared before launching so the wait timer and the pipe handlers treat the new
                // process as not yet connected.
                bPipeConnected = false;

                streamInfo.iIsP2PSupport = iOrignalP2P;//p2p信息还原到原始状态

                //启动时，不能保留上一个进程的引用，否则退出时，
                //上一个进程的Process会被赋为Null实例
                Process oldPro = _process;

                // Records the requested path even when the loader executable is what actually gets
                // started.
                sCurrentSelectPlayerPath = sExePath;

                string pPath = sCurrentSelectPlayerPath;
                string parameters = arg;

                //使用加载器
                if (bTryUsePlayerLoader)
                {
                    // The loader path is used only if the player directory supports it and the
                    // loader file is copied; the player DLL path is then appended in quotes as a
                    // second argument after the base64 string.
                    var playerDir = Path.GetDirectoryName(pPath);

                    var playerHelper = BelvaTra.Component.Player.PlayerHelper.Instance;

                    if (playerHelper.IsPlayerSupportLoader(playerDir,false))
                    {
                        var loaderExeName = "huyaplayerModule.exe";
                        if (playerHelper.CopyLoaderFile(loaderExeName))
                        {
                            pPath = Path.Combine(playerHelper.GetLoaderPath(), loaderExeName);

                            //注入dll设为播放器dll
                            var dllPath = Path.Combine(playerDir, "huyaplayerModule.dll");
                            parameters += " \"" + dllPath + "\"";
                        }
                    }
                }

                // Process.Start may return null, in which case the log records a process id of 0.
                _process = Process.Start(pPath, parameters);

                int iProId = 0;
                if (_process != null)
                {
                    iProId = _process.Id;
                }
                LogHelper.LogInfo($"start player exe, path:{sCurrentSelectPlayerPath}, process id:{iProId}");

                // Only the first launch builds the timer; later launches stop and restart it,
                // which restarts the 5-second window.
                if (waitTimer == null)
                {
                    waitTimer = new System.Timers.Timer();
                    waitTimer.Interval = 5000;//5秒内还没有连接上管道，切换打开播放器
                    waitTimer.AutoReset = false;
                    waitTimer.Elapsed += (s, args) =>
                    {
                        // Reaching here means the player never connected: the loader is disabled,
                        // status 2 is reported for the current engine, and the engine is switched
                        // with situation 3.
                        if (bPipeConnected == false)
                        {
                            bTryUsePlayerLoader = false;
                            //切换播放器引擎，上报版本号置为空
                            EntryRoomQuality.sHomePageModuleVersion = "";
                            Dictionary<string, string> dimensions = new Dictionary<string, string>();
                            if (iPlayingIndex == 0)
                            {
                                dimensions.Add("player", "2");
                            }
                            else
                            {
                                dimensions.Add("player", "1");
                            }
                            dimensions.Add("status", "2");
                            this.ReportQuality("pc.hypcexe.playeract", dimensions);

                            //5s内没有连上播放器引擎，更改播放器引擎
                            this.ChangeVideoEngine(3);
                        }
                    };
                }
                else
                {
                    waitTimer?.Stop();
                }
                waitTimer?.Start();

                #region 强制杀设置有进程，适应平湖版本有进程关不掉的问题
                //启动进程后，2秒后，如果有进程，将强制杀掉
                if (oldPro != null && !oldPro.HasExited)
                {
                    // The old process is passed as state rather than read from _process, so
                    // reassigning _process cannot change which process is checked; it is killed
                    // after 2 seconds only if it is still running.
                    ThreadPool.QueueUserWorkItem((state) =>
                    {
                        try
                        {
                            Thread.Sleep(2000);
                            var myPro = state as Process;
                            if (myPro != null && !myPro.HasExited)
                            {
                                var id = myPro.Id;
                                myPro.Kill();
                                LogHelper.LogInfo($"force kill process, current player index:{iPlayingIndex}, id:{id}");
                            }
                        }
                        catch (Exception ex)
                        {
                            LogHelper.LogError(ex.Message);
                        }
                    }, oldPro);
                }
                #endregion

                //-----播放器状态上报 status 0 拉播放
                Dictionary<string, string> dic = new Dictionary<string, string>();
                // Status 0 is reported for every launch attempt, tagged with the engine index in
                // use.
                if (iPlayingIndex == 0)
                {
                    dic.Add("player", "2");
                }
                else
                {
                    dic.Add("player", "1");
                }
                dic.Add("status", "0");
                this.ReportQuality("pc.hypcexe.playeract", dic);
            }
            catch
            {
            }
        }
        /// <summary>
        /// 换用下一个播放引擎
        /// </summary>
        public void ChangeVideoEngine(int iSituation)
        {
            // Each call flips the index (0 to 1, 1 to 0) and relaunches; e.g. starting at 0, six
            // calls visit 1,0,1,0,1,0 and a seventh returns at once.
            if (iChangeVideoEngineTimes >= 6)
            {
                return;
            }
            iChangeVideoEngineTimes++;
            iPlayingIndex = (iPlayingIndex + 1) % 2;
            // Stop(0) sends a stop notice with iRet 0 to the old player if it is still connected,
            // and stops the wait timer and the heartbeat.
            Stop(0);

            // Forced false so that DoBegin takes the launch branch instead of reusing the old
            // pipe.
            bPipeConnected = false;

            // The situation is stored on the saved stream, so it is carried into the next start
            // arguments.
            curStreamInfo.iSituation = iSituation;
            DoBegin(iNowVolume, curStreamInfo);
        }

        /// <summary>
        /// 初始化管道
        /// </summary>
        private void _initPipe()
        {
            try
            {
                // The seed is ticks modulo 10000; the name joins the current ticks and a random
                // number with an underscore, e.g. ticks 1234567 give seed 4567 and a name of
                // "1234567_" followed by that random number.
                Random rd = new Random((int)(DateTime.Now.Ticks % 10000));
                // Locked because OnPipeEventError reads the name on a pipe thread.
                lock (lockPipeName)
                {
                    sPipeName = DateTime.Now.Ticks.ToString() + "_" + rd.Next().ToString();
                }
                // CreatePipe already queues the listener before the handlers below are attached.
                _readPipe = new ReadPipeServer();
                _readPipe.CreatePipe(sPipeName);
                _readPipe.EventReadEvent += new EventHandler<PipeReadEventArgs>(OnEventReadEvent);
                _readPipe.EventConnected += new EventHandler(OnPipeEventConnected);
                _readPipe.EventError += new EventHandler<PipeErrorEventArgs>(OnPipeEventError);

                _writePipe = new WritePipeServer();
                _writePipe.CreatePipe(sPipeName);
            }
            catch(Exception ex)
            {
            }
        }
        /// <summary>
        /// 管理连接成功回调，认为播放器启动成功
        /// </summary>
        private void OnPipeEventConnected(object sender, EventArgs e)
        {
            try
            {
                // Ignores connections on pipes from earlier launches.
                if (sender == _readPipe)
                {
                    bPipeConnected = true;
                    // If playback was stopped or paused before the player connected, the player is
                    // paused at once with iRet 1.
                    if (!IsLiving)
                    {
                        //新的流发现暂停，需要告知播放器暂停
                        StopNotice notice = new StopNotice();
                        notice.iRet = 1;
                        _writePipe?.SendToCPlusProtocal(notice);
                        LogHelper.LogInfo($"Need Pause on pipe connect!!!!!!!");
                    }
                    else
                    {
                        LogHelper.LogInfo("pipe is connect....");
                    }
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// 管理连接出错回调，认为播放器启动失败
        /// </summary>
        private void OnPipeEventError(object sender, PipeErrorEventArgs e)
        {
            try
            {
                // During OS shutdown, pipe failures are expected while resources are released.
                if (FXService.Instance.bOSShutdown)
                {//系统要退出时，资源也要释放，可能会出现异常
                    return;
                }
                // Errors before a connection are left to the wait timer, which handles failed
                // starts.
                if (!bPipeConnected)
                {
                    return;
                }
                string sPipeNameNow = "";
                lock (lockPipeName)
                {
                    sPipeNameNow = sPipeName;
                }
                // Acts only on errors from the current pipe name, so a dying older pipe cannot
                // reset the new connection state.
                if (sPipeNameNow == e.sPipeName)
                {
                    // After a failure, later launches skip the loader.
                    bTryUsePlayerLoader = false;
                    bPipeConnected = false;

                    DateTime dtNow = DateTime.Now;
                    string sErrorLog = $"pipe is error ! index:{iPlayingIndex}, time:{dtNow:yyyy-MM-dd HH:mm:ss:fff}";
                    lock (objLockErrorLog)
                    {
                        //日志在几秒后上报
                        vPipeErrorLog.Add(new KeyValuePair<string, int>(sErrorLog, iPlayingIndex));
                    }

                    // The heartbeat and any pending start wait are cancelled, and subscribers are
                    // told the player is gone.
                    if (decoderTsdbHeartTimer.Enabled)
                    {
                        decoderTsdbHeartTimer.Stop();
                    }

                    waitTimer?.Stop();
                    //通知播放器管道已经断开
                    EventDisConnected?.Invoke(this, null);

                    // Reports are flushed 2 seconds later with status 1 per buffered entry; if
                    // several errors arrive in that window, the first job flushes them all and
                    // later jobs find the list empty.
                    ThreadPool.QueueUserWorkItem((state) =>
                    {
                        try
                        {
                            Thread.Sleep(2000);
                            if (FXService.Instance.bOSShutdown)
                            {
                                return;
                            }
                            lock (objLockErrorLog)
                            {
                                foreach (var pair in vPipeErrorLog)
                                {
                                    int index = pair.Value;
                                    Dictionary<string, string> dic = new Dictionary<string, string>();
                                    if (index == 0)
                                    {
                                        dic.Add("player", "2");
                                    }
                                    else
                                    {
                                        dic.Add("player", "1");
                                    }
                                    dic.Add("status", "1");
                                    this.ReportQuality("pc.hypcexe.playeract", dic);
                                    LogHelper.LogError(pair.Key);
                                }
                                vPipeErrorLog.Clear();
                            }
                        }
                        catch
                        { }
                    });
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// 管道读取事件回调
        /// </summary>
        private void OnEventReadEvent(object sender, PipeReadEventArgs e)
        {
            try
            {
                // Drops messages from read pipes of earlier launches.
                if (sender != _readPipe)
                {
                    return;
                }
                //先解为UniPacket
                UniPacket u = new UniPacket();
                // Decodes from offset 0 of the event buffer, then unwraps the PipeProtocol and
                // dispatches on its iUri; unknown URIs are ignored.
                u.Decode(e.byteBuf,0);

                var rsp = WupHelper.PacketToResp<PipeProtocol>(u);
                if(rsp==null)
                {
                    return;
                }
                switch (rsp.iUri)
                {
                    case (int)kPipeUri.kPipeProcessToServer://播放器进程 on
                        _DoProcessToServer(rsp);
                        break;
                    case (int)kPipeUri.kPipeTafReq://播放器进程请求中间进程进行Taf请求
                        _DoTafReq(rsp);
                        break;
                    default:
                        break;
                }
            }
            catch
            {
            }
        }

        #region 处理播放器进程请求taf

        /// <summary>
        /// Unwraps a TafReq from the pipe message, rebuilds a network packet from its inner bytes
        /// and sends it through NetService in the requested mode; on success the response is
        /// wrapped in a TafRsp and written back to the player.
        /// </summary>
        private void _DoTafReq(PipeProtocol obj)
        {
            QuaneRex.TafReq rsp;
            try
            {
                rsp = WupHelper.ByteToResp<QuaneRex.TafReq>(obj.vData.ToArray());
                if (rsp == null)
                {
                    return;
                }
                BelvaTra.Net.TafReq q = new BelvaTra.Net.TafReq();
                q.reqPack = Wup.WupHelper.MakeupPacket(rsp.vData.ToArray());
                q.OnCallRsp = (r) =>
                {
                    try
                    {
                        // A failed network call sends nothing back to the player.
                        if (r.iSuccess == 0)
                        {
                            QuaneRex.TafRsp taf = new QuaneRex.TafRsp();
                            taf.iReqId = rsp.iReqId;
                            taf.iReqMode = rsp.iReqMode;
                            taf.sFuncName = rsp.sFuncName;
                            // The response carries the player's own request id, function name and
                            // mode so the player can match it to its request.
                            r.rspPack.RequestId = rsp.iReqId;
                            taf.vData = r.rspPack.Encode().ToList<byte>();

                            _writePipe?.SendToPipeProtocal(taf);

                            LogHelper.LogInfo($"back req to huyaplayer: reqid={r.rspPack.RequestId},funcname={r.rspPack.FuncName}, server={r.rspPack.ServantName}");
                        }
                    }
                    catch(Exception ex)
                    {
                    }
                };
                q.eReqMode = (ReqMode)rsp.iReqMode;
                NetService.Instance.Req(q);

                LogHelper.LogInfo($"huyaplayer req is sended to server, reqid={q.reqPack.RequestId},funcname={q.reqPack.FuncName}");
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
        #endregion

        /// <summary>
        /// 处理播放器进程行来的数据
        /// </summary>
        private void _DoProcessToServer(PipeProtocol obj)
        {
            try
            {
                // Decodes the ProcessToServer envelope and dispatches on its iUri to the handlers
                // below; unknown values are ignored.
                var rsp=WupHelper.ByteToResp<ProcessToServer>(obj.vData.ToArray());

                switch ((kProcessToServer)rsp.iUri)
                {
                    case kProcessToServer.kSecPackTypeVideoBufferReq://视频UI加载消息

                        _DoVideoBufferReq(rsp);
                        break;
                    case kProcessToServer.kStreamCodecNodice:
                        HandleStreamCodecNotice(rsp);
                        break;
                    case kProcessToServer.kH265SwitchInfo:
                        HandleH265SwitchInfo(rsp);
                        break;
                    case kProcessToServer.kVideoAreaInfo:
                        HandleVideoAreaInfo(rsp);
                        break;
                    case kProcessToServer.kStopStreamBack:
                        _DoStopStreamBack(rsp);
                        break;
                    default:
                        break;
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// 处理播放器进程缓冲请求
        /// </summary>
        /// <param name="rsp"></param>
        private void _DoVideoBufferReq(ProcessToServer rsp)
        {
            try
            {
                if (rsp == null)
                {
                    LogHelper.LogError($"kSecPackTypeVideoBufferReq rsp is null");
                    return;
                }
                var req = WupHelper.ByteToResp<VideoBufferReq>(rsp.vData.ToArray());
                if (req == null)
                {
                    LogHelper.LogError($"kSecPackTypeVideoBufferReq rsp.vData is null");
                    return;
                }
                // A return code of 0 counts as a successful buffer load; any other value is
                // reported as a failure.
                HomePageVM.Instance.OnPlayerBufferResult(req.iRet == 0);

                LogHelper.LogInfo($"kSecPackTypeVideoBufferReq is arrive, VideoBufferReq.iRet = {req.iRet}");
            }
            catch
            {
            }
        }

        /// <summary>
        /// Only logs the codec name; nothing else is updated.
        /// </summary>
        public void HandleStreamCodecNotice(ProcessToServer rsp)
        {
            try
            {
                if (rsp == null)
                {
                    return;
                }
                var streamCodecInfo=WupHelper.ByteToResp<StreamCodecInfo>(rsp.vData.ToArray());
                if (streamCodecInfo == null)
                {
                    return;
                }
                LogHelper.LogInfo($"recv stream codec info:{streamCodecInfo.sStreamCodec}");
            }
            catch
            { }
        }
        private void HandleH265SwitchInfo(ProcessToServer rsp)
        {
            try
            {
                if (rsp == null)
                {
                    return;
                }
                var info=WupHelper.ByteToResp<H265SwitchInfo>(rsp.vData.ToArray());
                if (info == null)
                {
                    return;
                }
                // Only an iSwitch of 1 marks H.265 as supported; any other value clears it.
                HomePageVM.Instance.bPlayerSupportH265 = (info.iSwitch == 1);
                LogHelper.LogInfo($"recv H265SwitchInfo iSwitch:{info.iSwitch}");
            }
            catch
            { }
        }
        private void HandleVideoAreaInfo(ProcessToServer rsp)
        {
            try
            {
                if (rsp == null)
                {
                    return;
                }
                var info=WupHelper.ByteToResp<VideoAreaInfo>(rsp.vData.ToArray());
                if (info == null)
                {
                    return;
                }
                // The view model receives the player's reported video size as a point of width and
                // height.
                HomePageVM.Instance.vPlayerArea = new Point(info.iWidth, info.iHeight);
                LogHelper.LogInfo($"videoAreaInfo: width:{info.iWidth}, height:{info.iHeight}");
            }
            catch
            {
            }
        }
        private void _DoStopStreamBack(ProcessToServer rsp)
        {
            try
            {
                
                var req = WupHelper.ByteToResp<StopStreamBack>(rsp.vData.ToArray());
                if (req == null)
                {
                    LogHelper.LogInfo($"{(kProcessToServer)rsp.iUri}, buf req is null");
                    return;
                }
                // A stop acknowledgement resets the reported video area to zero size.
                HomePageVM.Instance.vPlayerArea = new Point(0,0);
                LogHelper.LogInfo($"kSecPackTypeStopStreamBack is arrive, VideoBufferReq.pid = {req.lPid}");
            }
            catch
            {
            }
        }
        /// <summary>
        /// 修改流播放状态
        /// </summary>
        internal void ChangeVolume(int iVolume)
        {
            try
            {
                // When not connected, neither the remembered volume nor the player changes; a
                // later launch takes its volume from the DoBegin argument instead.
                if (bPipeConnected)
                {
                    iNowVolume = iVolume;//当前为0，无法在播放器与主页切换时(或者程序启动，默认播放100%)，改变音量为前一个状态的值
                    VolumeNotice notice = new VolumeNotice();
                    notice.iValue = iVolume;
                    _writePipe?.SendToCPlusProtocal(notice);
                }
            }
            catch(Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
        private bool bHasNoticeExperimentInfo = false;
        /// <summary>
        /// Sends the experiment info at most once per ProcessManager, and only when it is
        /// non-empty; a new launch still gets it through StartArgs.
        /// </summary>
        private void CheckNoticeExperimentInfo()
        {
            try
            {
                if (!bHasNoticeExperimentInfo && !string.IsNullOrEmpty(HomePageVM.Instance.sABExperimentInfo))
                {
                    bHasNoticeExperimentInfo = true;
                    ExperimentInfo notice = new ExperimentInfo();
                    notice.sExperiment = HomePageVM.Instance.sABExperimentInfo;
                    _writePipe?.SendToCPlusProtocal(notice);
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// 终止播放
        /// </summary>
        internal void Stop(int iRet = 2)
        {
            // The default iRet of 2 is used by external callers; ChangeVideoEngine passes 0. The
            // process is not killed and bPipeConnected is left unchanged.
            try
            {
                // IsLiving is always cleared, and a pending start wait is cancelled.
                IsLiving = false;
                waitTimer?.Stop();
                if (bPipeConnected)
                {
                    StopNotice notice = new StopNotice();
                    notice.iRet = iRet;
                    _writePipe?.SendToCPlusProtocal(notice);
                }
                //关闭播放器后要断开心跳
                if (decoderTsdbHeartTimer.Enabled)
                {
                    decoderTsdbHeartTimer.Stop();
                }
                LogHelper.LogInfo($"stop stream, bPipeConnected:{bPipeConnected}");
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
        /// <summary>
        /// 暂停(播放/停止)
        /// </summary>
        internal void Pause()
        {
            try
            {
                // When connected this is a toggle: a playing stream is paused with iRet 1, and a
                // paused one is replayed through the view model.
                if (bPipeConnected)
                {
                    if (IsLiving)
                    {
                        //播放状态
                        IsLiving = false;

                        StopNotice notice = new StopNotice();
                        notice.iRet = 1;
                        _writePipe?.SendToCPlusProtocal(notice);
                    }
                    else
                    {
                        //停止状态
                        IsLiving = true;
                        HomePageVM.Instance.ReplayVideo("player replay");
                    }
                }
                else
                {
                    // Without a pipe only the flag flips, so OnPipeEventConnected knows whether to
                    // pause the player once it connects.
                    IsLiving = !IsLiving;
                }

                // The heartbeat follows IsLiving, so it runs only while playback is active.
                if (!IsLiving)
                {
                    if (decoderTsdbHeartTimer.Enabled)
                    {
                        decoderTsdbHeartTimer.Stop();
                    }
                }
                else
                {
                    if (!decoderTsdbHeartTimer.Enabled)
                    {
                        decoderTsdbHeartTimer.Start();
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
        internal void NoticeWindowMessage(int iMsg)
        {
            try
            {
                // Window messages are forwarded only to a connected player; otherwise they are
                // dropped.
                if (!bPipeConnected)
                {
                    return;
                }
                WindowNotice notice = new WindowNotice();
                notice.lMsg = iMsg;

                _writePipe?.SendToCPlusProtocal(notice);
            }
            catch
            {
            }
        }

        #region 质量上报
        /// <summary>
        /// 上报质量数据
        /// </summary>
        /// <param name="MetricName"></param>
        /// <param name="dicDimensionList"></param>
        /// <param name="iSuccessCode"></param>
        /// <param name="iRetCode"></param>
        private void ReportQuality(string MetricName, Dictionary<string, string> dicDimensionList,
            int iSuccessCode = 0, int iRetCode = 0)
        {
            try
            {
                // Nothing is reported in the development environment.
                if (FXService.Instance.bDevEnv)
                {
                    return;
                }
                List<Tuple<string, string>> dimensions = new List<Tuple<string, string>>();
                if (dicDimensionList == null)
                {
                    dicDimensionList = new Dictionary<string, string>();
                }
                // Default dimensions are added only when absent, and they are added to the
                // caller's dictionary; pid is added only once a stream has been saved.
                if (!dicDimensionList.ContainsKey("client_version"))
                {
                    dicDimensionList.Add("client_version", FXService.Instance.ExeVersion);
                }
                if (!dicDimensionList.ContainsKey("player_version"))
                {
                    dicDimensionList.Add("player_version", sP2PPlayerVersion);
                }
                if (!dicDimensionList.ContainsKey("local_mid"))
                {
                    dicDimensionList.Add("local_mid", Utils.GetMachineId());
                }
                if (!dicDimensionList.ContainsKey("pid"))
                {
                    if (curStreamInfo != null)
                    {
                        dicDimensionList.Add("pid", curStreamInfo.lPid.ToString());
                    }
                }

                foreach (var item in dicDimensionList)
                {
                    dimensions.Add(new Tuple<string, string>(item.Key, item.Value));
                }
                // Each dimension pair becomes one tuple entry in the metric report.
                Metric.Report(dimensions, null, MetricName);
            }
            catch
            {
            }
        }
        #endregion

        #region 心跳监测
        private System.Timers.Timer decoderTsdbHeartTimer;
        /// <summary>
        /// Every 20 seconds while playing, reports a heartbeat tagged with the engine index.
        /// </summary>
        private void DecoderTsdbHeartTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                Dictionary<string, string> dic = new Dictionary<string, string>();
                if (iPlayingIndex == 0)
                {
                    dic.Add("player", "2");
                }
                else
                {
                    dic.Add("player", "1");
                }
                ReportQuality("pc.hypcexe.heartbeat", dic);
            }
            catch
            {
            }
        }
        #endregion
    }
}
