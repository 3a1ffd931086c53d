using Zenterix.HomePage.Model;
using Zenterix.HomePage.ViewModel;
using QuaneRex;
using BelvaTra;
using BelvaTra.Component.Player;
using BelvaTra.Net;
using BelvaTra.Report;
using BelvaTra.Management;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.Json;
using System.Timers;
using Wup;

namespace Zenterix.HomePage.VideoFunc
{
    class ProcessManager
    {
        private Process _process;
        private string sPipeName;
        private ReadPipeServer _readPipe;
        private WritePipeServer _writePipe;
        private StreamInfo curStreamInfo;
        private Timer waitTimer;
        private bool IsLiving = false;
        private int iChangeVideoEngineTimes;
        private Timer decoderTsdbHeartTimer = null;

        public event EventHandler EventDisConnected;

        // 接收到播放器缓冲消息
        public event EventHandler EventVideoBuffer;

        private List<String> PlayerPathList { get; set; }//proxy播放器和子播放器路径
        public int iPlayingIndex { get; set; }//是使用proxy 还是 vlc播放
        public nint hClientWnd { get; set; }
        public bool bPipeConnected { get; set; } = false;
        /// <summary>
        /// 当前音量
        /// </summary>
        private int iNowVolume = 100;

        public string sCurrentSelectPlayerPath { get; set; } = "";

        /// <summary>
        /// 播放器的版本号
        /// </summary>
        private string sP2PPlayerVersion = "";

        /// <summary>
        /// 获取flv回调
        /// </summary>
        public Func<string> GetFlvAction { get; set; }

        /// <summary>
        /// 分配唯一的pipe名称
        /// </summary>
        private object lockPipeName = new object();

        /// <summary>
        /// 是否尝试使用播放器loader
        /// </summary>
        private bool bTryUsePlayerLoader = true;

        /// <summary>
        /// 当前注册的静音广播组
        /// </summary>
        private string _currMuteGruopId = "";

