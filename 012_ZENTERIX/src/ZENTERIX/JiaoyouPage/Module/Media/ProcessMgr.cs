/*
 * Runs the external player as a child process and talks to it over a pair of named pipes. The
 * constructor fills m_startParam with defaults. CreatePlayerExe waits on a worker thread for a
 * window handle from SetVideoHandle, opens pipes under a fresh GUID name, serialises m_startParam
 * into the command line, starts the player and kills the previous process. A pipe error or a
 * 5-second one-shot timer that finds the pipe still unconnected calls DoOnSDKPlayerRunError and
 * DoOnPlayerError, which restart through CreatePlayerExe up to a per-pid limit. The Notice* calls
 * forward stream and mute updates to the write pipe only while m_bInRoom is set.
 */
using Zenterix.JiaoyouPage.Module.Media.Pipe;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Timers;
using Zenterix.JiaoyouPage.ViewModel;
using BelvaTra;
using ModulePlayerInterface;
using Wup;
using System.Text;
using BelvaTra.Component.Player;
namespace Zenterix.JiaoyouPage.Module.Media
{
    /// <summary>
    /// 添加变量或需求，应该增加接口版本号
    /// </summary>

    public class ProcessMgr
    {
        public WritePipeServer m_writePipe;
        public ReadPipeServer m_readPipe;
        /// <summary>
        /// Start parameters shared by the constructor, SetVideoHandle and each CreatePlayerExe run;
        /// each launch refreshes the uid, pipe name and volumes before serialising them.
        /// </summary>
        public StartProcessParam m_startParam { get; set; } = new StartProcessParam();

        public Action<Int32, List<Byte>> OnRecvData { get; set; } //回调给业务层

        /// <summary>
        /// Set by SetPid; DoOnPlayerError counts restarts against this value, so a new pid starts a
        /// new restart budget.
        /// </summary>
        public Int64 lPid;

        /// <summary>
        /// Gates every Notice* forward and both error handlers; while false, a failed player is not
        /// restarted.
        /// </summary>
        public Boolean m_bInRoom { get; set; }

        private Object objLock = new Object();

        private Process m_playerProcess = null;

        private string sPlayerDirPath = ""; //就是配置中的path ('播放路径：' + this.playerPath  '插件所在文件夹路径：' + this.directoryOfPlayer  本次启动使用的插件文件夹路径：)

        private string sPlayerPath = "";
        
        /// <summary>
        /// Empty until the first CreatePlayerExe run, so the constructor writes an empty pipe name
        /// into m_startParam.
        /// </summary>
        string m_sPipeName = "";
        //等待进程启动成功计时器
        System.Timers.Timer tWaitTimer;

        /// <summary>
        /// Upper bound in milliseconds on how long the launch thread polls for a window handle, in
        /// 100 ms steps (at most 80 sleeps).
        /// </summary>
        const int iWaitTime = 8000;
        /// <summary>
        /// Accumulates across polls and is not reset anywhere in this class.
        /// </summary>
        int iNowWaitTime = 0;

        /// <summary>
        /// Cleared by DoOnPlayerError, so every later launch from this instance runs the player
        /// directly instead of through the loader copy.
        /// </summary>
        bool bTryUsePlayerLoader = true; //默认用新逻辑 如果http出错 需要采用旧逻辑
        /// <summary>
        /// Lifetime count of SDK player failures; from the third one on, the latest player version
        /// is marked as bad.
        /// </summary>
        int iSDKPlayerRunErrorTime = 0;
        /// <summary>
        /// Pid that the current iErrorTime count belongs to; -1 means no error has been counted
        /// yet.
        /// </summary>
        Int64 lLastErrorPid = -1;
        int iErrorTime= 0;
        
