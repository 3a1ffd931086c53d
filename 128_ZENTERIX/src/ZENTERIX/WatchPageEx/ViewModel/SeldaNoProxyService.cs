/*
 * Hosts a per-process named pipe server that a separately launched SeldaNo.exe child connects to,
 * so advertisement video playback runs in that child while this process streams commands to it.
 * Outgoing data is a Jce struct serialized into the payload of a PrimaryProtocol envelope, tagged
 * with the struct's full type name and pushed over the pipe only while a client is connected.
 * Incoming envelopes are decoded on the pipe callback, queued in a BlockingCollection, and drained
 * by one background thread that dispatches on the type name to the advertise plugin bus or the
 * message service. The objLock monitor guards the connection flag, child process, pending ad stack
 * and wait timer. InitProxy must run before PlayAvVideo, because the pipe name, mutex name and
 * child argument all embed the current process id.
 */
extern alias advertise;
extern alias mainframe;
extern alias order;
using System;
using System.Windows.Interop;
using BelvaTra;
using BelvaTra.Log;
using BelvaTra.MsgBus;
using BelvaTra.UI;
using VelreNex.Applet;
using VelreNex.WelriVo;
using VelreNex.NORRORIA;
using Wup;
using Wup.Jce;
using System.Diagnostics;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using BelvaTra.Config;
using PriviZa.Config;
using AdvertiseDownloadRes = advertise::PriviZa.DownLoad.AdvertiseDownloadRes;
using AWatchMode = mainframe::VelreNex.WelriVo.AWatchMode;
using LocationChangedVideoPlayer = order::VelreNex.WelriVo.LocationChangedVideoPlayer;
using PriviZa.Landing;
using PriviZa.Report;
using PriviZa.SeldaNo;
using Zenterix.WatchPageEx.Advertise;
using FXPipeWrapper;
using SharedLiveRoomPopupMsg;
using System.Collections.Concurrent;

namespace Zenterix.WatchPageEx.ViewModel
{
    public class SeldaNoProxyService
    {
        /// <summary>
        /// Single monitor shared by every state-changing method here; C# locks are re-entrant, so
        /// nested calls such as PlayAvVideo into NoticeVideo take it again on the same thread
        /// without blocking.
        /// </summary>
        private object objLock = new object();

        /// <summary>
        /// Hand-off queue between the pipe callback thread, which adds decoded envelopes, and the
        /// background thread started in RunPipeLogic, which removes them in arrival order.
        /// </summary>
        private BlockingCollection<PrimaryProtocol> m_primaryProtocols = new BlockingCollection<PrimaryProtocol>();

        /// <summary>
        /// Last-in-first-out: if ads A then B are pushed before the child connects, NoticeVideo
        /// pops and sends B, and A stays in the stack.
        /// </summary>
        public Stack<JceStruct> AdVideoList = new Stack<JceStruct>();

        /// <summary>
        /// Backs the Instance singleton; the parameterless Lazy constructor builds the object on
        /// first access using the type's public default constructor.
        /// </summary>
        private static readonly Lazy<SeldaNoProxyService> LazyVm = new Lazy<SeldaNoProxyService>();
        
        public long m_processId = 0;//本进程Id
        /// <summary>
        /// Set once by InitPipe so the pipe server and its reader thread are created at most once
        /// per instance.
        /// </summary>
        private bool bPipeInit = false;

        //进程是否已连接
        private bool m_bPipeConnected = false;
        /// <summary>
        /// Read without taking objLock; writes happen under the lock in the connect and disconnect
        /// handlers.
        /// </summary>
        public bool bPipeConnected
        {
            get { return m_bPipeConnected; }
        }
        //管道通信
        private NamedPipeServer m_advPipeServer;

        /// <summary>
        /// Only assigned when this class starts the child itself; connect and disconnect handlers
        /// and the timeout path reset it to null.
        /// </summary>
        public Process m_advProcess; //广告iframe进程

        /// <summary>
        /// Created lazily by StartPipeWaitTimer and reused for every later launch.
        /// </summary>
        private System.Timers.Timer waitTimer;

        internal static SeldaNoProxyService Instance
        {
            get { return LazyVm.Value; }
        }

        /// <summary>
        /// Finalizer: when the singleton is collected, stops the wait timer and kills any child it
        /// launched, logging rather than throwing on failure.
        /// </summary>
        ~SeldaNoProxyService()
        {
            try  
            {
                StopPipeWaitTimer();
                if(null != m_advProcess)
                    m_advProcess.Kill();
            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", "SeldaNo代理：" + ex.Message, 2);
            }
        }