        public ProcessManager()
        {
            try
            {
                InitPlayerPath();
                decoderTsdbHeartTimer = new Timer();
                // Heartbeat interval: 20 * 1000 ms = 20 s.
                decoderTsdbHeartTimer.Interval = 1000 * 20;// 20s
                decoderTsdbHeartTimer.Elapsed += DecoderTsdbHeartTimer_Elapsed;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Builds the path list only once. Entries 0 and 1 are both the module exe in the latest
        /// player folder. The packaged exe is added as entry 2 only when it exists on disk.
        /// </summary>
        private void InitPlayerPath()
        {
            try
            {
                //初始化播放器路径
                if (PlayerPathList != null)
                    return;
                PlayerPathList = new List<string>();

                var playerDir = PlayerHelper.Instance.GetLatestPlayerDir();
                var latestPath = Path.Combine(playerDir, "huyaplayerModule.exe");
                PlayerPathList.Add(latestPath);

                var builtinPath = Path.Combine(playerDir, "huyaplayerModule.exe");
                PlayerPathList.Add(builtinPath);

                var os = BelvaTra.Management.Utils.GetOsVersion();
                // The packaged player folder depends on the OS: Net35 when the OS string contains
                // "win7", otherwise Net45.
                var vlcDir = os.Contains("win7") ? "Net35" : "Net45";
                var subPath = Path.Combine(FXService.Instance.AppBasePath, $"packages\\vlc\\{vlcDir}\\ElmeRex.exe");

                if (File.Exists(subPath))
                {
                    //如果存在vlc播放器
                    PlayerPathList.Add(subPath);
                }

                // 统计P2P播放器的版本号
                if (File.Exists(latestPath))
                {
                    var versionInfo = System.Diagnostics.FileVersionInfo.GetVersionInfo(latestPath);
                    this.sP2PPlayerVersion = $"{versionInfo.FileMajorPart}.{versionInfo.FileMinorPart}.{versionInfo.FileBuildPart}.{versionInfo.FilePrivatePart}";
                }
            }
            catch
            {

            }
        }

        public void Dispose()
        {
            try
            {
                if (this._process != null)
                {
                    this._process = null;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 播放器出现无流条件，则切换播放器
        /// iSituation 1-在播放中或播放流畅超过15秒
        /// iSituation 2-退后或暂停超过30秒
        /// iSituation 3-首次播放15秒内未开始+暂停后再播放15秒内未开始
        /// </summary>
        /// <param name="iSituation"></param>
        public void ChangeVideoEngine(int iSituation)
        {
            // At most 6 switches in the lifetime of this instance. The counter is never reset, so
            // after 6 failures the player stays stopped.
            if (iChangeVideoEngineTimes < 6)
            {
                iChangeVideoEngineTimes++;
                // Alternates between indexes 0 and 1 only; the optional third path in
                // PlayerPathList is never chosen here. Example: 0 -> 1 -> 0.
                iPlayingIndex = (++iPlayingIndex) % 2;
                // The current player is stopped with iRet 0, and the pipe is marked as not
                // connected so DoBegin launches the newly chosen exe instead of reusing the old
                // pipe.
                Stop(0);
                bPipeConnected = false;
                // curStreamInfo must already be set by an earlier DoBegin; the situation code goes
                // with the stream info to the new player.
                curStreamInfo.iSituation = iSituation;
                DoBegin(iNowVolume, curStreamInfo);
            }
        }

        internal void DoBegin(int volume, StreamInfo streamInfo)
        {
            try
            {
                //紧凑耦合,调用此处业务说明还在播放状态,大部分都会调用,临时保存streamInfo信息,方便切换回来
                if (!string.IsNullOrEmpty(streamInfo.sStreamName))
                {
                    var req = new ZENTERIX.GetCommonConfigReq()
                    {
                        buss = "voice_mute",
                        uid = streamInfo.lPid,
                        streamName = streamInfo.sStreamName
                    };

                    BelvaTra.Net.TafReq tafReq = new BelvaTra.Net.TafReq()
                    {
                        reqPack = Wup.WupHelper.MakeupPacket<ZENTERIX.GetCommonConfigReq>(req, "mediaui", "getCommonConfig"),
                    };

                    tafReq.OnCallRsp += GetCommonConfigAction;
                    NetService.Instance.Req(tafReq);
                    LogHelper.LogInfo($"GetCommonConfigReq is send. sStreamName: {streamInfo.sStreamName}");
                }

                this.IsLiving = true;
                // With a live pipe, the running player is reused: the new stream, volume and
                // experiment info are sent instead of starting a process.
                if (this.bPipeConnected)
                {
                    this.NoticeStream(streamInfo);
                    this.Volume(volume);
                    this.NoticeExperimentInfo();
                }
                else
                {
                    // Falls back to the other of the first two paths when the chosen exe is
                    // missing. The pre-increment also changes iPlayingIndex for later calls.
                    if (File.Exists(PlayerPathList[iPlayingIndex]))
                    {
                        Start(PlayerPathList[iPlayingIndex], streamInfo, volume);
                    }
                    else
                    {
                        Start(PlayerPathList[++iPlayingIndex % 2], streamInfo, volume);
                    }
                }

                if (!decoderTsdbHeartTimer.Enabled)
                {
                    decoderTsdbHeartTimer.Start();
                }
                // Stored after the start so that later engine switches and StreamInfoReq answers
                // reuse the latest stream.
                curStreamInfo = streamInfo;

                LogHelper.LogInfo($"iUserBehavior:{streamInfo.iUserBehavior}, iSituation:{streamInfo.iSituation}, iScene:{streamInfo.iScene}, iLastUserSelectBitRate:{streamInfo.iLastUserSelectBitRate}, iDefaultBitRateFromServer:{streamInfo.iDefaultBitRateFromServer}");
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 静音配置回调，需要静音时注册对应的广播组
        /// </summary>
        /// <param name="obj"></param>
        private void GetCommonConfigAction(BelvaTra.Net.TafRsp obj)
        {
            try
            {
                if (obj == null || obj.retCode != 0 || obj.rspPack == null)
                {
                    LogHelper.LogInfo("GetCommonConfigRsp is received. TafRsp is null");
                    return;
                }

                var configRsp = Wup.WupHelper.PacketToResp<ZENTERIX.GetCommonConfigRsp>(obj.rspPack);
                if (configRsp != null && configRsp.ret == 0)
                {
                    var muteSetting = JsonSerializer.Deserialize<SensitiveMuteSetting>(configRsp.configJson);
                    // Only a need_mute value of 1 changes registration. Other values leave any
                    // group from an earlier stream registered.
                    if (muteSetting.need_mute == 1)
                    {
                        string groupId = "";
                        groupId = muteSetting.broad_cast_group;
                        LogHelper.LogInfo($"GetCommonConfigRsp is received. broad_cast_group is {groupId}");
                        // The same group is never registered twice. When the group changes, the
                        // old one is left first, and an empty group id leaves none registered.
                        if (_currMuteGruopId != groupId)
                        {
                            UnRegisterSensitiveMute();
                            if (!string.IsNullOrEmpty(groupId))
                            {
                                NetService.Instance.RegGlobalGroup(groupId, true, null);
                                _currMuteGruopId = groupId;
                                LogHelper.LogInfo($"GetCommonConfigRsp is received. RegGlobalGroup broad_cast_group {groupId}");
                            }
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 退出当前注册的静音广播组
        /// </summary>
        public void UnRegisterSensitiveMute()
        {
            try
            {
                if (!string.IsNullOrEmpty(_currMuteGruopId))
                {
                    NetService.Instance.RegGlobalGroup(_currMuteGruopId, false, null);
                    LogHelper.LogInfo($"Exit RegGlobalGroup {_currMuteGruopId}");
                    _currMuteGruopId = "";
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
                WindowNotice cvBeginBody = new WindowNotice();
                cvBeginBody.lMsg = iMsg;
                _writePipe?.SendToCPlusProtocal(cvBeginBody);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 通知播放器视频信息
        /// </summary>
        /// <param name="streamInfo"></param>
        public void NoticeStream(StreamInfo streamInfo)
        {
            try
            {
                if (!string.IsNullOrEmpty(streamInfo.sContext))
                {
                    EntryRoomQuality.HomepageViewVideoQuality(EntryRoomQuality.EntryRoomToViewVideoStep.打开频道主页第10段_视频拉流逻辑开始, streamInfo.lPid, streamInfo.sContext, "", 0L, "pc.hypcexe.kiwi.entryroom.qs2");
                }

                int orgP2P = streamInfo.iIsP2PSupport;
                // Index 1 is the player that is sent with P2P support turned off, both here and in
                // the start arguments.
                if (this.iPlayingIndex == 1)
                {
                    streamInfo.iIsP2PSupport = 0;
                }

                _writePipe?.SendToCPlusProtocal(streamInfo);
                // The caller's StreamInfo is restored after sending, so the P2P override for
                // player index 1 lasts only for this one message and curStreamInfo keeps the
                // streamer's real P2P flag for later switches.
                streamInfo.iIsP2PSupport = orgP2P;
                LogHelper.LogInfo($"notice stream, player index:{iPlayingIndex}, Original P2P:{orgP2P}");
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 发送清唱等音频通知到播放器 
        /// </summary>
        /// <param name="muteInfo">true: 清唱 false：恢复</param>
        public void NoticeVoiceMute(string muteInfo)
        {
            try
            {
                AIMuteInfo aiMute = new AIMuteInfo() { sMuteInfo = muteInfo };
                _writePipe?.SendToCPlusProtocal(aiMute);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 发送AB实验信息到播放器，只发送一次
        /// </summary>
        private void NoticeExperimentInfo()
        {
            try
            {
                // Sent at most once per process run, because the flag is static and shared by all
                // instances.
                if (!bNoticeExperimentInfo && !string.IsNullOrEmpty(HomePageVm.Instance.sABExperimentInfo))
                {
                    bNoticeExperimentInfo = true;
                    ExperimentInfo experimentInfo = new ExperimentInfo() { sExperiment = HomePageVm.Instance.sABExperimentInfo };
                    _writePipe?.SendToCPlusProtocal(experimentInfo);
                }
            }
            catch (Exception)
            {
            }
        }

        internal void Stop(int iRet = 2)
        {
            try
            {
                // The stop is sent only over a connected pipe, and IsLiving is cleared only then.
                // The heartbeat is stopped either way.
                if (this.bPipeConnected)
                {
                    this.IsLiving = false;
                    StopNotice cvStopBody = new StopNotice();
                    cvStopBody.iRet = iRet;
                    _writePipe?.SendToCPlusProtocal(cvStopBody);
                }
                if (decoderTsdbHeartTimer.Enabled)
                {
                    decoderTsdbHeartTimer.Stop();
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        internal void Pause()
        {
            try
            {
                // Toggles between pause and resume. With a live pipe it sends a pause (iRet 1) or
                // asks the view model to replay. Without a pipe it only flips the flag, which
                // OnPipeEventConnected applies later.
                if (this.bPipeConnected)
                {
                    if (this.IsLiving)
                    {
                        this.IsLiving = false;
                        StopNotice cvStopBody = new StopNotice();
                        cvStopBody.iRet = 1;
                        _writePipe?.SendToCPlusProtocal(cvStopBody);
                    }
                    else
                    {
                        this.IsLiving = true;
                        HomePageVm.Instance.ReplayVideo();
                    }
                }
                else
                {
                    this.IsLiving = !this.IsLiving;
                }

                // The heartbeat runs only while playing.
                if (false == this.IsLiving)
                {
                    if (decoderTsdbHeartTimer.Enabled)
                    {
                        decoderTsdbHeartTimer.Stop();
                    }
                }
                else if (false == decoderTsdbHeartTimer.Enabled)
                {
                    decoderTsdbHeartTimer.Start();
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        internal void Volume(int iVolume)
        {
            try
            {
                // The volume is remembered only when it can be sent, so an engine switch restarts
                // with the last volume that reached the player.
                if (this.bPipeConnected)
                {
                    iNowVolume = iVolume;
                    VolumeNotice cvVolumeBody = new VolumeNotice();
                    cvVolumeBody.iValue = iVolume;
                    _writePipe?.SendToCPlusProtocal(cvVolumeBody);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// 启动播放器
        /// </summary>
        private void Start(string sExePath, StreamInfo streamInfo, int volume)
        {
            try
            {
                _initPipe();
                this.iNowVolume = volume;

                var args = new StartArgs();
                args.hWnd = this.hClientWnd.ToInt64();
                args.iVolume = volume;
                args.sPipeName = this.sPipeName;
                args.streamInfo = streamInfo;
                args.bIntelDecode = true;// 直播间用
                args.sClientVersion = FXService.Instance.ExeVersion;
                // Player logs go into a folder per day named yyyy_MM_dd, under HomepagePlayer.
                var ahLogDir = Path.Combine(FXService.Instance.AppLogPath, DateTime.Now.ToString("yyyy_MM_dd"));
                ahLogDir = Path.Combine(ahLogDir, "HomepagePlayer");
                string encodeLogDir = "";
                try
                {
                    if (!Directory.Exists(ahLogDir))
                    {
                        Directory.CreateDirectory(ahLogDir);
                    }
                    // The log folder is also passed Base64-encoded from its UTF-8 bytes. If the
                    // folder cannot be created, the encoded path stays empty.
                    encodeLogDir = Convert.ToBase64String(Encoding.UTF8.GetBytes(ahLogDir));
                }
                catch 
                {
                }
                args.sLogPath = ahLogDir;
                args.sGuid = FXService.Instance.UserId(false).sGuid;
                args.bIsTestEvr = FXService.Instance.bDevEnv;
                args.iClientSupport265 = -1;
                args.sMid = BelvaTra.Management.Utils.GetMachineId();
                args.sEncodeLogPath = encodeLogDir;
                args.sExperimentInfo = HomePageVm.Instance.sABExperimentInfo;
                // The P2P flag is cleared only while the start arguments are serialized to Base64
                // and is restored right after, so the caller's StreamInfo comes back unchanged.
                int orgP2P = streamInfo.iIsP2PSupport;
                if (this.iPlayingIndex == 1)
                {
                    streamInfo.iIsP2PSupport = 0; // 使用vlc播放器，关闭p2p
                }
                string sBase64Arg = ProtocalConverter.ConvertToBase64(args);
                // Marks the pipe as not connected before the new process starts, so the wait timer
                // and the pipe callbacks judge only the connection made by this launch.
                this.bPipeConnected = false;
                streamInfo.iIsP2PSupport = orgP2P;

                // The previous process is kept here so it can be closed two seconds after the new
                // one starts, once _process points at the new instance.
                var srcProcess = _process;
                // Saved so that OnPipeEventConnected can report the connection step with this
                // launch's pid and context.
                _startProcessParam = streamInfo;
                sCurrentSelectPlayerPath = sExePath;
                string launchExePath = sCurrentSelectPlayerPath;
                string arg = sBase64Arg;

                //尝试使用播放器loader，复制 huyaplayerModule.exe 到独立的位置
                if (bTryUsePlayerLoader && iPlayingIndex != 2)
                {
                    var playerDir = Path.GetDirectoryName(launchExePath);

                    if (PlayerHelper.Instance.IsPlayerSupportLoader(playerDir, false))
                    {
                        var fileName = "huyaplayerModule.exe";
                        var success = PlayerHelper.Instance.CopyLoaderFile(fileName);
                        if (success)
                        {
                            // When the copy succeeds, the copied exe is launched from the loader
                            // path and the module dll from the original player folder goes as one
                            // extra quoted argument after the Base64 arguments.
                            launchExePath = Path.Combine(PlayerHelper.Instance.GetLoaderPath(), fileName);
                            var dllPath = Path.Combine(playerDir, "huyaplayerModule.dll");
                            arg += $" \"{dllPath}\"";
                        }
                    }
                }

                EntryRoomQuality.HomepageViewVideoQuality(EntryRoomQuality.EntryRoomToViewVideoStep.打开频道主页第7段_调用播放器exe_buildstartwin, streamInfo.lPid, streamInfo.sContext, "", 0L, "pc.hypcexe.kiwi.entryroom.qs2");
                _process = Process.Start(launchExePath, arg);

                // The timer is created once and reused. A later Start only stops and restarts it,
                // so the 5 s window always counts from the latest launch.
                if (this.waitTimer == null)
                {
                    this.waitTimer = new Timer();
                    this.waitTimer.Interval = 5000; // 5s
                    // One-shot timer: each launch gets a single 5 s check for the pipe connection.
                    this.waitTimer.AutoReset = false;
                    this.waitTimer.Elapsed += (object s, ElapsedEventArgs args) =>
                    {
                        // If the player has not connected within 5 s, loader launches stop, a
                        // timeout is reported for the current player and the engine is switched
                        // with situation 3.
                        if (this.bPipeConnected == false)
                        {
                            //再来一个无管道可通
                            bTryUsePlayerLoader = false;
                            EntryRoomQuality.sHomePageModuleVersion = "";
                            var data = new Dictionary<string, string>();
                            if (iPlayingIndex == 0)
                            {
                                data.Add("player", "2"); // 标准播放器
                            }
                            else
                            {
                                data.Add("player", "1"); // VLC
                            }
                            data.Add("status", "2");
                            this.ReportQuality("pc.hypcexe.playeract", data);
                            string welritoEvent = "";
                            if (iPlayingIndex == 0)
                            {
                                welritoEvent = "Show/Audience/player_pipe_connected_timeout/homepage_new/standardplayer";
                            }
                            else
                            {
                                welritoEvent = "Show/Audience/player_pipe_connected_timeout/homepage_new/vlcplayer";
                            }
                            BelvaTra.Report.WelriTo.ReportEvent(welritoEvent, "");
                            ChangeVideoEngine(3);
                        }
                    };
                }
                else
                {
                    this.waitTimer?.Stop();
                }

                this.waitTimer?.Start();

                // 每次用完CreateProcess（直接或间接），都要CloseHandle 【一定要】
                if (srcProcess != null && srcProcess.HasExited == false)
                {
                    System.Threading.ThreadPool.QueueUserWorkItem((state) =>
                    {
                        try
                        {
                            System.Threading.Thread.Sleep(2000);
                            // The process travels through the work-item state argument, so the
                            // callback always acts on the old instance even after _process has
                            // been replaced.
                            if (state is Process Process)
                            {
                                if (Process.HasExited == false)
                                {
                                    Process.Close();
                                    LogHelper.LogInfo("force kill process, current player index :" + iPlayingIndex.ToString());
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            LogHelper.LogError(ex.Message);
                        }
                    }, srcProcess);
                }

                var dataExe = new Dictionary<string, string>();
                if (iPlayingIndex == 0)
                {
                    dataExe.Add("player", "2"); // 标准播放器
                }
                else
                {
                    dataExe.Add("player", "1"); // VLC
                }
                dataExe.Add("status", "0");
                this.ReportQuality("pc.hypcexe.playeract", dataExe);
                string welritoEvent2 = "";
                if (iPlayingIndex == 0)
                {
                    welritoEvent2 = "Show/Audience/homepage_v2/standardplayer";
                }
                else
                {
                    welritoEvent2 = "Show/Audience/homepage_v2/vlcplayer";
                }
                BelvaTra.Report.WelriTo.ReportEvent(welritoEvent2, "");
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void _initPipe()
        {
            try
            {
                // The seed is the ticks modulo 10000, so two instances seeded in the same
                // 10000-tick range get the same sequence. The name still differs through the tick
                // prefix.
                Random rd = new Random((int)(DateTime.Now.Ticks % 10000));
                lock (this.lockPipeName)
                {
                    // Each launch gets a new pipe name of ticks plus a random number. The lock
                    // matches the read in OnPipeEventError, which compares against it from the
                    // pipe thread.
                    this.sPipeName = DateTime.Now.Ticks.ToString() + "_" + rd.Next().ToString();
                }

                // New read and write pipes are made for every launch. Handlers are attached to the
                // new read pipe only, and the sender checks above tell it apart from older pipes.
                _readPipe = new ReadPipeServer();
                _readPipe.CreatePipe(this.sPipeName);
                _readPipe.EventReadEvent += OnEventReadEvent;
                _readPipe.EventConnected += OnPipeEventConnected;
                _readPipe.EventError += OnPipeEventError;

                _writePipe = new WritePipeServer();
                _writePipe.CreatePipe(this.sPipeName);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 记录管道故障日志
        /// </summary>
        private object objLockErrorLog = new object();
        private List<KeyValuePair<string, int>> vPipeErrorLog = new List<KeyValuePair<string, int>>();
        private void OnPipeEventError(object sender, PipeErrorEventArgs e)
        {
            try
            {
                EntryRoomQuality.sHomePageModuleVersion = "";
                // Errors that arrive while no pipe is connected are ignored, so the
                // connect-timeout path and this error path do not both switch players for the same
                // failure.
                if (this.bPipeConnected == false)
                {
                    return;
                }

                string sNowPipeName = "";
                lock (lockPipeName)
                {
                    sNowPipeName = sPipeName;
                }

                // Only errors from the pipe of the current launch count. Errors raised by pipes of
                // earlier launches are dropped.
                if (sNowPipeName == e.sPipeName)
                {
                    // A pipe failure turns off loader launches for the rest of this instance's
                    // life.
                    bTryUsePlayerLoader = false;
                    this.bPipeConnected = false;
                    //记录日志，方便上报
                    string sMsg = string.Format("pipe is error ! index:{0}, time:{1:yyyy-MM-dd HH:mm:ss:fff}", this.iPlayingIndex, DateTime.Now);
                    // Error entries are queued under a lock and sent after 2 s in one batch. Every
                    // queued entry is reported with its own player index, then the list is
                    // cleared.
                    lock (this.objLockErrorLog)
                    {
                        this.vPipeErrorLog.Add(new KeyValuePair<string, int>(sMsg, iPlayingIndex));
                    }
                    if (decoderTsdbHeartTimer.Enabled)
                    {
                        decoderTsdbHeartTimer.Stop();
                    }
                    this.waitTimer?.Stop();
                    EventDisConnected?.Invoke(this, null);

                    System.Threading.ThreadPool.QueueUserWorkItem((state) =>
                    {
                        try
                        {
                            System.Threading.Thread.Sleep(2000);
                            lock (this.objLockErrorLog)
                            {
                                foreach (var item in vPipeErrorLog)
                                {
                                    int index = item.Value;

                                    var data = new Dictionary<string, string>();
                                    if (index == 0)
                                    {
                                        data.Add("player", "2"); // 标准播放器
                                    }
                                    else
                                    {
                                        data.Add("player", "1"); // VLC
                                    }
                                    data.Add("status", "1");
                                    this.ReportQuality("pc.hypcexe.playeract", data);
                                    string welritoEvent = "";
                                    if (index == 0)
                                    {
                                        welritoEvent = "Show/Audience/player_pipe_error/homepage_new/standardplayer";
                                    }
                                    else
                                    {
                                        welritoEvent = "Show/Audience/player_pipe_error/homepage_new/vlcplayer";
                                    }
                                    BelvaTra.Report.WelriTo.ReportEvent(welritoEvent, "");
                                    BelvaTra.Report.WelriTo.ReportEvent(item.Key, "");
                                }
                                vPipeErrorLog.Clear();
                            }
                        }
                        catch
                        {

                        }
                    });
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// 自动选择播放器回调
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnPipeEventConnected(object sender, EventArgs e)
        {
            try
            {
                // The path of the connected player is recorded for quality reports. Pipe errors
                // and connect timeouts clear it.
                EntryRoomQuality.sHomePageModuleVersion = sCurrentSelectPlayerPath;
                // Only a connection on the current read pipe counts. Events from pipes left over
                // from earlier launches are ignored.
                if (sender == _readPipe)
                {
                    if (_startProcessParam != null)
                    {
                        EntryRoomQuality.HomepageViewVideoQuality(EntryRoomQuality.EntryRoomToViewVideoStep.打开频道主页第8段_调用播放器exe完成_开启监听管道, _startProcessParam.lPid, _startProcessParam.sContext, "", 0L, "pc.hypcexe.kiwi.entryroom.qs2");
                    }
                    this.bPipeConnected = true;
                    // If the user paused before the player connected, the pause is sent as soon as
                    // the pipe comes up so the new player does not start playing.
                    if (!IsLiving)
                    {
                        StopNotice cvStopBody = new StopNotice();
                        cvStopBody.iRet = 1;
                        _writePipe?.SendToCPlusProtocal(cvStopBody);
                        LogHelper.LogInfo($"Need Pause on pipe connect!!!!!!!");
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        private void OnEventReadEvent(object sender, PipeReadEventArgs e)
        {
            // Reads from pipes of earlier launches are dropped, so only the current player is
            // answered.
            if (sender != _readPipe)
            {
                return;
            }
            try
            {
                UniPacket uni = new UniPacket();
                uni.Decode(e.byteBuf, 0);

                var obj = WupHelper.PacketToResp<PipeProtocol>(uni);
                if (obj == null)
                {
                    return;
                }

                // Two kinds of pipe traffic: data messages are handled locally, and TAF messages
                // are forwarded to the server for the player.
                if (obj.iUri == (int)kPipeSecUri.kPipeSecData)
                {
                    _DoProcessToServer(obj);
                }
                else if (obj.iUri == (int)kPipeSecUri.kPipeSecTaf)
                {
                    _DoTafReq(obj);
                }
            }
            catch (Exception)
            {
            }
        }

        private void _DoTafReq(PipeProtocol obj)
        {
            try
            {
                var rsp = Wup.WupHelper.ByteToResp<QuaneRex.TafReq>(obj.vData.ToArray());
                if (rsp == null)
                {
                    return;
                }

                var tafReq = new BelvaTra.Net.TafReq();
                tafReq.reqPack = Wup.WupHelper.MakeupPacket(rsp.vData.ToArray());

                // 定义回复回调
                tafReq.OnCallRsp = new Action<BelvaTra.Net.TafRsp>(d =>
                {
                    try
                    {
                        // Failed server calls are not answered, so the player gets no reply for
                        // them.
                        if (d.iSuccess != 0)
                        {
                            return;
                        }
                        QuaneRex.TafRsp obj2 = new QuaneRex.TafRsp();
                        obj2.iReqId = rsp.iReqId;
                        obj2.iReqMode = rsp.iReqMode;
                        obj2.sFuncName = rsp.sFuncName;
                        // reqpack的requestId在taf里是在wrap的层次被改掉的
                        d.rspPack.RequestId = rsp.iReqId;
                        obj2.vData = d.rspPack.Encode().ToList();
                        _writePipe?.SendToPipeProtocal(obj2);
                        LogHelper.LogInfo($"back req to huyaplayer: reqid={d.rspPack.RequestId},funcname={d.rspPack.FuncName}, server={d.rspPack.ServantName}");
                    }
                    catch (Exception)
                    {
                    }

                });

                tafReq.eReqMode = (ReqMode)rsp.iReqMode;

                // 发起tafreq
                NetService.Instance.Req(tafReq);

                LogHelper.LogInfo($"huyaplayer req is sended to server, reqid={tafReq.reqPack.RequestId},funcname={tafReq.reqPack.FuncName}");

            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void _DoProcessToServer(PipeProtocol obj)
        {
            try
            {
                var rsp = Wup.WupHelper.ByteToResp<ProcessToServer>(obj.vData.ToArray());
                // Unknown sub-message types are ignored.
                switch ((kProcessToServer)rsp.iUri)
                {
                    case kProcessToServer.kSecPackTypeStreamInfoReq:
                        {
                            this._DoStreamInfoReq(rsp);
                        }
                        break;
                    case kProcessToServer.kSecPackTypeCreateDirectXReq:
                        {
                            this._DoCreateDirectXReq(rsp);
                        }
                        break;
                    case kProcessToServer.kSecPackTypeIntelVPPReq:
                        {
                            this._DoIntelVPPReq(rsp);
                        }
                        break;
                    case kProcessToServer.kSecPackTypeVideoBufferReq:
                        {
                            this._DoVideoBufferReq(rsp);
                        }
                        break;
                    case kProcessToServer.kSecPackTypeStreamCodecInfo:
                        {
                            this.HandleStreamCodecNotice(rsp);
                        }
                        break;
                    case kProcessToServer.kSecPackTypeFirstVideoRenderFrameInfo:
                        {
                            this._DoFirstVideoRenderFrameInfo(rsp);
                        }
                        break;
                    case kProcessToServer.kSecPackTypeStopStreamBack:
                        {
                            this._DoStopStreamBack(rsp);
                        }
                        break;
                }
            }
            catch (Exception)
            {
            }
        }

        private void _DoFirstVideoRenderFrameInfo(ProcessToServer rsp)
        {
            try
            {
                var obj = Wup.WupHelper.ByteToResp<FirstVideoRenderFrameInfo>(rsp.vData.ToArray());
                if (obj == null)
                {
                    LogHelper.LogInfo($"{(kProcessToServer)rsp.iUri}, buf req is null");
                    return;
                }
                EntryRoomQuality.HomepageViewVideoQuality(EntryRoomQuality.EntryRoomToViewVideoStep.打开频道主页第11段_首个视频渲染帧回调, obj.lPid, obj.sContext, "", (long)obj.lFirstVideoRenderFrameTime, "pc.hypcexe.kiwi.entryroom.qs2");
            }
            catch
            {

            }
        }
        private void _DoStopStreamBack(ProcessToServer rsp)
        {
            try
            {
                var obj = Wup.WupHelper.ByteToResp<StopStreamBack>(rsp.vData.ToArray());
                if (obj == null)
                {
                    LogHelper.LogInfo($"{(kProcessToServer)rsp.iUri}, buf req is null");
                    return;
                }
                EntryRoomQuality.HomepageViewVideoQuality(EntryRoomQuality.EntryRoomToViewVideoStep.打开频道主页第12段_StopStreamDirect, obj.lPid, obj.sContext, "", 0L, "pc.hypcexe.kiwi.entryroom.qs2");
            }
            catch
            {

            }
        }
        /// <summary>
        /// 播放器缓冲消息
        /// </summary>
        /// <param name="rsp"></param>
        private void _DoVideoBufferReq(ProcessToServer rsp)
        {
            try
            {
                if (rsp == null)
                {
                    LogHelper.LogError("kSecPackTypeVideoBufferReq rsp is null");
                    return;
                }
                VideoBufferReq obj = Wup.WupHelper.ByteToResp<VideoBufferReq>(rsp.vData.ToArray());
                if (obj == null)
                {
                    LogHelper.LogError("kSecPackTypeVideoBufferReq rsp.vData is null");
                    return;
                }
                LogHelper.LogInfo($"kSecPackTypeVideoBufferReq is arrive, VideoBufferReq.iRet = {obj.iRet}");
                // The decoded VideoBufferReq is passed as the event sender, with null event args.
                EventVideoBuffer?.Invoke(obj, null);
            }
            catch (Exception)
            {
            }

        }

        /// <summary>
        /// 播放器Intel VPP结果消息
        /// </summary>
        /// <param name="rsp"></param>
        private void _DoIntelVPPReq(ProcessToServer rsp)
        {
            try
            {
                if (rsp == null)
                {
                    return;
                }

                IntelVPPReq obj = Wup.WupHelper.ByteToResp<IntelVPPReq>(rsp.vData.ToArray());
                if (obj == null)
                {
                    return;
                }
                // Only iRet 1 is reported.
                if (obj.iRet == 1)
                {
                    BelvaTra.Report.WelriTo.ReportEvent("InterVPP", "");
                }
            }
            catch (Exception)
            {
            }
        }
        private void _DoCreateDirectXReq(ProcessToServer rsp)
        {
            try
            {
                if (rsp == null)
                {
                    return;
                }

                CreateDirectXReq obj = Wup.WupHelper.ByteToResp<CreateDirectXReq>(rsp.vData.ToArray());
                if (obj == null)
                {
                    return;
                }
                var iRet = obj.iRet;
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void _DoStreamInfoReq(ProcessToServer rsp)
        {
            try
            {
                if (rsp == null)
                {
                    return;
                }

                var func = Wup.WupHelper.ByteToResp<StreamInfoReq>(rsp.vData.ToArray());
                if (func == null)
                {
                    return;
                }

                // get flv url
                string flvUrl = this.GetFlvAction.Invoke();

                if (curStreamInfo != null)
                {
                    curStreamInfo.sFlvUri = flvUrl;
                }
                else
                {
                    // With no stream yet, a new StreamInfo is sent that carries only the FLV
                    // address.
                    curStreamInfo = new StreamInfo();
                    curStreamInfo.sFlvUri = flvUrl;
                }

                _writePipe?.SendToCPlusProtocal(curStreamInfo);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        public void HandleStreamCodecNotice(ProcessToServer rsp)
        {
            try
            {
                if (rsp == null)
                {
                    return;
                }
                var streamCodec = WupHelper.ByteToResp<StreamCodecInfo>(rsp.vData.ToArray());
                if (streamCodec==null)
                {
                    return;
                }
                LogHelper.LogInfo("recv stream codec info:" + streamCodec.sStreamCodec);
            }
            catch { }
        }

        /// <summary>
        /// 上报播放器质量监控数据
        /// </summary>
        /// <param name="MetricName"></param>
        /// <param name="dicDimensionList"></param>
        /// <param name="iSuccessCode"></param>
        /// <param name="iRetCode"></param>
        private void ReportQuality(string MetricName, Dictionary<string, string> dicDimensionList, int iSuccessCode = 0,
            int iRetCode = 0)
        {
            try
            {
                //如果是测试环境，蒲公英日志是全开的，所以不上报hiido监控
                if (FXService.Instance.bDevEnv)
                {
                    return;
                }
                List<Tuple<string, string>> dimensionList = new List<Tuple<string, string>>();

                // A null dimension map is allowed and gets only the default dimensions.
                if (dicDimensionList == null)
                {
                    dicDimensionList = new Dictionary<string, string>();
                }

                //添加客户端版本号维度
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
                    dicDimensionList.Add("local_mid", BelvaTra.Management.Utils.GetMachineId());
                }

                if (!dicDimensionList.ContainsKey("pid") && curStreamInfo != null)
                {
                    dicDimensionList.Add("pid", curStreamInfo.lPid.ToString());
                }

                foreach (var dic in dicDimensionList)
                {
                    dimensionList.Add(new Tuple<string, string>(dic.Key, dic.Value));
                }

                Metric.Report(dimensionList, null, MetricName, false);
            }
            catch
            {
            }
        }
        /// <summary>
        /// Sent every 20 s while playing. Index 0 is reported as "2" and any other index as "1".
        /// </summary>
        private void DecoderTsdbHeartTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                var result = new Dictionary<string, string>();
                if (iPlayingIndex == 0)
                {
                    result.Add("player", "2"); // 标准播放器
                }
                else
                {
                    result.Add("player", "1"); // VLC
                }
                ReportQuality("pc.hypcexe.heartbeat", result);
            }
            catch
            {

            }
        }

        static bool bNoticeExperimentInfo = false;
        StreamInfo _startProcessParam = null;
    }
}