        public ProcessMgr()
        {
            // Any exception thrown while filling the defaults is swallowed, and the fields set
            // after the failing step keep their initial values.
            try
            {
                
                m_startParam.wnd = new WndHandleParam();
                // CreatePlayerExe treats hWnd 2 as "no handle yet" and waits until SetVideoHandle
                // replaces this object.
                m_startParam.wnd.hWnd = 2;
                m_startParam.volume = new VolumeParam();
                m_startParam.volume.iVolume = 50;

                m_startParam.videoStream = new VideoStreamParam();
                m_startParam.videoStream.volume = new VolumeParam() { iVolume = 50 }; //控制音量逻辑 播放器start 入参音量控制视频音频
                m_startParam.audioStream = new AudioStreams(); 
                m_startParam.audioStream.vInfos = new List<AudioStreamParam>();
                // A uid of 0 from UserId(false) selects the anonymous uid; CreatePlayerExe
                // recomputes this at each launch.
                m_startParam.uid = FXService.Instance.UserId(false).lUid==0?FXService.Instance.lAnonymousUid:FXService.Instance.lUid; //自己(或对方)的Uid
                m_startParam.longPath = $@"{FXService.Instance.AppLogPath}{DateTime.Now.ToString("yyyy_MM_dd")}\JiaoYouPlayer";
                
                m_startParam.pipeName = m_sPipeName;
                m_startParam.bIsTestEvr = FXService.Instance.bDevEnv;
                //自定义终端
                m_startParam.sClientVersion = FXService.Instance.ExeVersion;
                // The stream appids depend only on bIsTestEvr, which is copied from
                // FXService.Instance.bDevEnv just above.
                if (m_startParam.bIsTestEvr)
                {
                    //------------灰度环境----------                    
                    m_startParam.videoStream.iAppid = 67;
                    m_startParam.audioStream.iAppid = 67;
                
                }
                else
                {
                    //------------正式环境----------
                    m_startParam.videoStream.iAppid = 66;
                    m_startParam.audioStream.iAppid = 66;

                }
                
                //播放器参数end
                m_writePipe = new WritePipeServer();
                // The read pipe gets this instance, and its OnError reports the failing pipe by
                // name, so OnCallPipeError can ignore pipes from earlier launches.
                m_readPipe = new ReadPipeServer(this);
                m_readPipe.OnError = OnCallPipeError;
                //修复非英文路径播放器启动异常问题，采用base64编码日志路径传递到播放器
                byte[] bytes = Encoding.UTF8.GetBytes(m_startParam.longPath);
                // Base64 output uses only ASCII characters, so the path survives the command line
                // whatever characters the log directory contains.
                m_startParam.sEncodeLogPath = System.Convert.ToBase64String(bytes);
            }
            catch
            {
            }

        }

        /// <summary>
        /// Marks the pipe as disconnected so the next CreatePlayerExe call does not take the early
        /// return, then stops the pending connect timer.
        /// </summary>
        private void OnCallPipeError(string pipeName)
        {
            try
            {
                m_readPipe.m_bPipeConnected = false;
                if (tWaitTimer.Enabled)
                {
                    tWaitTimer.Stop();
                }
                // Only an error on the current launch's pipe triggers a restart; launches use new
                // GUID names, so late errors from a replaced player do nothing here.
                if (m_sPipeName == pipeName && m_bInRoom)
                {
                    //进程启动了连接管道测试失败
                    DoOnSDKPlayerRunError();
                    DoOnPlayerError();
                }
            }
            catch
            {
            }

        }

