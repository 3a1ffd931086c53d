/*
 * Starts an external player executable and controls it over a pair of named pipes. DoBegin either
 * sends a new stream to a player that is already connected or calls Start. Start creates fresh
 * pipes under a random name, launches the executable with Base64-encoded start arguments, arms a
 * five-second connection watchdog and kills the previous process after a delay. Pipe callbacks
 * track the connection, decode player packets, forward Taf requests to the network service and
 * send the replies back. A watchdog timeout or a pipe error triggers ChangeVideoEngine, which
 * flips iPlayingIndex and restarts playback. Per-stream order broadcast config registers push
 * handlers whose messages are forwarded to the player, and a 20-second heartbeat reports metrics
 * while playback is live.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Timers;
using Zenterix.HomePage.Model;
using Zenterix.HomePage.ViewModel;
using Zenterix.HomePageEx2.PlayerModel;
using BelvaTra;
using BelvaTra.Component.Player;
using BelvaTra.Management;
using BelvaTra.Net;
using BelvaTra.Report;
using Timer = System.Timers.Timer;

namespace Zenterix.HomePage.VideoFunc
{
    // 与进程管理相关逻辑都到这里做，实现播放流程的开启和关闭
    partial class ProcessManager
    {
        #region 成员变量

        /// <summary>
        /// Handle of the host window, passed to the player as hWnd (converted to Int64) in the
        /// start arguments.
        /// </summary>
        public IntPtr hClientWnd { get; set; }

        /// <summary>
        /// Set to true only by OnPipeEventConnected. ChangeVideoEngine, Start and a matching pipe
        /// error set it back to false. While it is true, DoBegin reuses the running player, and it
        /// also decides whether stop and volume notices are sent.
        /// </summary>
        public bool bPipeConnected { get; set; }

        /// <summary>
        /// Process launched by the latest Start. The next Start keeps a copy of it so that it can
        /// be killed two seconds later.
        /// </summary>
        private Process _process;

        /// <summary>
        /// Candidate executable paths, filled once by InitPlayerPath and indexed by iPlayingIndex.
        /// </summary>
        private List<String> PlayerPathList { get; set; }

        /// <summary>
        /// Selects the entry in PlayerPathList. When it is 1, the P2P flag is sent as 0. Reports
        /// map index 0 to player "2" and any other index to "1".
        /// </summary>
        public int iPlayingIndex { get; set; }

        //记住当前使用到发播放器exe路径
        public string sCurrentSelectPlayerPath { get; set; } = "";

        /// <summary>
        /// Raised with null arguments when the current pipe fails while marked connected.
        /// </summary>
        public event EventHandler EventDisConnected;

        /// <summary>
        /// Raised with the decoded VideoBufferReq as the sender and null event arguments.
        /// </summary>
        public event EventHandler EventVideoBuffer;

        /// <summary>
        /// Name shared by the read and write pipes of one launch. Reads and writes go through
        /// lockPipeName because the error callback compares against it.
        /// </summary>
        private string sPipeName;

        /// <summary>
        /// Receives packets from the player and raises the connect and error events; replaced on
        /// every Start.
        /// </summary>
        private ReadPipeServer _readPipe;

        /// <summary>
        /// Used for every notice sent to the player; replaced on every Start together with the read
        /// pipe.
        /// </summary>
        private WritePipeServer _writePipe;

        /// <summary>
        /// Stream most recently given to DoBegin. It is reused by ChangeVideoEngine, refreshed by
        /// stream info requests and read for the "pid" report dimension.
        /// </summary>
        private QuaneRex.StreamInfo curStreamInfo;

        /// <summary>
        /// Stream passed to the latest Start; its lPid and sContext are reported when the pipe
        /// connects.
        /// </summary>
        private QuaneRex.StreamInfo _startProcessParam;

        /// <summary>
        /// Supplies the FLV URI when the player asks for stream info; it is called without a null
        /// check.
        /// </summary>
        public Func<string> GetFlvAction { get; set; }

        /// <summary>
        /// Last volume sent or passed to Start, so a restart in ChangeVideoEngine keeps the same
        /// level.
        /// </summary>
        private int iNowVolume = 100;

        /// <summary>
        /// One-shot five-second connection watchdog, created lazily by the first Start and re-armed
        /// by each later one.
        /// </summary>
        private Timer waitTimer;

        /// <summary>
        /// Whether playback should be running. If it is false when the pipe connects, a stop notice
        /// with iRet 1 is sent at once, so a pause requested before the connection still takes
        /// effect.
        /// </summary>
        private bool IsLiving;

        /// <summary>
        /// Twenty-second heartbeat. DoBegin and Pause start it; Stop, Pause and a pipe error stop
        /// it.
        /// </summary>
        private Timer decoderTsdbHeartTimer;

        /// <summary>
        /// Push registrations keyed by uri, kept across config refreshes and switched on or off
        /// through bEnable.
        /// </summary>
        public Dictionary<int, OrderUriRegister> dictOrderRegister = new Dictionary<int, OrderUriRegister>();
        /// <summary>
        /// Four-part file version of the first player path, or empty if that file is missing;
        /// reported as player_version.
        /// </summary>
        private string sP2PPlayerVersion = "";
        private object lockPipeName = new object();

        /// <summary>
        /// Counts restarts through ChangeVideoEngine; after six, further calls do nothing.
        /// </summary>
        private int iChangeVideoEngineTimes = 0;

        /// <summary>
        /// Cleared after a watchdog timeout or a pipe error, so all later starts in this instance
        /// launch the listed executable directly.
        /// </summary>
        private bool bTryUsePlayerLoader = true;
        #endregion
        public ProcessManager()
        {
            // Only builds the path list and prepares the heartbeat. The timer is not started here.
            // An exception leaves the remaining setup undone without reporting it.
            try
            {
                InitPlayerPath();
                decoderTsdbHeartTimer = new Timer();
                decoderTsdbHeartTimer.Interval = 20 * 1000;
                decoderTsdbHeartTimer.Elapsed += DecoderTsdbHeartTimer_Elapsed;
            }
            catch (Exception)
            {
            }
        }

        // 初始化播放器路径
        private void InitPlayerPath()
        {
            try
            {
                // A list that already exists means initialisation happened, so repeated calls are
                // no-ops.
                if (null != PlayerPathList) return;
                PlayerPathList = new List<String>();
                var avfsModulePath = PlayerHelper.Instance.GetLatestPlayerDir();
                // The first and second entries combine the same directory and file name, so
                // indexes 0 and 1 launch the same file. They differ only in the P2P flag that
                // NoticeStream and Start send for index 1.
                var path = Path.Combine(avfsModulePath, "huyaplayerModule.exe");
                //2020-03-23 huyaplayer优先使用exe
                this.PlayerPathList.Add(path);
                //路径2
                var path2 = Path.Combine(avfsModulePath, "huyaplayerModule.exe");
                this.PlayerPathList.Add(path2);

                //默认exe没有成功打开并且没有连接成功，则尝试用vlcExe
                var path3 = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ElmeRex.exe");
                // The third entry is added only when that file exists beside the application, so
                // the list holds two or three paths.
                if (File.Exists(path3))
                {
                    //路径3
                    this.PlayerPathList.Add(path3);
                }

                // The version is read only if the first path exists; otherwise sP2PPlayerVersion
                // stays empty.
                if (File.Exists(path))
                {
                    FileVersionInfo info = FileVersionInfo.GetVersionInfo(path);
                    sP2PPlayerVersion = string.Format("{0}.{1}.{2}.{3}", info.FileMajorPart, info.FileMinorPart, info.FileBuildPart, info.FilePrivatePart);
                }
            }
            catch
            {
            }
        }

        public void Dispose()
        {
            // Only drops the reference to the process; the process itself and both pipes are left
            // as they are.
            try
            {
                if (null != _process)
                {
                    _process = null;
                }
            }
            catch (Exception)
            {
            }
        }

        public void ChangeVideoEngine(int iSituation)
        {
            //开始连播放器放发生异常，直接播放器自身选择
            if (iChangeVideoEngineTimes >= 6) return;
            iChangeVideoEngineTimes++;

            ++iPlayingIndex;
            iPlayingIndex = iPlayingIndex % 2;
            // Stop(0) runs while bPipeConnected may still be true, so the stop notice with iRet 0
            // reaches the old player. Clearing the flag afterwards makes DoBegin take the Start
            // path.
            Stop(0);
            bPipeConnected = false;
            // The situation code (3 from the watchdog) travels inside the stream info sent to the
            // new player.
            curStreamInfo.iSituation = iSituation;
            DoBegin(iNowVolume, curStreamInfo);
        }
        #region 打开关闭逻辑
        internal void DoBegin(int volume, QuaneRex.StreamInfo streamInfo)
        {
            try
            {
                // Both config requests are asynchronous and are sent only for a named stream;
                // their replies rebuild dictOrderRegister.
                if (!string.IsNullOrEmpty(streamInfo.sStreamName))
                {
                    RequestOrderBroadcastConfig(streamInfo);
                    RequestSensitiveMuteConfig(streamInfo);
                }

                this.IsLiving = true;
                // A connected player receives the new stream, the volume and the one-time
                // experiment info over the existing pipe, instead of a new process being started.
                if (true == bPipeConnected)
                {
                    NoticeStream(streamInfo);
                    this.Volume(volume);
                    //2021-02-24新开一支播放器，先把AB实验信息发送过去
                    NoticeExperimentInfo();
                }
                else
                {
                    // If the file for the current index is missing, the index is pre-incremented
                    // and wrapped with modulo 2. For example, a missing path at index 0 moves the
                    // index to 1 and launches entry 1.
                    if (File.Exists(PlayerPathList[iPlayingIndex]))
                        Start(PlayerPathList[iPlayingIndex], streamInfo, volume);
                    else
                    {
                        Start(PlayerPathList[(++iPlayingIndex) % 2], streamInfo, volume);
                    }
                }

                // Setting IsLiving to true above and starting the heartbeat here keep Pause's
                // toggle and the timer in step.
                if(!decoderTsdbHeartTimer.Enabled)
                {
                    decoderTsdbHeartTimer.Start();
                }

                // Stored after launching, so ChangeVideoEngine and stream info requests reuse this
                // same object.
                curStreamInfo = streamInfo;
                if(null != streamInfo)
                {
                    LogHelper.LogInfo(string.Format("iUserBehavior:{0}, iSituation:{1}, iScene:{2}, iLastUserSelectBitRate:{3}, iDefaultBitRateFromServer:{4}", streamInfo.iUserBehavior, streamInfo.iSituation, streamInfo.iScene, streamInfo.iLastUserSelectBitRate, streamInfo.iDefaultBitRateFromServer));
                }
            }
            catch (Exception)
            {
            }
        }

        public void NoticeWindowMessage(int iMsg)
        {
            try
            {
                // The message code is wrapped and sent only if a write pipe exists; otherwise
                // nothing happens.
                var cWindowNotice = new QuaneRex.WindowNotice { lMsg = iMsg };
                _writePipe?.SendToCPlusProtocal(cWindowNotice);
            }
            catch (Exception)
            {
            }
        }

        public void NoticeStream(QuaneRex.StreamInfo streamInfo)
        {
            try
            {
                // The BEGIN quality step is reported only when the stream carries a context
                // string.
                if (false == string.IsNullOrEmpty(streamInfo.sContext))
                {
                    EntryRoomQuality.HomepageViewVideoQuality(EntryRoomQuality.EntryRoomToViewVideoStep.BEGIN, streamInfo.lPid, streamInfo.sContext);
                }

                // For index 1 the P2P flag is forced to 0 just for the send, then restored, so the
                // caller's object keeps its value. For example, a flag of 1 at index 1 is sent as
                // 0 and is 1 again afterwards.
                int iOldIsP2P = streamInfo.iIsP2PSupport;
                if (iPlayingIndex == 1)
                {
                    streamInfo.iIsP2PSupport = 0;
                }
                _writePipe?.SendToCPlusProtocal(streamInfo);
                streamInfo.iIsP2PSupport = iOldIsP2P;
                LogHelper.LogInfo(string.Format("notice stream, player index:{0}, Original P2P:{1}", iPlayingIndex, iOldIsP2P));
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Static, so it is shared by every instance. The experiment info is sent at most once per
        /// process, and only when the text is non-empty.
        /// </summary>
        static private bool bNoticeExperimentInfo = false;
        private void NoticeExperimentInfo()
        {
            try
            {
                if (false == bNoticeExperimentInfo && false == string.IsNullOrEmpty(HomePageVm.Instance.sABExperimentInfo))
                {
                    bNoticeExperimentInfo = true;
                    var experimentInfo = new QuaneRex.ExperimentInfo { sExperiment = HomePageVm.Instance.sABExperimentInfo };
                    _writePipe?.SendToCPlusProtocal(experimentInfo);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// iRet defaults to 2; Pause and the connect handler send 1, and ChangeVideoEngine sends 0.
        /// </summary>
        internal void Stop(int iRet = 2)
        {
            try
            {
                // IsLiving is always cleared and a pending start wait is cancelled. The heartbeat
                // timer is stopped in every case.
                IsLiving = false;
                waitTimer?.Stop();
                // The stop notice is sent only to a connected player; an unconnected one is
                // stopped through IsLiving when it connects.
                if (this.bPipeConnected)
                {
                    var clsStopNotice = new QuaneRex.StopNotice { iRet = iRet };
                    _writePipe?.SendToCPlusProtocal(clsStopNotice);
                }

                if(decoderTsdbHeartTimer.Enabled)
                {
                    decoderTsdbHeartTimer.Stop();
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// Toggles playback. With a connection, live playback gets a stop notice with iRet 1, and
        /// paused playback sets IsLiving and asks the view model to replay. Without a connection
        /// only the flag flips; OnPipeEventConnected acts on it later.
        /// </summary>
        internal void Pause()
        {
            try
            {
                if (this.bPipeConnected)
                {
                    if (true == IsLiving)
                    {
                        IsLiving = false;
                        var clsStopNotice = new QuaneRex.StopNotice { iRet = 1 };
                        _writePipe?.SendToCPlusProtocal(clsStopNotice);

                    }
                    else
                    {
                        IsLiving = true;
                        HomePageVm.Instance.ReplayVideo();
                    }
                }
                else
                {
                    IsLiving = !IsLiving;
                }

                // The heartbeat follows IsLiving: it is stopped when paused and started when live.
                if(IsLiving == false)
                {
                    if(decoderTsdbHeartTimer.Enabled)
                    {
                        //关闭定时器
                        decoderTsdbHeartTimer.Stop();
                    }
                }
                else if(!decoderTsdbHeartTimer.Enabled)
                {
                    decoderTsdbHeartTimer.Start();
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        internal void Volume(int iVolume)
        {
            try
            {
                // A volume set while disconnected is neither stored nor sent. DoBegin later
                // resends the stored volume or Start passes its own.
                if (this.bPipeConnected)
                {
                    this.iNowVolume = iVolume;
                    var clsVolumeNotice = new QuaneRex.VolumeNotice { iValue = iVolume };
                    _writePipe?.SendToCPlusProtocal(clsVolumeNotice);
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        private void Start(string sExePath, QuaneRex.StreamInfo streamInfo, int volume)
        {
            try
            {
                // New pipes must exist before sPipeName is put in the start arguments, because the
                // player connects by that name.
                _initPipe();
                // H265 support counts as false until the new player reports H265SwitchInfo.
                HomePageVm.Instance.bPlayerSupportH265 = false;
                this.iNowVolume = volume;
                var clsStartArgs = new QuaneRex.StartArgs
                {
                    hWnd = this.hClientWnd.ToInt64(),
                    iVolume = volume,
                    sPipeName = sPipeName,
                    streamInfo = streamInfo,
                    bIntelDecode = true,
                    sClientVersion = FXService.Instance.ExeVersion
                };

                // 拼装日志路径
                string logPath = Path.Combine(BelvaTra.FXService.Instance.AppLogPath, DateTime.Now.ToString("yyyy_MM_dd"));
                // Logs go under a per-day folder, for example
                // AppLogPath/yyyy_MM_dd/HomepagePlayer.
                logPath = Path.Combine(logPath, "HomepagePlayer");
                // 为了防止目录名包含特殊字符导致编码失败，这里把日志路径目录Base64编码，客户端收到后自行解码
                string base64LogPath = "";
                // If creating the directory or encoding fails, sEncodeLogPath is sent empty while
                // sLogPath still carries the raw path.
                try
                {
                    if (!System.IO.Directory.Exists(logPath))
                        System.IO.Directory.CreateDirectory(logPath);
                    base64LogPath = System.Convert.ToBase64String(UTF8Encoding.UTF8.GetBytes(logPath));
                }
                catch { }

                clsStartArgs.sLogPath = logPath;
                clsStartArgs.sGuid = FXService.Instance.UserId(false).sGuid;
                clsStartArgs.bIsTestEvr = FXService.Instance.bDevEnv;
                //接播放器组确认，该字段废弃
                clsStartArgs.iClientSupport265 = -1;
                clsStartArgs.sMid = Utils.GetMachineId();
                clsStartArgs.sEncodeLogPath = base64LogPath;
                clsStartArgs.sExperimentInfo = HomePageVm.Instance.sABExperimentInfo;
                // This is the same temporary P2P override as in NoticeStream. It lasts only while
                // the arguments are serialised to Base64, and the caller's flag is restored
                // afterwards.
                var iOldIsP2P = streamInfo.iIsP2PSupport;
                if (iPlayingIndex == 1)
                {
                    streamInfo.iIsP2PSupport = 0;
                }
                var jsonStartArgs = ProtocalConverter.ConvertToBase64(clsStartArgs);
                // Cleared before launch, so the watchdog and the connected-only notices wait for
                // the new player's handshake.
                bPipeConnected = false;
                streamInfo.iIsP2PSupport = iOldIsP2P;
                // Kept so that the previous player can be killed after the new one starts.
                var oldProc = _process;

                //记住这次启动参数
                _startProcessParam = streamInfo;

                //记住使用到发播放器exe路径
                sCurrentSelectPlayerPath = sExePath;

                var realExePath = sCurrentSelectPlayerPath;
                var realArgs = jsonStartArgs;
                //2020-03-24 跟playerloader的配合启动（条件是huyaplayermodule.exe使用上了）
                if(bTryUsePlayerLoader && this.iPlayingIndex != 2)
                {
                    var curPlayerFolerPath = Path.GetDirectoryName(realExePath);
                    var aloader = BelvaTra.Component.Player.PlayerHelper.Instance;
                    if (aloader.IsPlayerSupportLoader(curPlayerFolerPath))
                    {
                        var loaderFile = "huyaplayerModule.exe";
                        if (aloader.CopyLoaderFile(loaderFile))
                        {
                            realExePath = Path.Combine(aloader.GetLoaderPath(), loaderFile);
                            var oldPlayerExe = Path.Combine(curPlayerFolerPath, "huyaplayerModule.dll");
                            realArgs = realArgs + " \"" + oldPlayerExe+"\"";
                        }
                    }
                }

                EntryRoomQuality.HomepageViewVideoQuality(EntryRoomQuality.EntryRoomToViewVideoStep.START_PLAYER, streamInfo.lPid, streamInfo.sContext);
                // Process.Start can return null; the log then shows process id 0.
                _process = Process.Start(realExePath, realArgs);
                int iProcID = 0;
                if (_process != null)
                    iProcID = _process.Id;
                LogHelper.LogInfo(string.Format("start player exe, path:{0}, process id:{1}", sCurrentSelectPlayerPath, iProcID));
                // One timer and one handler serve every launch. The handler reads the fields when
                // it fires, so it always judges the latest start. Stop followed by Start restarts
                // the full five seconds.
                if (null == waitTimer)
                {
                    waitTimer = new Timer {Interval = 5 * 1000, AutoReset = false};
                    //5秒内未收到任何消息，说明播放器出了异常，换一套播放器打开
                    waitTimer.Elapsed += (s, args) =>
                    {
                        // No handshake within five seconds: loader use is disabled, the timeout is
                        // reported as status 2 with the player dimension, and ChangeVideoEngine(3)
                        // tries the other index.
                        if (false == this.bPipeConnected)
                        {
                            //2020-03-24如果exe路径无法连接上说明，exe自身出了些异常（或者对应dlls的可用性问题），这里进行一次过滤，后面就强制用旧的player模块了
                            bTryUsePlayerLoader = false;
                            EntryRoomQuality.sHomePageModuleVersion = "";
                            var dicQuality = new Dictionary<string, string>();
                            if (this.iPlayingIndex == 0)
                            {
                                dicQuality.Add("player", "2");
                            }
                            else
                            {
                                dicQuality.Add("player", "1");
                            }
                            dicQuality.Add("status", "2");
                            ReportQuality("pc.hypcexe.playeract", dicQuality);
                            //以下为接口的打点，不同播放器打点不同
                            string sPointName = "";
                            if (this.iPlayingIndex == 0)
                            {
                                sPointName = "Show/Audience/player_pipe_connected_timeout/homepage_new/standardplayer";
                            }
                            else
                            {
                                sPointName = "Show/Audience/player_pipe_connected_timeout/homepage_new/vlcplayer";
                            }
                            
                            BelvaTra.Report.WelriTo.ReportEvent(sPointName);
                            //超时仍然没收到握手信息，则播放器出了异常，请换个播放器打开吧
                            ChangeVideoEngine(3);
                        }
                    };
                }
                else
                {
                    waitTimer?.Stop();
                }

                waitTimer?.Start();

                //强制杀死老的播放器进程
                if (null != oldProc && false == oldProc.HasExited)
                {
                    ThreadPool.QueueUserWorkItem(state =>
                    {
                        try
                        {
                            Thread.Sleep(2000);
                            var ps = state as Process;
                            if (null != ps && false == ps.HasExited)
                            {
                                var id = ps.Id;
                                ps.Kill();
                                LogHelper.LogInfo(string.Format("force kill process, current player index:{0}, id:{1}", iPlayingIndex, id));
                            }
                        }
                        catch (Exception e)
                        {
                            LogHelper.LogError(e.Message);
                        }
                        return;
                    }, oldProc);
                }

                // Status 0 records a launch attempt; the timeout and pipe error paths report
                // statuses 2 and 1.
                var dicQuality2 = new Dictionary<string, string>();
                if (this.iPlayingIndex == 0)
                {
                    dicQuality2.Add("player", "2");
                }
                else
                {
                    dicQuality2.Add("player", "1");
                }
                dicQuality2.Add("status", "0");
                ReportQuality("pc.hypcexe.playeract", dicQuality2);
                //以下为接口的打点，不同播放器打点不同
                string sPointName2 = "";
                if(this.iPlayingIndex == 0)
                {
                    sPointName2 = "Show/Audience/homepage_v2/standardplayer";
                }
                else
                {
                    sPointName2 = "Show/Audience/homepage_v2/vlcplayer";
                }
                BelvaTra.Report.WelriTo.ReportEvent(sPointName2);
            }
            catch (Exception err)
            {
                LogHelper.LogError(err.Message);
            }
        }

        private void _initPipe()
        {
            try
            {
                // The name is the current ticks plus a random number seeded from ticks mod 10000,
                // for example "637500000000001234_98765". A new name per start lets stale events
                // from old pipes be recognised and ignored.
                var rd = new Random((int)(DateTime.Now.Ticks % 10000));
                lock (this.lockPipeName)
                {
                    sPipeName = DateTime.Now.Ticks + "_" + rd.Next();
                }
                // Handlers are attached to the read pipe only; the write pipe raises no events
                // here.
                _readPipe = new ReadPipeServer();
                _readPipe.CreatePipe(sPipeName);
                _readPipe.EventReadEvent += OnEventReadEvent;
                _readPipe.EventConnected += OnPipeEventConnected;
                _readPipe.EventError += OnPipeEventError;

                _writePipe = new WritePipeServer();
                _writePipe.CreatePipe(sPipeName);
            }
            catch (Exception)
            {
            }
        }

        #endregion

        /// <summary>
        /// Error entries (log text and player index), filled by OnPipeEventError and drained by a
        /// delayed pool task; every access goes through objLockErrorLog.
        /// </summary>
        private List<KeyValuePair<string, int>> vPipeErrorLog = new List<KeyValuePair<string, int>>();
        private object objLockErrorLog = new object();

        private void OnPipeEventError(object sender, PipeErrorEventArgs e)
        {
            try
            {
                // The module version is cleared on every pipe error, including errors the checks
                // below then ignore.
                EntryRoomQuality.sHomePageModuleVersion = "";
                // Errors are ignored while not connected; a failed start is covered by the
                // watchdog instead.
                if (false == this.bPipeConnected)
                {
                    return;
                }
                string sLastPipeName = "";
                lock (this.lockPipeName)
                {
                    sLastPipeName = this.sPipeName;
                }
                
                // Only errors from the current pipe count; a stale pipe from an earlier launch has
                // a different name and is ignored.
                if (sLastPipeName == e.sPipeName)
                {
                    bTryUsePlayerLoader = false;
                    bPipeConnected = false;
                    // The text includes the index and a millisecond timestamp, and is later
                    // reported as its own event name.
                    var sLogPointName = string.Format("pipe is error ! index:{0}, time:{1:yyyy-MM-dd HH:mm:ss:fff}", iPlayingIndex, DateTime.Now);
                    lock (objLockErrorLog)
                    {
                        vPipeErrorLog.Add(new KeyValuePair<string, int>(sLogPointName, this.iPlayingIndex));
                    }
                    if(decoderTsdbHeartTimer.Enabled)
                    {
                        decoderTsdbHeartTimer.Stop();
                    }

                    if (null != waitTimer)
                    {
                        waitTimer.Stop();
                    }
                    EventDisConnected?.Invoke(this, null);
                    
                    // Each error queues a drain that runs two seconds later. The first drain
                    // reports every collected entry and clears the list, so later drains find it
                    // empty.
                    ThreadPool.QueueUserWorkItem(state =>
                    {
                        try
                        {
                            Thread.Sleep(2000);
                            lock (objLockErrorLog)
                            {
                                foreach (var item in vPipeErrorLog)
                                {
                                    var iPlayIndexForError = item.Value;
                                    var dicQuality = new Dictionary<string, string>();
                                    if (iPlayIndexForError == 0)
                                    {
                                        dicQuality.Add("player", "2");
                                    }
                                    else
                                    {
                                        dicQuality.Add("player", "1");
                                    }
                                    // Status 1 marks a pipe error, and the player dimension comes
                                    // from the index stored with the entry rather than the current
                                    // one.
                                    dicQuality.Add("status", "1");
                                    ReportQuality("pc.hypcexe.playeract", dicQuality);
                                    string sPointName = "";
                                    if(iPlayIndexForError == 0)
                                    {
                                        sPointName = "Show/Audience/player_pipe_error/homepage_new/standardplayer";
                                    }
                                    else
                                    {
                                        sPointName = "Show/Audience/player_pipe_error/homepage_new/vlcplayer";
                                    }
                                    BelvaTra.Report.WelriTo.ReportEvent(sPointName);
                                    BelvaTra.Report.WelriTo.ReportEvent(item.Key);
                                }
                                vPipeErrorLog.Clear();
                            }
                        }
                        catch
                        {

                        }
                        return;
                    });
                }
            }
            catch (Exception)
            {
            }
        }

        private void OnPipeEventConnected(object sender, EventArgs e)
        {
            try
            {
                // Connection proves the chosen executable works, so its path is published as the
                // module version.
                EntryRoomQuality.sHomePageModuleVersion = sCurrentSelectPlayerPath;
                // Only the current read pipe counts; connect events from a replaced pipe are
                // ignored.
                if (sender == _readPipe)
                {
                    if (null != _startProcessParam)
                    {
                        BelvaTra.Report.EntryRoomQuality.HomepageViewVideoQuality(BelvaTra.Report.EntryRoomQuality.EntryRoomToViewVideoStep.PIPE_CONNECTED
                            , _startProcessParam.lPid, _startProcessParam.sContext);
                    }

                    bPipeConnected = true;
                    // A pause requested before the handshake (IsLiving false) is applied as soon
                    // as the player connects.
                    if (this.IsLiving == false)
                    {
                        var clsStopNotice = new QuaneRex.StopNotice { iRet = 1 };
                        _writePipe?.SendToCPlusProtocal(clsStopNotice);
                        LogHelper.LogInfo("Need Pause on pipe connect!!!!!!!");
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        // 角色发消息过来之后的处理
        private void OnEventReadEvent(object sender, PipeReadEventArgs e)
        {
            try
            {
                // Packets from an earlier, replaced read pipe are dropped.
                if (sender != _readPipe)
                {
                    return;
                }
                var clsuniPacket = new Wup.UniPacket();
                // The buffer is a packet whose PipeProtocol body carries iUri. Only
                // process-to-server notices and Taf requests are handled; any other uri is
                // ignored.
                clsuniPacket.Decode(e.byteBuf);
                var clsPipeProtocol = Wup.WupHelper.PacketToResp<QuaneRex.PipeProtocol>(clsuniPacket);
                if (null == clsPipeProtocol) return;
                if (clsPipeProtocol.iUri == (int)QuaneRex.kUri.kUriProcessToServerNotice)
                {
                    _DoProcessToServer(clsPipeProtocol);
                    return;
                }

                if (clsPipeProtocol.iUri == (int)QuaneRex.kUri.KUriTafReq)
                {
                    _DoTafReq(clsPipeProtocol);
                    return;
                }
            }
            catch (Exception)
            {
            }
        }

        //播放器发了一个taf请求，需要服务器返回
        private void _DoTafReq(QuaneRex.PipeProtocol obj)
        {
            // The player's inner request bytes are wrapped into a packet and sent with the
            // player's request mode. Only a reply with iSuccess 0 is sent back; failed replies get
            // no answer.
            QuaneRex.TafReq cTafReq = null;
            try
            {
                cTafReq = Wup.WupHelper.ByteToResp<QuaneRex.TafReq>(obj.vData.ToArray());
                if (null == cTafReq)
                {
                    return;
                }

                TafReq tafReq = new TafReq();
                tafReq.reqPack = Wup.WupHelper.MakeupPacket(cTafReq.vData.ToArray());
                tafReq.OnCallRsp = delegate (TafRsp tafRsp)
                {
                    try
                    {
                        if (0 != tafRsp.iSuccess) return;

                        QuaneRex.TafRsp cTafRsp = new QuaneRex.TafRsp();
                        cTafRsp.iReqId = cTafReq.iReqId;
                        cTafRsp.iReqMode = cTafReq.iReqMode;
                        cTafRsp.sFuncName = cTafReq.sFuncName;
                        // The reply's RequestId is overwritten with the player's iReqId so the
                        // player can match it to its request.
                        tafRsp.rspPack.RequestId = cTafReq.iReqId;
                        cTafRsp.vData = tafRsp.rspPack.Encode().ToList();
                        // The reply goes out through SendToPipeProtocal, as TafPush does, and not
                        // through SendToCPlusProtocal.
                        _writePipe?.SendToPipeProtocal(cTafRsp);
                        LogHelper.LogInfo(string.Format("back req to huyaplayer: reqid={0},funcname={1}, server={2}", tafRsp.rspPack.RequestId, tafRsp.rspPack.FuncName, tafRsp.rspPack.ServantName));
                    }
                    catch (Exception)
                    {
                    }
                };

                tafReq.eReqMode = (ReqMode)cTafReq.iReqMode;

                NetService.Instance.Req(tafReq);
                LogHelper.LogInfo(string.Format("huyaplayer req is sended to server, reqid={0},funcname={1}", tafReq.reqPack.RequestId, tafReq.reqPack.FuncName));
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }
        // 角色发过来的具体消息
        private void _DoProcessToServer(QuaneRex.PipeProtocol obj)
        {
            try
            {
                // A null decode makes the switch throw, and the catch ignores that packet. Kinds
                // with an empty case are accepted and dropped.
                var clsProcessToServer = Wup.WupHelper.ByteToResp<QuaneRex.ProcessToServer>(obj.vData.ToArray());
                switch ((QuaneRex.kProcessToServer)clsProcessToServer.iUri)
                {
                    case QuaneRex.kProcessToServer.kSecPackTypeStreamInfoReq:
                        _DoStreamInfoReq(clsProcessToServer);
                        break;
                    case QuaneRex.kProcessToServer.kSecPackTypeCreateDirectXReq:
                        _DoCreateDirectXReq(clsProcessToServer);
                        break;
                    case QuaneRex.kProcessToServer.kSecPackTypeIntelVPPReq:
                        _DoIntelVPPReq(clsProcessToServer);
                        break;
                    case QuaneRex.kProcessToServer.kSecPackTypeVideoBufferReq:
                        _DoVideoBufferReq(clsProcessToServer);
                        break;
                    case QuaneRex.kProcessToServer.kSecPackTypeStreamCodecInfo:
                        HandleStreamCodecNotice(clsProcessToServer);
                        break;
                    case QuaneRex.kProcessToServer.kSecPackTypeFirstVideoRenderFrameInfo:
                        this._DoFirstVideoRenderFrameInfo(clsProcessToServer);
                        break;
                    case QuaneRex.kProcessToServer.kSecPackTypeStopStreamBack:
                        this._DoStopStreamBack(clsProcessToServer);
                        break;
                    case QuaneRex.kProcessToServer.kSecPackTypeH265Switch:
                        this.HandleH265SwitchInfo(clsProcessToServer);
                        break;
                    case QuaneRex.kProcessToServer.kSecPackTypeBarrageInfo:
                        break;
                    case QuaneRex.kProcessToServer.kSecPackTypeVodPlayerInfo:
                        break;
                    case QuaneRex.kProcessToServer.kSecPackTypeHardDecoderInfo:
                        break;
                    case QuaneRex.kProcessToServer.kSecPackTypeInitProcessInfo:
                        break;
                    case QuaneRex.kProcessToServer.kSecPackTypeVideoCartonInfo:
                        break;
                    case QuaneRex.kProcessToServer.kSecPackTypeSiganlStreamStatus:
                        break;
                    case QuaneRex.kProcessToServer.kSecPackTypeSignalStreamData:
                        break;
                    case QuaneRex.kProcessToServer.kSecPackTypeBarrageSwitch:
                        break;
                    default: break;
                }
            }
            catch (Exception)
            {
            }
        }

        private void _DoFirstVideoRenderFrameInfo(QuaneRex.ProcessToServer rsp)
        {
            try
            {
                // The player's first-frame render time is reported as the RECV_FIRST_FRAME step
                // for that pid and context.
                var clsRsp = Wup.WupHelper.ByteToResp<QuaneRex.FirstVideoRenderFrameInfo>(rsp.vData.ToArray());
                if (clsRsp == null)
                {
                    LogHelper.LogInfo(string.Format("{0}, buf req is null", (QuaneRex.kProcessToServer)rsp.iUri));
                    return;
                }

                EntryRoomQuality.HomepageViewVideoQuality(EntryRoomQuality.EntryRoomToViewVideoStep.RECV_FIRST_FRAME
                        , clsRsp.lPid, clsRsp.sContext, "", clsRsp.lFirstVideoRenderFrameTime);
            }
            catch
            {

            }
        }

        private void _DoStopStreamBack(QuaneRex.ProcessToServer rsp)
        {
            try
            {
                // The player's stop confirmation is reported as the STOP_STREAM step.
                var stopStreamInfo = Wup.WupHelper.ByteToResp<QuaneRex.StopStreamBack>(rsp.vData.ToArray());
                if (stopStreamInfo == null)
                {
                    LogHelper.LogInfo(string.Format("{0}, buf req is null", (QuaneRex.kProcessToServer)rsp.iUri));
                    return;
                }

                EntryRoomQuality.HomepageViewVideoQuality(EntryRoomQuality.EntryRoomToViewVideoStep.STOP_STREAM, stopStreamInfo.lPid, stopStreamInfo.sContext);
            }
            catch
            {

            }
        }

        private void _DoVideoBufferReq(QuaneRex.ProcessToServer rsp)
        {
            try
            {
                // Null messages and failed decodes are logged as errors; a decoded request is
                // handed to EventVideoBuffer listeners.
                if (null == rsp)
                {
                    LogHelper.LogError("kSecPackTypeVideoBufferReq rsp is null");
                    return;
                }
                var clsRsp = Wup.WupHelper.ByteToResp<QuaneRex.VideoBufferReq>(rsp.vData.ToArray());
                if (null == clsRsp)
                {
                    LogHelper.LogError("kSecPackTypeVideoBufferReq rsp.vData is null");
                    return;
                }
                LogHelper.LogInfo(string.Format("kSecPackTypeVideoBufferReq is arrive, VideoBufferReq.iRet = {0}", clsRsp.iRet));
                EventVideoBuffer?.Invoke(clsRsp, null);
            }
            catch (Exception)
            {
            }
        }

        private void _DoIntelVPPReq(QuaneRex.ProcessToServer rsp)
        {
            try
            {
                if (null == rsp)
                {
                    return;
                }
                // A failed decode returns silently; only iRet 1 is reported.
                var clsRsp = Wup.WupHelper.ByteToResp<QuaneRex.IntelVPPReq>(rsp.vData.ToArray());
                if (null == clsRsp)
                {
                    return;
                }
                //iRet：0渲染成功 | 1渲染失败
                if (clsRsp.iRet == 1)
                {
                    BelvaTra.Report.WelriTo.ReportEvent("InterVPP");
                }
            }
            catch (Exception)
            {
            }
        }

        private void _DoCreateDirectXReq(QuaneRex.ProcessToServer rsp)
        {
            try
            {
                if (null == rsp)
                {
                    return;
                }
                // The request is decoded, but no reply is sent to the player.
                var clsRsp = Wup.WupHelper.ByteToResp<QuaneRex.CreateDirectXReq>(rsp.vData.ToArray());
                if (null == clsRsp)
                {
                    return;
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        private void _DoStreamInfoReq(QuaneRex.ProcessToServer rsp)
        {
            try
            {
                if (null == rsp)
                {
                    return;
                }

                // Each request calls GetFlvAction anew. The URI is written into curStreamInfo, or
                // into a new StreamInfo that holds only the URI when no stream is stored. The
                // whole object is then sent back.
                var clsRsp = Wup.WupHelper.ByteToResp<QuaneRex.StreamInfoReq>(rsp.vData.ToArray());
                if (null == clsRsp)
                {
                    return;
                }

                string sFlv = GetFlvAction();
                if (curStreamInfo != null)
                {
                    curStreamInfo.sFlvUri = sFlv;
                }
                else
                {
                    curStreamInfo = new QuaneRex.StreamInfo();
                    curStreamInfo.sFlvUri = sFlv;
                }
                _writePipe?.SendToCPlusProtocal(curStreamInfo);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        public void HandleStreamCodecNotice(QuaneRex.ProcessToServer rsp)
        {
            try
            {
                // A message without vData is ignored; the codec is only logged.
                if (null == rsp || null == rsp.vData)
                    return;
                var clsRsp = Wup.WupHelper.ByteToResp<QuaneRex.StreamCodecInfo>(rsp.vData.ToArray());
                if (null == clsRsp)
                {
                    return;
                }
                LogHelper.LogInfo("recv stream codec info:" + clsRsp.sStreamCodec);
            }
            catch
            { }
        }

        private void HandleH265SwitchInfo(QuaneRex.ProcessToServer rsp)
        {
            try
            {
                if(null == rsp)
                {
                    return;
                }
                var clsRsp = Wup.WupHelper.ByteToResp<QuaneRex.H265SwitchInfo>(rsp.vData.ToArray());
                if(null == clsRsp)
                {
                    return;
                }
                // Only iSwitch 1 enables H265 support; any other value disables it.
                HomePageVm.Instance.bPlayerSupportH265 = (clsRsp.iSwitch == 1);
                LogHelper.LogInfo(string.Format("recv H265SwitchInfo iSwitch:{0}", clsRsp.iSwitch));
            }
            catch
            {

            }
        }

        private void ReportQuality(string MetricName, Dictionary<string, string> dicDimensionList, int iSuccessCode = 0, int iRetCode = 0)
        {
            // Nothing is reported in the dev environment. Default dimensions are added into the
            // caller's dictionary unless keys already exist, and "pid" is added only when a stream
            // is stored. For example, {"player","2"} gains client_version, player_version,
            // local_mid and usually pid.
            try
            {
                if (FXService.Instance.bDevEnv)//开发环境不报数
                    return;
                var dimensionList = new List<Tuple<string, string>>();
                if (null == dicDimensionList)
                {
                    dicDimensionList = new Dictionary<string, string>();
                }

                if (false == dicDimensionList.ContainsKey("client_version"))
                {
                    dicDimensionList.Add("client_version", FXService.Instance.ExeVersion);
                }

                if(false == dicDimensionList.ContainsKey("player_version"))
                {
                    dicDimensionList.Add("player_version", sP2PPlayerVersion);
                }

                if(false == dicDimensionList.ContainsKey("local_mid"))
                {
                    dicDimensionList.Add("local_mid", BelvaTra.Management.Utils.GetMachineId());
                }

                if(false == dicDimensionList.ContainsKey("pid") && null != curStreamInfo)
                {
                    dicDimensionList.Add("pid", curStreamInfo.lPid.ToString());
                }

                foreach (var item in dicDimensionList)
                {
                    dimensionList.Add(new Tuple<string, string>(item.Key, item.Value));
                }
                BelvaTra.Report.Metric.Report(dimensionList, null, MetricName, false);
            }
            catch
            {

            }
        }

        private void DecoderTsdbHeartTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                // Sent every 20 seconds while the timer runs, with the same player mapping: index
                // 0 gives "2", others give "1".
                Dictionary<string, string> dicQualityInfo = new Dictionary<string, string>();
                if (this.iPlayingIndex == 0)
                {
                    dicQualityInfo.Add("player", "2");
                }
                else
                {
                    dicQualityInfo.Add("player", "1");
                }
                ReportQuality("pc.hypcexe.heartbeat", dicQualityInfo);
            }
            catch
            {

            }
        }

        //请求订阅广播配置
        private void RequestOrderBroadcastConfig(QuaneRex.StreamInfo streamInfo)
        {
            try
            {
                // Asks for the push config of this pid and stream name; GetOrderBroadcastAction
                // handles the reply.
                ZENTERIX.GetOrderBroadcastInfoReq req = new ZENTERIX.GetOrderBroadcastInfoReq
                {
                    anthorId = streamInfo.lPid,
                    streamName = streamInfo.sStreamName
                };
                TafReq tafReq = new TafReq
                {
                    reqPack = Wup.WupHelper.MakeupPacket<ZENTERIX.GetOrderBroadcastInfoReq>(req, "mediaui", "getOrderBroadcastConfig"),
                    OnCallRsp = GetOrderBroadcastAction
                };
                NetService.Instance.Req(tafReq);
                LogHelper.LogInfo("GetOrderBroadcastInfo, sStreamName: " + streamInfo.sStreamName);
            }
            catch
            {

            }
        }

        private void GetOrderBroadcastAction(TafRsp obj)
        {
            try
            {
                // A failed call, a bad response or a non-zero ret leaves all current registrations
                // unchanged.
                if (null == obj || obj.retCode != 0 || null == obj.rspPack)
                {
                    LogHelper.LogInfo("GetOrderBroadcastInfoReq is received. TafRsp is null");
                    return;
                }

                var rsp = Wup.WupHelper.PacketToResp<ZENTERIX.GetOrderBroadcastInfoRsp>(obj.rspPack);
                if (null == rsp)
                {
                    LogHelper.LogInfo("GetOrderBroadcastInfoRsp is null");
                    return;
                }

                if (rsp.ret != 0)
                {
                    LogHelper.LogInfo("GetOrderBroadcastInfoRsp ret error!");
                    return;
                }

                // Mark and sweep: everything is disabled first, so any uri missing from this
                // response is unregistered below.
                foreach (KeyValuePair<int, OrderUriRegister> kv in dictOrderRegister)
                {
                    kv.Value.bEnable = false;
                }

                foreach (ZENTERIX.OrderBroadcastInfo item in rsp.broadcastInfos)
                {
                    // Enabled uris except 1210000 are kept. A new uri gets a registration that
                    // routes to HandleOrderNotice; an existing one is re-enabled with the new
                    // group. For example, with A and B registered and B and C in the response, A
                    // is unregistered, B is re-registered and C is added.
                    if (item.enable == 1)
                    {
                        if (item.uri == 1210000)
                        {
                            continue;
                        }

                        if (!dictOrderRegister.ContainsKey(item.uri))
                        {
                            dictOrderRegister.Add(item.uri, new OrderUriRegister(item.uri, item.broadcastGroup, HandleOrderNotice));
                        }
                        else
                        {
                            dictOrderRegister[item.uri].bEnable = true;
                            dictOrderRegister[item.uri].RegisterOrderGroup(item.broadcastGroup);
                        }
                    }
                }

                // Entries left disabled by the response leave their group but stay in the
                // dictionary for later re-enabling.
                foreach (KeyValuePair<int, OrderUriRegister> kv in dictOrderRegister)
                {
                    OrderUriRegister val = kv.Value;
                    if (!val.bEnable)
                    {
                        val.UnRegisterOrderGroup();
                    }
                }
            }
            catch
            {

            }
        }

        //退出所有注册
        public void ExitAllOrderBroadcastGroup()
        {
            try
            {
                // Every entry is disabled and unregistered but kept, so a later config response
                // can enable it again.
                foreach (KeyValuePair<int, OrderUriRegister> kv in dictOrderRegister)
                {
                    OrderUriRegister val = kv.Value;
                    val.bEnable = false;
                    val.UnRegisterOrderGroup();
                }
            }
            catch
            { }

        }

        //注册消息推送服务器回调
        private void HandleOrderNotice(int iUri, List<byte> vData)
        {
            try
            {
                // Uri 1200000 is decoded and sent to the player as AIMuteInfo; any other uri is
                // forwarded unchanged as a TafPush.
                switch (iUri)
                {
                    case 1200000:       //语音打点填词转自动静音
                        {
                            Wup.Jce.JceInputStream jce_in = new Wup.Jce.JceInputStream(vData.ToArray());
                            ZENTERIX.VoiceMuteJsonInfo voice_mute = new ZENTERIX.VoiceMuteJsonInfo();
                            voice_mute.ReadFrom(jce_in);
                            NoticeVoiceMute(voice_mute.sMuteInfo);
                            LogHelper.LogInfo(string.Format("recv mute notice info:{0}", voice_mute.sMuteInfo));
                            break;
                        }
                    default:
                        {
                            NoticeTafPush(iUri, vData);
                            break;
                        }
                }
            }
            catch
            {

            }
        }

        //通知静音打点处理
        public void NoticeVoiceMute(string muteInfo)
        {
            try
            {
                // The mute text is wrapped and sent only if a write pipe exists.
                var clsVoiceMute = new QuaneRex.AIMuteInfo { sMuteInfo = muteInfo };
                _writePipe?.SendToCPlusProtocal(clsVoiceMute);
            }
            catch (Exception)
            {
            }
        }

        //把消息推送返回内容转发给播放器进程
        public void NoticeTafPush(long lUri, List<byte> newMsg)
        {
            try
            {
                // The pushed uri and raw bytes go to the player unchanged; without a write pipe
                // the push is dropped.
                QuaneRex.TafPush clTafPsuh = new QuaneRex.TafPush();
                clTafPsuh.iUri = lUri;
                clTafPsuh.vData = newMsg;
                _writePipe?.SendToPipeProtocal(clTafPsuh);
            }
            catch
            { }
        }
    }
}
