/*
 * Connects the in-process message bus to a separate helper executable through a named pipe whose
 * name carries the current process id. Ad messages from the bus are pushed onto a stack. If the
 * pipe is already connected, the newest ad is sent at once. Otherwise the executable is launched,
 * and a 10-second timer kills it if it never connects. Once a client connects, the window handles
 * and then the newest ad are sent from the UI thread. Bytes read from the pipe are decoded, queued
 * and handled by a background thread that posts the results back onto the bus. objLock guards the
 * connection flag, the child process, the ad stack and the wait timer.
 */
using BelvaTra;
using BelvaTra.Log;
using BelvaTra.MsgBus;
using BelvaTra.UI;
using BelvaTra.UI.WinFormsExtention;
using VelreNex;
using VelreNex.Applet;
using VelreNex.TeldaTix;
using VelreNex.WelriVo;
using VelreNex.NORRORIA;
using Zenterix.WatchPage.Module.Player;
using FXPipeWrapper;
using FXPipeWrapper.IO;
using Zenterix.WatchPage.Module.Voice;
using BelvaTra.Login;
using BelvaTra.Query;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Pipes;
using System.Linq;
using System.Threading;
using System.Timers;
using System.Windows;
using System.Windows.Interop;
using TafMsg;
using Wup;
using Wup.Jce;
using BelvaTra.UI.WPF;
using BelvaTra.Components;

namespace Zenterix.WatchPage.ViewModel
{
    public class AdVideoProxy
    {
        /// <summary>
        /// Lazy&lt;T&gt; with no arguments builds the instance through the public parameterless
        /// constructor on the first read of Instance.
        /// </summary>
        private static readonly Lazy<AdVideoProxy> LazyVm = new Lazy<AdVideoProxy>();

        /// <summary>
        /// C# lock is reentrant, so StopPipeWaitTimer and StartPipeWaitTimer can take it again
        /// while callers such as KillVideoProcess already hold it.
        /// </summary>
        private object objLock = new object();
        /// <summary>
        /// Set by InitProxy and used in the mutex name, the pipe name and the child's command-line
        /// argument. It stays 0 if InitProxy was never called.
        /// </summary>
        public long m_processId;
        /// <summary>
        /// Set once, so the pipe server and its reader thread are created at most once per
        /// instance, even after the child disconnects and is relaunched.
        /// </summary>
        private bool bPipeInit = false;
        private bool m_bPipeConnected = false;
        private NamedPipeServer m_advPipeServer = null;
        /// <summary>
        /// Holds messages between the pipe's message event, which adds them, and the RunPipeLogic
        /// thread, which takes them. The default backing store is a ConcurrentQueue, so messages
        /// are handled in arrival order.
        /// </summary>
        private BlockingCollection<PrimaryProtocol> m_primaryProtocols = new BlockingCollection<PrimaryProtocol>();
        public Process m_advProcess = null;
        /// <summary>
        /// A stack, so NoticeVideo always sends the most recently pushed ad. Older entries are only
        /// sent by later pops.
        /// </summary>
        public Stack<JceStruct> AdVideoList = new Stack<JceStruct>();
        System.Timers.Timer waitTimer;
        /// <summary>
        /// The ad most recently popped for sending. Position updates are suppressed while this is
        /// null.
        /// </summary>
        private JceStruct curAdVideo = null;
        public double dpiScale { get; set; } = 1.0;
        /// <summary>
        /// One-shot debounce timer that sends the last cached geometry 10 ms after the most recent
        /// non-fifth position change.
        /// </summary>
        private System.Timers.Timer _locationChangedTimer = null;
        /// <summary>
        /// Counts position changes so that every fifth one is sent immediately instead of being
        /// debounced.
        /// </summary>
        private long iCountLocationChange = 0;

        /// <summary>
        /// Sent to the child as toolWindow inside InitializedWindow.
        /// </summary>
        public IntPtr _toolWnd = IntPtr.Zero;

        internal static AdVideoProxy Instance
        {
            get { return AdVideoProxy.LazyVm.Value; }
        }
        private AdvMsgBusImpl BusImpl { get; set; }

        /// <summary>
        /// Stops the wait timer and kills any child still referenced. Exceptions are caught because
        /// one escaping a finalizer would terminate the process.
        /// </summary>
        ~AdVideoProxy()
        {
            try
            {
                StopPipeWaitTimer();
                m_advProcess?.Kill();
            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", "SeldaNo代理：" + ex.Message);
            }
        }