        /// <summary>
        /// Returns at once and does the launch on a background thread, because the handle wait can
        /// block for up to iWaitTime.
        /// </summary>
        public void CreatePlayerExe()
        {
            try
            {
                // Skips the launch when a player is already running and connected, so repeated
                // calls do not spawn duplicate players.
                if (m_playerProcess != null && !m_playerProcess.HasExited && m_readPipe.m_bPipeConnected)
                {
                    return;
                }
                Thread createThread = new Thread(new ThreadStart(() =>
                {
                    // Polls m_startParam.wnd on each pass, so a SetVideoHandle call from another
                    // thread ends the wait once the handle differs from 2.
                    while (m_startParam.wnd.hWnd == 2 && iNowWaitTime < iWaitTime)
                    {
                        Thread.Sleep(100);
                        iNowWaitTime += 100;
                    }
                    if (m_startParam.wnd.hWnd != 2)
                    {
                        try
                        {
                            // Keeps the old process so it can be killed after the new one has
                            // started.
                            Process lastPro = m_playerProcess;
                            // A new pipe name on each launch tells stale pipe errors apart from
                            // the current one's (see OnCallPipeError).
                            m_sPipeName = Guid.NewGuid().ToString();
                            m_writePipe.CreatePipe(m_sPipeName);
                            m_readPipe.CreatePipe(m_sPipeName);
                            m_startParam.uid = FXService.Instance.UserId(false).lUid == 0 ? FXService.Instance.lAnonymousUid : FXService.Instance.lUid; //自己(或对方)的Uid
                            m_startParam.pipeName = m_sPipeName;
                            // The volume is read again from JiaoyouVM at each launch and is
                            // applied to both the overall and the video-stream volume.
                            Int32 iVolume = JiaoyouVM.Instance.iVoiceVolume;
                            m_startParam.volume.iVolume = iVolume;
                            m_startParam.videoStream.volume.iVolume = iVolume;

                            sPlayerDirPath = BelvaTra.Component.Player.PlayerHelper.Instance.GetLatestPlayerDir();
                            sPlayerPath = System.IO.Path.Combine(sPlayerDirPath, "playerMutilVideo.exe");

                            string filePath = sPlayerPath;//必须直接运行播放器 PlayerHelper返回的路径是特殊标记 对业务不可见(运行时在拼装)
                            //(因为播放器启动进程进行loader拷贝的时候，无法再启动自己，所以需要通过主的进程去启动)
                            
                            string realRunPath = sPlayerPath;
                            // The whole start parameter set becomes one argument; the loader
                            // branch below may add the dll path as a second, quoted argument.
                            string fileSubPath = Wup.WupHelper.RspToBase64(m_startParam);//参数就这样 文件路径不在参数列表里
                            if (bTryUsePlayerLoader)
                            {
                                var helper = BelvaTra.Component.Player.PlayerHelper.Instance;
                                // Runs the player copied into the loader directory only when the
                                // helper reports loader support and the copy succeeds; otherwise
                                // realRunPath stays on the player itself.
                                if (helper.IsPlayerSupportLoader(sPlayerDirPath,false))
                                {
                                    string fileName = "playerMutilVideo.exe";
                                    //需要拷贝到loader并运行
                                    bool bCopy = helper.CopyLoaderFile(fileName);
                                    if (bCopy)
                                    {
                                        realRunPath = System.IO.Path.Combine(helper.GetLoaderPath(), fileName);
                                        string dll = System.IO.Path.Combine(sPlayerDirPath, "playerMutilVideo.dll");
                                        fileSubPath = fileSubPath + " " + '"' + dll + '"';
                                    }
                                }
                            }
                            
                            
                            LogHelper.LogInfo($"start exe, path:{filePath}, iVolume:{iVolume}");
                            // Starts realRunPath, which can differ from filePath in the log line
                            // above when the loader copy is used.
                            m_playerProcess = Process.Start(realRunPath, fileSubPath);
                            // The timer and its handler are created once per instance; on later
                            // launches a running timer is stopped so Start below opens a fresh
                            // 5-second window.
                            if (tWaitTimer == null)
                            {
                                tWaitTimer = new System.Timers.Timer();
                                tWaitTimer.Interval = 5000;
                                tWaitTimer.AutoReset = false;
                                tWaitTimer.Elapsed += (s, args) =>
                                {
                                    // If the player has not connected its pipe within 5 s while in
                                    // room, the same two-step error path as a pipe error runs.
                                    if ((!m_readPipe.m_bPipeConnected) && m_bInRoom)
                                    {
                                        //进程启动了连接管道测试失败
                                        DoOnSDKPlayerRunError();
                                        DoOnPlayerError();
                                    }
                                };
                            }
                            else if (tWaitTimer.Enabled)
                            {
                                tWaitTimer.Stop();
                            }
                            // When this config file exists, the connect timer is not started, and
                            // both error handlers return early, so no automatic restart happens.
                            if (!File.Exists($"C:\\ZenterixPlayerConfig.ini"))
                            {
                                tWaitTimer.Start();
                            }
                            if (lastPro != null)
                            {
                                // Waits 2 s and then kills the old player only if its id is still
                                // in the process list, so an old process that has already exited
                                // is not killed.
                                ThreadPool.QueueUserWorkItem((state) =>
                                {
                                    try
                                    {
                                        Thread.Sleep(2000);
                                        Process p = state as Process;
                                        bool bRunning = false;
                                        Process[] processes = Process.GetProcesses();
                                        if (processes != null)
                                        {
                                            foreach (Process i in processes)
                                            {
                                                if (i != null && i.Id == p.Id)
                                                {
                                                    bRunning = true;
                                                    break;
                                                }
                                            }
                                        }
                                        if (bRunning)
                                        {
                                            LogHelper.LogError($"force kill process id :{p.Id}");
                                            p.Kill();
                                        }

                                    }
                                    catch (Exception e)
                                    {
                                        LogHelper.LogError($"force kill player error:" + e.Message);
                                    }

                                }, lastPro);
                            }
                        }
                        catch (Exception e)
                        {
                            LogHelper.LogError($"start exe error:" + e.Message);
                            // A failed launch retries only while in room, through the same
                            // counters as runtime failures.
                            if (m_bInRoom)
                            {
                                DoOnSDKPlayerRunError();
                                DoOnPlayerError();
                            }
                        }
                    }
                    else
                    {
                        // Reached after about iWaitTime ms if no handle arrived; no player is
                        // started and no retry is scheduled.
                        LogHelper.LogError($"start ext video wnd is null! pid:{lPid}");
                    }

                }));
                createThread.IsBackground = true;
                createThread.Start();

            }
            catch
            {
            }
        }