        //进程销毁时的回调事件
        public Action OnPipeDisconnect { get; set; }
        /// <summary>
        /// Raised from the wait timer's thread when ten seconds pass after a launch with no pipe
        /// connection.
        /// </summary>
        public Action OnPipeTimeout { get; set; }

        private Wup.Jce.JceStruct curAdVideo;
        /// <summary>
        /// True once NoticeVideo has popped an ad; LocationChanged uses the same condition to
        /// decide whether position updates are worth sending.
        /// </summary>
        public bool bHasCurAdVideo
        {
            get { return curAdVideo != null; }
        }
        //初始化服务
        public void InitProxy()
        {
            try
            {
                // Captured before InitPipe because the pipe name built there, and later the mutex
                // name and child argument, embed this id.
                m_processId = Process.GetCurrentProcess().Id;
                InitPipe();
            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", ex.Message, 2);
            }
        }

        //播放新的广告
        public void PlayAvVideo(JceStruct rsp)
        {
            try {
                // The push and the connected check happen under one lock so a connect event cannot
                // slip between them and miss the new ad.
                lock (objLock)
                {
                    AdVideoList.Push(rsp);
                    if (m_bPipeConnected)
                    {
                        // Connected: the newest ad goes straight to the child. Not connected: a
                        // child is launched, and the pushed ad is sent later from
                        // AdvPipeServer_ClientConnected.
                        NoticeVideo();
                    }
                    else
                    {
                        RunAppletExe();
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", "SeldaNo代理：" + ex.Message, 2);
            }
        }
        public void HideAdv(JceStruct jce)
        {
            // Passes the struct on unchanged; like all sends, it is dropped if no client is
            // connected at that moment.
            DoPopupHide(jce);

        }

        //运行子进程
        private void RunAppletExe()
        {
            try
            {
                LogUtils.Log("Advertise", "RunAppletExe", 2);
                
                Mutex mutex = null;
                // If a mutex with this pid-based name can already be opened, the launch is skipped
                // entirely and no wait timer starts.
                if(!Mutex.TryOpenExisting(string.Format("____MUTEX_SELDANO_EXE_NAMEPIPE_SB_{0}__", m_processId), out mutex))
                {
                    string exeFile = FXService.Instance.AppCurrentDirectory + "\\SeldaNo.exe";
                    LogUtils.Log("Advertise", exeFile, 2);
                    // A missing executable is silently skipped apart from the path logged above,
                    // so no timer starts and no timeout fires.
                    if (File.Exists(exeFile))
                    {
                        ProcessStartInfo start = new ProcessStartInfo
                        {
                            FileName = exeFile,
                            UseShellExecute = false,
                            Arguments = string.Format("{0}", m_processId)
                        };
                        m_advProcess = Process.Start(start);
                        LogUtils.Log("Advertise", "SeldaNo代理：启动广告视频进程", 2);
                        // Stopping first and then starting restarts the one-shot timer, so the
                        // full ten-second window counts from this launch.
                        StopPipeWaitTimer();
                        StartPipeWaitTimer();
                    }
                }
                
            }                
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", "SeldaNo代理：" + ex.Message, 2);
            }
        }

        //初始化Pip管道通信
        private void InitPipe()
        {
            try
            {
                lock (objLock)
                {
                    // A second call returns here without creating another server or another reader
                    // thread.
                    if(bPipeInit)
                    {
                        return;
                    }
                    bPipeInit = true;

                    m_advPipeServer = new NamedPipeServer(string.Format("SeldaNoService{0}", m_processId), false);
                    // Handlers are attached before Start so no connect or message event raised by
                    // the server is missed.
                    m_advPipeServer.ClientConnected += AdvPipeServer_ClientConnected;
                    m_advPipeServer.ClientDisconnected += AdvPipeServer_ClientDisconnected;
                    m_advPipeServer.ClientLog += AdvPipeServer_ClientLog;
                    m_advPipeServer.ServerMessage += AdvPipeServer_ServerMessage;
                    m_advPipeServer.Start();

                    // Started only once, right after the server, because bPipeInit blocks every
                    // later call.
                    RunPipeLogic();
                }
            }
            catch (Exception exception)
            {
                LogUtils.Error("Advertise", "SeldaNo代理：" + exception.Message, 2);
            }
        }

        //备用 记录消息，服务器发消息到子进程跟管道有关
        private void AdvPipeServer_ClientLog(object sender, string msg)
        {
            // Routed to a different logger than the rest of the class, with the sender's string
            // form prefixed to the message.
            LogHelper.LogError("跨进程MediaPlay代理：" + sender.ToString() + ". " +msg.ToString(), 2);
        }

        //直播视频调整大小
        public void LocationChanged(int Left, int Top, int Width, int Height, bool bVisible)
        {
            try
            {
                // Position updates are ignored until an ad has been popped and while the pipe is
                // down; nothing is stored, so the child only sees sizes sent after both hold.
                if (curAdVideo == null)
                {
                    return;
                }

                if (!m_bPipeConnected)
                {
                    return;
                }

                // Window mode and DPI scale are read from AdvertiseVm at send time rather than
                // passed by the caller.
                var msg = new LocationChangedVideoPlayer
                {
                    iLeft = Left,
                    iTop = Top,
                    iWidth = Width,
                    iHeight = Height,
                    bVideoPlayerVisible = bVisible,
                    iWndMode = AdvertiseVm.Instance.iWndMode,
                    dpiScale = AdvertiseVm.Instance.dpiScale
                };
                NoticePlayerPositionChange(msg);
            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", "SeldaNo代理：" + ex.Message, 2);
            }
        }

        //播放广告视频
        private void NoticeVideo()
        {
            try
            {
                bool bKillVideoProcess = false;
                lock (objLock)
                {
                    // Takes only the newest pending ad; older entries remain in the stack for a
                    // later call.
                    curAdVideo = AdVideoList.Pop();
                    if (curAdVideo != null)
                    {
                        DoShowAdvertisementPanel(curAdVideo);
                    }
                    else
                    {
                        // A null entry in the stack is treated as a request to stop playback, so
                        // the child process is killed instead of being sent anything.
                        bKillVideoProcess = true;
                    }
                }
                // ReSharper disable once InvertIf  lock外面执行，避免死锁
                if (bKillVideoProcess)
                {
                    KillVideoProcess();
                }
            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", "SeldaNo代理：" + ex.Message, 2);
            }
        }

        //主进程收到来自管道另一端传来的广告消息
        private void AdvPipeServer_ServerMessage(object sender, FXPipeWrapper.IO.DataArgs e)
        {
            try
            {
                // Runs on the pipe server's callback thread; only decoding happens here, and
                // dispatch is left to the reader thread so this callback returns quickly.
                var primary = WupHelper.ByteToResp<PrimaryProtocol>(e.byteBuf);

                // Payloads that decode to null are dropped without logging.
                if (primary != null)
                {
                    m_primaryProtocols.Add(primary);
                }
                
            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", "SeldaNo代理：" + ex.Message, 2);
            }
        }

        //处理Pipe断开连接消息
        private void AdvPipeServer_ClientDisconnected(object sender, EventArgs e)
        {
            try
            {
                lock (objLock)
                {
                    
                    // The child process object is forgotten but not killed here, and any pending
                    // stack entries are kept for the next connection.
                    m_bPipeConnected = false;
                    
                    m_advProcess = null;
                    // Invoked while objLock is held, so a handler that waits on another thread
                    // needing this lock would block.
                    OnPipeDisconnect?.Invoke();
                }
            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", "SeldaNo代理：" + ex.Message, 2);
            }
        }

        //处理Pipe连接消息
        private void AdvPipeServer_ClientConnected(object sender, EventArgs e)
        {
            try
            {
                lock (objLock)
                {
                    m_bPipeConnected = true;

                    // Cancels the timeout so the timer's callback, which rechecks the flag, does
                    // nothing.
                    StopPipeWaitTimer();
                }

                // ReSharper disable once PossibleNullReferenceException
                Helper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        // Window handles are sent before NoticeVideo so the child learns the host
                        // windows before the first ad arrives; a failure here is logged and the ad
                        // is still sent.
                        UpdateWndHandle();
                    }
                    catch (Exception ex)
                    {
                        LogUtils.Error("Advertise", "SeldaNo代理：" + ex.Message, 2);
                    }
                    
                    NoticeVideo();
                });
            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", "SeldaNo代理：" + ex.Message, 2);
            }
        }

        //同步客户端AppMain窗口Handle
        public void UpdateWndHandle()
        {
            // Built on the UI thread via InvokeOnUIAsync from the connect handler;
            // WindowInteropHelper reads the native handle of each WPF window.
            WindowInteropHelper mainHelper = new WindowInteropHelper(FXService.Instance.GetMainWnd());
            WindowInteropHelper topHelper = new WindowInteropHelper(FXService.Instance.GetTopWnd());

            InitializedWindow notice = new InitializedWindow()
            {
                mainWindow = mainHelper.Handle,
                topWindow = topHelper.Handle,
                videoWindow = WndPositionHelper.Instance.GetVideoWndHandle(),
                toolWindow = WndPositionHelper.Instance.GetToolWndHandle(),
            };
            NoticeTopWndToVideoProcess(notice);

        }

        private void RunPipeLogic()
        {
            // This is a background thread, so it does not keep the application alive at exit. An
            // exception from one message is logged, and later messages are still handled.
            Thread mediaPlayer = new Thread(() =>
            {
                try  
                {
                    while (true)
                    {
                        PrimaryProtocol primary = null;
                        // A timeout of -1 waits indefinitely, so the loop sleeps until an envelope
                        // is queued.
                        if(m_primaryProtocols.TryTake(out primary, -1))
                        {
                            // Envelopes with any other iUrl value are taken from the queue and
                            // discarded.
                            if(primary.iUrl == (int)PrimaryPackType.kSecPackTypeAdvertiseVideo)
                            {
                                try
                                {
                                    DoTypeAdVideo(ref primary);
                                }
                                catch (Exception ex)
                                {
                                    LogUtils.Error("Advertise", "SeldaNo代理：" + ex.Message, 2);
                                }
                            }                            
                        }                        
                    }

                }
                catch (Exception ex)
                {
                    LogUtils.Error("Advertise", "SeldaNo代理：" + ex.Message, 2);
                }
            })
            { IsBackground = true };
            mediaPlayer.Start(); 
        }

        private void DoTypeAdVideo(ref PrimaryProtocol primary)
        {
            // Dispatch matches the full type name the sender stored in sSecPck, the same
            // convention ToSendClient uses outgoing; a name matching no branch is ignored.
            if(primary.sSecPck == typeof(AdvertiseLandingMsg).ToString())
            {
                AdvertiseLandingMsg landing = WupHelper.ByteToResp<AdvertiseLandingMsg>(primary.vData.ToArray());
                // The bus dictionary is keyed by the decoded object's full type name, so the
                // plugin can tell the message kinds apart.
                Dictionary<string, object> busData = new Dictionary<string, object>()
                { {landing.GetType().ToString(), landing } };
                AdvertiseVm.Instance.advProxyPlugin?.SetBusData(busData);
            }
            else if(primary.sSecPck == typeof(AdvertiseTrackNotice).ToString())
            {
                AdvertiseTrackNotice track = WupHelper.ByteToResp<AdvertiseTrackNotice>(primary.vData.ToArray());
                Dictionary<string, object> busData = new Dictionary<string, object>()
                { {track.GetType().ToString(), track } };
                AdvertiseVm.Instance.advProxyPlugin?.SetBusData(busData);
            }
            else if (primary.sSecPck == typeof(GetNextVedioReq).ToString()) //通知自渲染组件下个播的视频
            {
                GetNextVedioReq req = WupHelper.ByteToResp<GetNextVedioReq>(primary.vData.ToArray());
                MsgService.PostMsg(req);
            }
            else if (primary.sSecPck == typeof(OpenLiveRoomSoundMsg).ToString()) //快捷方式被点击通知播放
            {
                OpenLiveRoomSoundMsg rsp = WupHelper.ByteToResp<OpenLiveRoomSoundMsg>(primary.vData.ToArray());
                // Only a request to open sound acts; it passes false to unmute, and bOpenSound
                // false does nothing.
                if (rsp.bOpenSound)
                {
                    AdvertiseVm.Instance.HandleAdvTreasureBoxMute(false);
                }

            }
            else if (primary.sSecPck == typeof(AdvertiseDownloadRes).ToString())
            {
                AdvertiseDownloadRes rsp = WupHelper.ByteToResp<AdvertiseDownloadRes>(primary.vData.ToArray());
                Dictionary<string, object> busData = new Dictionary<string, object>()
                { {rsp.GetType().ToString(), rsp } };
                AdvertiseVm.Instance.advProxyPlugin?.SetBusData(busData);
            }
            else if(primary.sSecPck == typeof(PopupClickReport).ToString())
            {
                PopupClickReport rsp = WupHelper.ByteToResp<PopupClickReport>(primary.vData.ToArray());

                // Click reports and manual-close notices go to the message service rather than the
                // plugin bus.
                MsgService.PostMsg(rsp);
            }
            else if (primary.sSecPck == typeof(NoticeManualClosePopup).ToString())
            {
                NoticeManualClosePopup rsp = WupHelper.ByteToResp<NoticeManualClosePopup>(primary.vData.ToArray());
                LogUtils.Log("Advertise", $"PopupRsp广告：手动关闭广告消息 sId={rsp.sId}, bIsAutoClose={rsp.bIsAutoClose}", 2);

                MsgService.PostMsg(rsp);
            }
        }

        //发送数据
        public void ToSendClient(string uri, List<byte> data, PrimaryPackType packType)
        {
            try
            {
                // Raw variant: the caller supplies the already serialized payload and the type
                // name string used for dispatch on the other side.
                PrimaryProtocol primaryProtocol = new PrimaryProtocol
                {
                    iUrl = (int)packType,
                    sSecPck = uri,
                    vData = data
                };
                //增加格式转换
                lock (objLock)
                {
                    // Messages sent while disconnected are dropped, not queued; only ads pushed
                    // through PlayAvVideo survive until a connection.
                    if (m_bPipeConnected && m_advPipeServer !=null)
                    {
                        byte[] primaryPipeData = WupHelper.RespToBytes(primaryProtocol);
                        // The envelope itself is serialized a second time, wrapping the already
                        // serialized inner payload.
                        m_advPipeServer.PushMessage(ref primaryPipeData);
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", "SeldaNo代理：" + ex.Message, 2);
            }
        }

        /// <summary>
        /// Struct variant: serializes jce into vData and derives sSecPck from its runtime type's
        /// full name.
        /// </summary>
        public void ToSendClient(JceStruct jce, PrimaryPackType packType)
        {
            try
            {
                PrimaryProtocol primaryProtocol = new PrimaryProtocol
                {
                    iUrl = (int)packType,
                    sSecPck = jce.GetType().ToString(),
                    vData = WupHelper.RespToBytes(jce).ToList()
                };
                //增加格式转换
                lock (objLock)
                {
                    if (m_bPipeConnected && m_advPipeServer != null)
                    {
                        byte[] primaryPipeData = WupHelper.RespToBytes(primaryProtocol);
                        m_advPipeServer.PushMessage(ref primaryPipeData);
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", "SeldaNo代理：" + ex.Message, 2);
            }
        }

        //关闭广告播放器进程
        public void KillVideoProcess()
        {
            try
            {
                lock (objLock)
                {
                    // The timer is stopped first so its callback cannot also kill and clear the
                    // process during this teardown.
                    StopPipeWaitTimer();
                    if (null != m_advProcess)
                        m_advProcess.Kill();
                    m_advProcess = null;
                }
            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", "SeldaNo代理：" + ex.Message, 2);
            }
        }

        
        //停止管道监控定时器
        private void StopPipeWaitTimer()
        {
            try  
            {
                lock (objLock)
                {
                    // Null-safe: before the first launch there is no timer, and the check falls
                    // back to false.
                    if (waitTimer?.Enabled ?? false)
                    {
                        waitTimer.Stop();
                    }
                }

            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", "SeldaNo代理：" + ex.Message, 2);
            }
        }
        //启动管道监控定时器
        private void StartPipeWaitTimer()
        {
            try  
            {
                lock (objLock)
                {
                    if (null == waitTimer)
                    {
                        waitTimer = new System.Timers.Timer();
                        //设置定时间隔(毫秒为单位)
                        waitTimer.Interval = 10000;
                        //设置是执行一次（false）还是一直执行(true)
                        waitTimer.AutoReset = false;
                        waitTimer.Elapsed += (object s, System.Timers.ElapsedEventArgs args) =>
                        {
                            // Rechecked when the timer fires, because a connection may arrive just
                            // as the interval ends.
                            if(!m_bPipeConnected)
                            {
                                LogUtils.Error("Advertise", "SeldaNo代理：管道超时。。。。。。。。。。。。", 2);
                                //广告子进程杀死
                                if (null != m_advProcess)
                                    m_advProcess.Kill();
                                m_advProcess = null;

                                OnPipeTimeout?.Invoke();
                            }
                        };
                    }
                    // Restarts the same timer instance, with its existing handler, on every later
                    // launch.
                    waitTimer?.Start();
                }
            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", "SeldaNo代理：" + ex.Message, 2);
            }
        }
        /// <summary>
        /// Drops the message while disconnected; otherwise decodes the window-mode struct, records
        /// its mode in AdvertiseVm, and forwards the same struct to the child.
        /// </summary>
        public void DoAWatchModeMsg(List<byte> data)
        {
            lock (objLock)
            {
                // Only this check is under the lock; the send rechecks in ToSendClient, so a
                // disconnect in between just drops the message.
                if (!m_bPipeConnected)
                {
                    return;
                }
            }
            try
            {
                AWatchMode msg = WupHelper.ByteToResp<AWatchMode>(data.ToArray());
                AdvertiseVm.Instance.SetWatchMode(msg.iWndMode);
                DoWatchModeChange(msg);
            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", "SeldaNo代理：" + ex.Message, 2);
            }
        }

        public void DoLiveVolumeChanged(double volume)
        {
            lock (objLock)
            {
                if (!m_bPipeConnected)
                {
                    return;
                }
            }

            //通知视频进程音量改变
            AdvertiseSoundInfo soundInfo = new AdvertiseSoundInfo();
            // The volume value is passed through unchanged inside an AdvertiseSoundInfo struct.
            soundInfo.Sound = volume;
            ToSendClient(soundInfo, PrimaryPackType.kSecPackTypeAdvertiseVideo);
        }

        /// <summary>
        /// Only called from NoticeVideo while objLock is held, which ToSendClient then re-enters on
        /// the same thread.
        /// </summary>
        private void DoShowAdvertisementPanel(Wup.Jce.JceStruct jce)
        {
            //开始播放第一个广告
            ToSendClient(jce, PrimaryPackType.kSecPackTypeAdvertiseVideo);
        }


        //登录开播
        public void DoBeginLiving(JceStruct jce)
        {
            // The early connected check mirrors the one in ToSendClient; without a connection the
            // struct is simply dropped.
            lock (objLock)
            {
                if (!m_bPipeConnected)
                {
                    return;
                }

            }

            ToSendClient(jce, PrimaryPackType.kSecPackTypeAdvertiseVideo);
        }
        //登录状态消息
        public void DoLoginStateChangeNotcie(string uri, List<byte> data)
        {
            lock (objLock)
            {
                // Skips sending while the pipe is down; the raw uri and bytes from the caller are
                // forwarded unchanged once it is up.
                if (!m_bPipeConnected)  //只要管道已经打通，都需要通知
                {
                    return;
                }
            }

            ToSendClient(uri, data, PrimaryPackType.kSecPackTypeAdvertiseVideo);
        }

        //窗口模式改变Jce
        private void DoWatchModeChange(JceStruct jce)
        {
            // Reached only after DoAWatchModeMsg has checked the connection and updated
            // AdvertiseVm.
            ToSendClient(jce, PrimaryPackType.kSecPackTypeAdvertiseVideo);
        }

        //通知全部窗口Hander给子进程
        private void NoticeTopWndToVideoProcess(InitializedWindow notice)
        {
            // Carries the main, top, video and tool window handles gathered in UpdateWndHandle.
            ToSendClient(notice, PrimaryPackType.kSecPackTypeAdvertiseVideo);
        }
        private void NoticePlayerPositionChange(JceStruct jce)
        {
            // Sends the LocationChangedVideoPlayer built in LocationChanged.
            ToSendClient(jce, PrimaryPackType.kSecPackTypeAdvertiseVideo);
        }

        /// <summary>
        /// Forwards a resource download completion to the child only while connected; otherwise the
        /// struct is dropped.
        /// </summary>
        public void DoResDownloadFinished(JceStruct jce)
        {
            lock (objLock)
            {
                if (!m_bPipeConnected)
                {
                    return;
                }
            }
            ToSendClient(jce, PrimaryPackType.kSecPackTypeAdvertiseVideo);
        }
        private void DoPopupHide(JceStruct jce)
        {
            // Called from HideAdv without an early connected check, so the only gate is the one
            // inside ToSendClient.
            ToSendClient(jce, PrimaryPackType.kSecPackTypeAdvertiseVideo);
        }

    }




}