        /// <summary>
        /// AutoReset is false, so each Start produces exactly one Elapsed callback.
        /// </summary>
        public AdVideoProxy()
        {
            if (_locationChangedTimer == null)
            {
                _locationChangedTimer = new System.Timers.Timer(10);
                _locationChangedTimer.Enabled = false;
                _locationChangedTimer.AutoReset = false;
                _locationChangedTimer.Elapsed += _locationChangedTimer_Elapsed;
            }
        }

        /// <summary>
        /// Must run before PlayAvVideo so that m_processId is set for the pipe and launch
        /// arguments. A second call reuses BusImpl but registers it again.
        /// </summary>
        public void InitProxy()
        {
            try
            {
                m_processId = System.Diagnostics.Process.GetCurrentProcess().Id;
                if (BusImpl == null)
                {
                    BusImpl = new AdvMsgBusImpl
                    {
                        InvokeBusRecv = OnBusRecvMsg,
                    };
                }

                BusImpl.RegiserMsg();
            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", ex.Message);
            }
        }

        /// <summary>
        /// Dispatches on the runtime type name. The three types in the first branches are handled
        /// whether or not the pipe is connected. Every other type is dropped while disconnected.
        /// </summary>
        private void OnBusRecvMsg(JceStruct jce, IMsgBus bus)
        {
            try
            {
                string strType = jce.GetType().ToString();
                if (strType == typeof(AWatchMode).ToString())
                {
                    AWatchMode watchMode = WupHelper.JceToResp<AWatchMode>(jce);
                    // The mode is cached first so that later position messages carry it, and then
                    // the original message is forwarded.
                    SetWatchMode(watchMode.iWndMode);
                    DoWatchModeChange(jce);
                }
                else if (strType == typeof(TreasureBoxAdvMsg).ToString())
                {
                    TreasureBoxAdvMsg rsp = WupHelper.JceToResp<TreasureBoxAdvMsg>(jce);
                    // Stamps the cached player geometry, visibility, mode and DPI scale onto the
                    // ad so the child can place it before any position update arrives.
                    rsp.videoPosition.iLeft = iLeft;
                    rsp.videoPosition.iTop = iTop;
                    rsp.videoPosition.iVideoWidth = iVideoWidth;
                    rsp.videoPosition.iVideoHeight = iVideoHeight;
                    rsp.videoPosition.bVideoPlayerVisible = bVisible;
                    rsp.videoPosition.iWndMode = iWndMode;
                    rsp.videoPosition.dpiScale = dpiScale;
                    PlayAvVideo(rsp);
                }
                else if (strType == typeof(VelreNex.NORRORIA.SecPack.SecDownloadRsp).ToString())
                {
                    VelreNex.NORRORIA.SecPack.SecDownloadRsp rsp=WupHelper.JceToResp<VelreNex.NORRORIA.SecPack.SecDownloadRsp>(jce);
                    DoResDownloadFinished(rsp);
                }
                else
                {
                    lock (objLock)
                    {
                        if (!m_bPipeConnected)
                        {
                            return;
                        }
                    }

                    // Of the four registered types, LoginStateChangeNotcie is the only one that
                    // reaches this branch.
                    if (strType == typeof(LoginStateChangeNotcie).ToString())
                    {
                        DoLoginStateChangeNotcie(jce);
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", "SeldaNo代理：" + ex.Message);
            }
        }

        /// <summary>
        /// Push and decision happen under one lock. If two ads arrive before the child connects,
        /// both are pushed, and the connect handler sends only the second.
        /// </summary>
        public void PlayAvVideo(JceStruct rsp)
        {
            try
            {
                lock (objLock)
                {
                    AdVideoList.Push(rsp);
                    if (m_bPipeConnected)
                    {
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
                LogUtils.Error("Advertise", "SeldaNo代理：" + ex.Message);
            }
        }

        /// <summary>
        /// InitPipe runs first so the server is already listening when the child starts.
        /// </summary>
        private void RunAppletExe()
        {
            try
            {
                InitPipe();

                LogUtils.Log("Advertise", "RunAppletExe");

                Mutex existingMutex = null;
                // The launch is skipped when a mutex with this process-id-based name already
                // exists. This code only opens the mutex and never creates it.
                if (!Mutex.TryOpenExisting(string.Format("____MUTEX_SELDANO_EXE_NAMEPIPE_SB_{0}__", m_processId), out existingMutex))
                {
                    //启动exe
                    string exe = FXService.Instance.AppCurrentDirectory + "\\SeldaNo.exe";
                    LogUtils.Log("Advertise", exe);
                    // If the file is missing, nothing is launched, no timer starts, and the ad
                    // stays on the stack.
                    if (System.IO.File.Exists(exe))
                    {
                        ProcessStartInfo processStartInfo = new ProcessStartInfo()
                        {
                            FileName = exe,
                            UseShellExecute = false,
                            Arguments = string.Format("{0}", m_processId),
                        };

                        m_advProcess = Process.Start(processStartInfo);

                        LogUtils.Log("Advertise", "SeldaNo代理：启动广告视频进程");

                        // Restarting the timer makes the 10-second connect window count from this
                        // launch.
                        StopPipeWaitTimer();
                        StartPipeWaitTimer();
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", "SeldaNo代理：" + ex.Message);
            }
        }

        /// <summary>
        /// For example, a process id of 4321 gives the pipe name SeldaNoService4321. Handlers are
        /// attached before Start so that a client connecting immediately is not missed.
        /// </summary>
        private void InitPipe()
        {
            try
            {
                lock (objLock)
                {
                    if (bPipeInit)
                    {
                        return;
                    }

                    bPipeInit = true;

                    m_advPipeServer = new NamedPipeServer(string.Format("SeldaNoService{0}", m_processId), false);
                    m_advPipeServer.ClientConnected += new EventHandler(AdvPipeServer_ClientConnected);
                    m_advPipeServer.ClientDisconnected += new EventHandler(AdvPipeServer_ClientDisconnected);
                    m_advPipeServer.ServerMessage += new EventHandler<DataArgs>(AdvPipeServer_ServerMessage);

                    m_advPipeServer.Start();

                    // Starts the single consumer thread for m_primaryProtocols. bPipeInit keeps it
                    // from starting twice.
                    RunPipeLogic();
                }
            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", "SeldaNo代理：" + ex.Message);
            }
        }

        /// <summary>
        /// The cached player geometry and visibility. These are written by
        /// VideoPlayerLocationChanged and VideoPlayerVisibleChanged and read when stamping ads and
        /// when the debounce timer fires.
        /// </summary>
        public bool bVisible { get; set; }
        public int iLeft { get; set; }
        public int iTop { get; set; }
        public int iVideoWidth { get; set; }
        public int iVideoHeight { get; set; }
        public int iWndMode { get; set; }

        public bool bToolWndLoad { get; set; }

        /// <summary>
        /// Sends a position only when an ad is current and the pipe is connected. The mode and DPI
        /// scale come from the cached properties rather than from the arguments.
        /// </summary>
        public void LocationChanged(int Left, int Top, int Width, int Height, bool bVisible)
        {
            try
            {
                if (curAdVideo == null)
                {
                    return;
                }

                if (!m_bPipeConnected)
                {
                    return;
                }

                LocationChangedVideoPlayer pos = new LocationChangedVideoPlayer
                {
                    iLeft = Left,
                    iTop = Top,
                    iWidth = Width,
                    iHeight = Height,
                    bVideoPlayerVisible = bVisible,
                    iWndMode = iWndMode,
                    dpiScale = dpiScale
                };

                NoticePlayerPositionChange(pos);
            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", "SeldaNo代理：" + ex.Message);
            }
        }

        public void SetWatchMode(int wndMode)
        {
            iWndMode = wndMode;
        }

        /// <summary>
        /// Runs on a thread-pool thread. A zero or negative cached width or height means there is
        /// nothing to place, so nothing is sent.
        /// </summary>
        private void _locationChangedTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            if (iVideoWidth > 0 && iVideoHeight > 0)
            {
                AdVideoProxy.Instance.LocationChanged(iLeft, iTop, iVideoWidth, iVideoHeight, bVisible);
            }
        }

        /// <summary>
        /// Replays the cached geometry so that a visibility change goes through the same throttling
        /// path as a move.
        /// </summary>
        public void VideoPlayerVisibleChanged(bool vis)
        {
            bVisible = vis;
            VideoPlayerLocationChanged(iLeft, iTop, iVideoWidth, iVideoHeight);
        }

        /// <summary>
        /// Casting truncates toward zero, so 12.9 becomes 12. For example, calls 1 to 4 each
        /// restart the 10 ms timer, call 5 sends at once, and if the calls stop at 7, the timer
        /// sends call 7's geometry 10 ms later.
        /// </summary>
        public void VideoPlayerLocationChanged(double Left, double Top, double Width, double Height)
        {
            try
            {
                iCountLocationChange++;
                iLeft = (int)Left;
                iTop = (int)Top;
                iVideoWidth = (int)Width;
                iVideoHeight = (int)Height;

                if (iCountLocationChange % 5 == 0)
                {
                    if (iVideoWidth > 0 && iVideoHeight > 0)
                    {
                        AdVideoProxy.Instance.LocationChanged(iLeft, iTop, iVideoWidth, iVideoHeight, bVisible);
                    }
                }
                else if (_locationChangedTimer != null)
                {
                    if (curAdVideo == null)
                    {
                        return;
                    }

                    if (!m_bPipeConnected)
                    {
                        return;
                    }

                    // Stop followed by Start restarts the 10 ms countdown, so a burst of moves
                    // results in a single send.
                    _locationChangedTimer.Stop();
                    _locationChangedTimer.Start();
                }
            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", "SeldaNo代理：" + ex.Message);
            }
        }

        /// <summary>
        /// Stores the new handle and resends all window handles. The send is dropped if the pipe is
        /// not connected, and the connect handler sends the handles anyway.
        /// </summary>
        public void UpdateToolWndHandle(IntPtr toolWnd)
        {
            _toolWnd = toolWnd;
            AdVideoProxy.Instance.UpdateWndHandle();
        }

        /// <summary>
        /// Pops the newest ad and sends it. An empty stack means there is nothing to show, so the
        /// child is killed outside the lock.
        /// </summary>
        private void NoticeVideo()
        {
            try
            {
                bool kill = false;

                lock (objLock)
                {
                    curAdVideo = AdVideoList.Count > 0 ? AdVideoList.Pop() : null;
                    if (curAdVideo != null)
                    {
                        DoShowAdvertisementPanel(curAdVideo);
                    }
                    else
                    {
                        kill = true;
                    }
                }

                if (kill)
                {
                    KillVideoProcess();
                }
            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", "SeldaNo代理：" + ex.Message);
            }
        }

        /// <summary>
        /// Only decodes and enqueues, so the pipe's event thread is not held up by handling. A null
        /// decode result is discarded.
        /// </summary>
        private void AdvPipeServer_ServerMessage(object sender, DataArgs e)
        {
            try
            {
                var tmp = WupHelper.ByteToResp<PrimaryProtocol>(e.byteBuf);
                if (tmp != null)
                {
                    m_primaryProtocols.Add(tmp);
                }
            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", "SeldaNo代理：" + ex.Message);
            }
        }

        /// <summary>
        /// Clears the flag and forgets the process without killing it, so the next PlayAvVideo
        /// takes the launch path again. InitPipe then returns early because the server already
        /// exists.
        /// </summary>
        private void AdvPipeServer_ClientDisconnected(object sender, EventArgs e)
        {
            try
            {
                lock (objLock)
                {
                    m_bPipeConnected = false;
                    m_advProcess = null;
                }
            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", "SeldaNo代理：" + ex.Message);
            }
        }

        /// <summary>
        /// Sets the flag and stops the wait timer under the lock, then moves to the UI thread.
        /// There the window handles are sent before the ad, and a failure while sending handles is
        /// logged without preventing the ad from being sent.
        /// </summary>
        private void AdvPipeServer_ClientConnected(object sender, EventArgs e)
        {
            try
            {
                lock (objLock)
                {
                    m_bPipeConnected = true;
                    StopPipeWaitTimer();
                }

                Helper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        UpdateWndHandle();
                    }
                    catch (Exception ex)
                    {
                        LogUtils.Error("Advertise", "SeldaNo代理：" + ex.Message);
                    }

                    NoticeVideo();
                });
            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", "SeldaNo代理：" + ex.Message);
            }
        }

        /// <summary>
        /// Collects the main, top, video and tool window handles into one message. The connect
        /// handler runs this on the UI thread.
        /// </summary>
        public void UpdateWndHandle()
        {
            var mainWnd = new WindowInteropHelper(FXService.Instance.GetMainWnd());
            var topWnd = new WindowInteropHelper(FXService.Instance.GetTopWnd());
            InitializedWindow wnd = new InitializedWindow
            {
                mainWindow = mainWnd.Handle,
                topWindow = topWnd.Handle,
                videoWindow = (IntPtr)PlayerVM.Instance.handle,
                toolWindow = _toolWnd
            };
            NoticeTopWndToVideoProcess(wnd);
        }

        /// <summary>
        /// 管道消息循环
        /// </summary>
        private void RunPipeLogic()
        {
            // Loops for the life of the process. IsBackground keeps this thread from holding the
            // process open at exit.
            Thread t = new Thread(new ThreadStart(() =>
            {
                try
                {
                    while (true)
                    {
                        // Messages whose iUrl is anything other than 1014 are taken from the queue
                        // and discarded.
                        PrimaryProtocol tmp;
                        // A timeout of -1 blocks until an item arrives. An exception from one
                        // message is logged, and later messages are still handled.
                        if (m_primaryProtocols.TryTake(out tmp, -1))
                        {
                            if (tmp.iUrl == 1014)//广告
                            {
                                try
                                {
                                    DoTypeAdVideo(ref tmp);
                                }
                                catch (Exception ex)
                                {
                                    LogUtils.Error("Advertise", "SeldaNo代理：" + ex.Message);
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogUtils.Error("Advertise", "SeldaNo代理：" + ex.Message);
                }
            }));
            t.IsBackground = true;
            t.Start();
        }

        /// <summary>
        /// Wraps the payload with its type name in sSecPck so the receiver can choose a decoder,
        /// which is the same scheme DoTypeAdVideo reads. When the pipe is disconnected, the message
        /// is dropped without being queued.
        /// </summary>
        public void ToSendClient(JceStruct jce, PrimaryPackType packType)
        {
            try
            {
                var stPrimaryProtocol = new PrimaryProtocol
                {
                    iUrl = (int)packType,
                    sSecPck = (jce.GetType().ToString()),
                    vData = WupHelper.RespToBytes(jce).ToList()
                };

                // Sending under the lock serializes pushes from the UI thread, the timer thread
                // and the bus callbacks.
                lock (objLock)
                {
                    if (m_bPipeConnected && m_advPipeServer != null)
                    {
                        var reqBytes = WupHelper.RespToBytes(stPrimaryProtocol);
                        m_advPipeServer.PushMessage(ref reqBytes);
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", "SeldaNo代理：" + ex.Message);
            }
        }

        /// <summary>
        /// Stops the wait timer and kills and forgets the child. m_bPipeConnected is left as it is,
        /// because only the disconnect handler clears it.
        /// </summary>
        public void KillVideoProcess()
        {
            try
            {
                lock (objLock)
                {
                    StopPipeWaitTimer();
                    m_advProcess?.Kill();
                    m_advProcess = null;
                }
            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", "SeldaNo代理：" + ex.Message);
            }
        }

        /// <summary>
        /// The timer is stopped only if it exists and is running.
        /// </summary>
        private void StopPipeWaitTimer()
        {
            try
            {
                lock (objLock)
                {
                    if (waitTimer != null && waitTimer.Enabled)
                    {
                        waitTimer.Stop();
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", "SeldaNo代理：" + ex.Message);
            }
        }

        /// <summary>
        /// The timer is created once with a 10 000 ms (10-second) one-shot interval. Each Start
        /// begins a fresh 10-second window.
        /// </summary>
        private void StartPipeWaitTimer()
        {
            try
            {
                lock (objLock)
                {
                    if (waitTimer == null)
                    {
                        waitTimer = new System.Timers.Timer();
                        waitTimer.Interval = 10000;

                        waitTimer.AutoReset = false;
                        waitTimer.Elapsed += new ElapsedEventHandler((s, args) =>
                        {
                            // If the child still has not connected when the timer fires, it is
                            // killed and forgotten so that a later PlayAvVideo can launch it
                            // again.
                            if (!m_bPipeConnected)
                            {
                                LogUtils.Error("Advertise", "SeldaNo代理：管道超时。。。。。。。。。。。。");
                                m_advProcess?.Kill();
                                m_advProcess = null;
                            }
                        });
                    }

                    waitTimer?.Start();
                }
            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", "SeldaNo代理：" + ex.Message);
            }
        }

        /// <summary>
        /// Sends the volume to the child as an AdvertiseSoundInfo.
        /// </summary>
        public void DoLiveVolumeChanged(double volume)
        {
            AdvertiseSoundInfo sound = new AdvertiseSoundInfo();
            sound.Sound = volume;
            ToSendClient(sound, PrimaryPackType.kSecPackTypeAdvertiseVideo);
        }
        /// <summary>
        /// These wrappers all use the same pack type. The receiver tells them apart by the payload
        /// type name that ToSendClient stores.
        /// </summary>
        private void DoShowAdvertisementPanel(JceStruct jce)
        {
            ToSendClient(jce, PrimaryPackType.kSecPackTypeAdvertiseVideo);
        }

        public void DoBeginLiving(JceStruct jce)
        {
            ToSendClient(jce, PrimaryPackType.kSecPackTypeAdvertiseVideo);
        }

        private void DoLoginStateChangeNotcie(JceStruct jce)
        {
            ToSendClient(jce, PrimaryPackType.kSecPackTypeAdvertiseVideo);
        }

        private void DoWatchModeChange(JceStruct jce)
        {
            ToSendClient(jce, PrimaryPackType.kSecPackTypeAdvertiseVideo);
        }
        private void NoticeTopWndToVideoProcess(InitializedWindow notice)
        {
            ToSendClient(notice, PrimaryPackType.kSecPackTypeAdvertiseVideo);
        }

        private void NoticePlayerPositionChange(JceStruct jce)
        {
            ToSendClient(jce, PrimaryPackType.kSecPackTypeAdvertiseVideo);
        }

        private void DoResDownloadFinished(JceStruct jce)
        {
            ToSendClient(jce, PrimaryPackType.kSecPackTypeAdvertiseVideo);
        }

        /// <summary>
        /// Decodes vData by matching sSecPck against five type names and posts the result to the
        /// bus. Unknown names are ignored, and a null BusImpl means nothing is posted.
        /// </summary>
        private void DoTypeAdVideo(ref PrimaryProtocol primary)
        {
            if (primary.sSecPck == typeof(AdvertiseLandingMsg).ToString())
            {
                AdvertiseLandingMsg rsp = WupHelper.ByteToResp<AdvertiseLandingMsg>(primary.vData.ToArray());
                BusImpl?.PostMsg(rsp);
            }
            else if (primary.sSecPck == typeof(AdvertiseTrackNotice).ToString())
            {
                AdvertiseTrackNotice rsp = WupHelper.ByteToResp<AdvertiseTrackNotice>(primary.vData.ToArray());
                BusImpl?.PostMsg(rsp);
            }
            else if (primary.sSecPck == typeof(GetNextVedioReq).ToString())
            {
                GetNextVedioReq rsp = WupHelper.ByteToResp<GetNextVedioReq>(primary.vData.ToArray());
                BusImpl?.PostMsg(rsp);

            }
            else if (primary.sSecPck == typeof(OpenLiveRoomSoundMsg).ToString())
            {
                OpenLiveRoomSoundMsg rsp = WupHelper.ByteToResp<OpenLiveRoomSoundMsg>(primary.vData.ToArray());
                BusImpl?.PostMsg(rsp);
            }
            else if (primary.sSecPck == typeof(AdvertiseDownloadRes).ToString())
            {
                AdvertiseDownloadRes rsp = WupHelper.ByteToResp<AdvertiseDownloadRes>(primary.vData.ToArray());
                BusImpl?.PostMsg(rsp);
            }
        }
    }

    /// <summary>
    /// AllRegisters lists the four type names this bus handler subscribes to, and each one matches
    /// a branch of OnBusRecvMsg.
    /// </summary>
    class AdvMsgBusImpl : IMsgBus
    {
        public override System.Collections.Generic.List<string> AllRegisters()
        {
            return new List<string>
                {
                    typeof(AWatchMode).ToString(),
                    typeof(TreasureBoxAdvMsg).ToString(),
                    typeof(LoginStateChangeNotcie).ToString(),
                    typeof(VelreNex.NORRORIA.SecPack.SecDownloadRsp).ToString()
                };
        }

        /// <summary>
        /// Exceptions from the callback are swallowed so that they never reach the bus's own
        /// dispatch.
        /// </summary>
        public override void BusRecv(JceStruct jce, IMsgBus sender)
        {
            try
            {
                InvokeBusRecv?.Invoke(jce, sender);
            }
            catch
            {
            }
        }
    }
}