        /// <summary>
        /// Counts failures of the downloaded player; the third and later failures mark the latest
        /// version as bad, unless the failing directory is already the default one.
        /// </summary>
        private void DoOnSDKPlayerRunError()
        {
            try
            {
                if (File.Exists($"C:\\ZenterixPlayerConfig.ini"))
                {
                    return;
                }
                iSDKPlayerRunErrorTime++;
                if (iSDKPlayerRunErrorTime > 2)
                {
                    var helper = BelvaTra.Component.Player.PlayerHelper.Instance;
                    string defaultDir = helper.GetDefaultPlayerDir();
                    if (sPlayerDirPath == defaultDir)
                    {
                        //使用了default 本来就有问题了 就不需要在处理了
                        return;
                    }
                    helper.MarkPlayerLatestVersionError();
                    LogHelper.LogError($"[dev] Mark SDK Player Error path:{sPlayerDirPath}, time:{iSDKPlayerRunErrorTime} ");
                }
                else
                {
                    LogHelper.LogError($"[dev]SDK Player run Error , time:{iSDKPlayerRunErrorTime} ");

                }
            }
            catch
            {

            }
        }
        /// <summary>
        /// Restart throttle: with a new lPid the count is reset to 1. Calls with the same pid raise
        /// it to 2, 3 and 4, each still restarting, and the fifth call returns because 4 &gt; 3, so
        /// a pid gets at most four restarts.
        /// </summary>
        private void DoOnPlayerError()
        {
            if (File.Exists($"C:\\ZenterixPlayerConfig.ini"))
            {
                return;
            }
            if (iErrorTime > 3 && lLastErrorPid == lPid )
            {//防止崩溃
                return;
            }
            if (lLastErrorPid == lPid)
            {
                iErrorTime++;
            }
            else
            {
                lLastErrorPid = lPid;
                iErrorTime = 1;//重置
            }

            // Every restart after an error skips the loader path for the rest of this instance.
            bTryUsePlayerLoader = false;
            CreatePlayerExe();
        }
        /// <summary>
        /// 标记当前管理类是否绑定房间
        /// </summary>
        public void SetInRoom(Boolean b)
        {
            // Leaving the room writes directly to m_writePipe, so the empty audio list and the
            // STOP video notice are sent even though m_bInRoom is already false.
            try
            {
                m_bInRoom = b;
                if (!b)
                {
                    AudioStreams s = new AudioStreams();
                    s.vInfos = new List<AudioStreamParam>();
                    m_writePipe.NoticeAudioStreams(s);

                    VideoStreamParam video = new VideoStreamParam();
                    m_writePipe.NoticeVideoStreams(video, PlayStatusEventItem.STOP);
                  
                    // OutRoom runs on the UI thread through InvokeOnUIAsync, since this method may
                    // be called from another thread.
                    BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
                    {                      
                       InviteWindow.Instance.OutRoom();//每个播放器自管自己的邀请页面
                    });
                }
            }
            catch
            {
            }
        }

        public void SetPid(Int64 lpid)
        {
            try
            {
                lPid = lpid;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Replaces the whole wnd object, which is what ends the handle wait in CreatePlayerExe;
        /// passing 2 leaves that wait running.
        /// </summary>
        public void SetVideoHandle(Int32 iWnd)
        {
            //只有客户端传进来的句柄是无效的，要使用自己启动的
            m_startParam.wnd = new WndHandleParam() { hWnd = iWnd };
        }

        public void NoticeAudioStreams(AudioStreams streams)
        {
            try
            {               
                    // Stream updates are dropped, not queued, while not in room.
                    if (m_bInRoom)
                    {
                        m_writePipe.NoticeAudioStreams(streams);
                    }
                
            }
            catch
            {
            }
        }

        public void NoticeVideoStreams(VideoStreamParam streams, PlayStatusEventItem status)
        {
            try
            {
                    if (m_bInRoom)
                    {
                        m_writePipe.NoticeVideoStreams(streams, status);
                    }
                
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        public void NoticeVoiceMuteInfo(String sInfo)
        {
            try
            {
                // Mute info is forwarded only while in room, like the stream notices.
                if (m_bInRoom)
                {
                    m_writePipe.NoticeVoiceMuteInfo(sInfo);
                }
            }
            catch
            {

            }
        }

    }





}
