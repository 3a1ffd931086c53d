/*
 * Runs a separate ad video process and relays advertisement messages to it over a named pipe.
 * InitProxy subscribes to bus messages. When an ad arrives, the proxy sends it down the pipe if a
 * client is connected; otherwise it starts the pipe server and launches the child. On connecting,
 * the child is sent the main and top window handles and then the stored ad. Frames from the child
 * go into a blocking queue, and a background thread posts recognised requests back to the bus. One
 * lock guards the connection flag, process handle and timer, and a 10 second timer kills a child
 * that never connects.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO.Pipes;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Threading;
using BelvaTra;
using BelvaTra.Log;
using BelvaTra.MsgBus;
using BelvaTra.UI;
using Wup;
using System.Windows.Interop;
using System.Windows;
using FXPipeWrapper;
using FXPipeWrapper.IO;
using System.Timers;
using Wup.Jce;
using VelreNex.TeldaTix;
using VelreNex.Applet;
using VelreNex.NORRORIA;
using VelreNex.WelriVo;
using BelvaTra.Login;
using VelreNex.NORRORIA.SecPack;

namespace Zenterix.ExtraBoxs.Module.NewTreasureBox.Advertise
{
    public class AdVideoProxy
    {
        /// <summary>
        /// Lazy creates the single instance on first access to Instance. Its default mode lets only
        /// one thread run the constructor.
        /// </summary>
        private static readonly Lazy<AdVideoProxy> LazyVm = new Lazy<AdVideoProxy>();

        internal static AdVideoProxy Instance
        {
            get
            {
                return AdVideoProxy.LazyVm.Value;
            }
        }

        /// <summary>
        /// Serializes access to the connection flag, the process handle, the wait timer and the
        /// one-time pipe setup across the bus callback, the pipe handlers and the public methods.
        /// </summary>
        object objLock = new object();

        private bool bPipeInit = false;
        private bool m_bPipeConnected = false;
        public long m_processId = 0;
        private NamedPipeServer m_advPipeServer = null;
        public Process m_advProcess = null;
        /// <summary>
        /// Filled by the pipe message handler and drained by the RunPipeLogic thread, so decoding
        /// and bus posting happen off the pipe event.
        /// </summary>
        BlockingCollection<PrimaryProtocol> m_primaryProtocols = new BlockingCollection<PrimaryProtocol>();
        private AdvMsgBusImpl BusImpl { get; set; } = null;
        private System.Timers.Timer waitTimer;
        /// <summary>
        /// Holds the last advertisement from the bus so it can be sent once the child connects,
        /// since an ad may arrive before any pipe exists.
        /// </summary>
        JceStruct curAdVideo;

        #region dispose func

        /// <summary>
        /// Stops the connect timer and tries to kill any child still held when the proxy is
        /// finalized. Errors are only logged.
        /// </summary>
        ~AdVideoProxy()
        {
            try {
                StopPipeWaitTimer();
                m_advProcess?.Kill();
            }
            catch(Exception ex) {
                LogUtils.Error("SeldaNo", ex.Message);
            }
        }

        #endregion

        /// <summary>
        /// Records this process id, which names the pipe and mutex and is passed to the child. It
        /// then wires OnBusRecvMsg into a bus object, created on the first call only, and registers
        /// it.
        /// </summary>
        public void InitProxy()
        {
            try {
                m_processId = System.Diagnostics.Process.GetCurrentProcess().Id;
                if (BusImpl == null) {
                    BusImpl = new AdvMsgBusImpl {
                        InvokeBusRecv = new Action<JceStruct, IMsgBus>(OnBusRecvMsg)
                    };
                }
                BusImpl.RegiserMsg();
            }
            catch(Exception ex) {
                LogUtils.Error("SeldaNo", ex.Message);
            }
        }

        /// <summary>
        /// Dispatches by comparing full type names. An ad is stored and played at once. Other types
        /// are dropped while no pipe is connected. When connected, a login state change kills the
        /// child and a watch mode change is forwarded to it.
        /// </summary>
        void OnBusRecvMsg(JceStruct jce, IMsgBus bus)
        {
            try {
                
                var reqType = jce.GetType().ToString();

                if (reqType == typeof(GetAdvertisementMsg).ToString()) {
                    curAdVideo = jce;
                    PlayAvVideo();
                }
                else {

                    lock (objLock) {
                        if(m_bPipeConnected == false) {
                            return;
                        }
                    }

                    if (reqType == typeof(LoginStateChangeNotcie).ToString()) {
                        this.KillVideoProcess();
                    }
                    else if (reqType == typeof(AWatchMode).ToString()) {
                        this.DoWatchModeChange(jce);
                    }
                }
            }
            catch (Exception ex) {
                LogUtils.Error("SeldaNo", ex.Message);
            }
        }

        /// <summary>
        /// Choosing under the lock keeps a connect or disconnect from changing the flag between the
        /// check and the action. When not connected, the ad is sent later by the connect handler.
        /// </summary>
        void PlayAvVideo()
        {
            try {
                lock (objLock) {
                    if (m_bPipeConnected) {
                        NoticeVideo();
                    }
                    else {
                        RunAppletExe();
                    }
                }
            }
            catch (Exception ex) {
                LogUtils.Error("SeldaNo", ex.Message);
            }
        }

        /// <summary>
        /// Creates the pipe server before starting the child, so the child has something to connect
        /// to. If the named mutex for this process id can be opened, no new process is started.
        /// Otherwise SeldaNo.exe from the application directory is started with the process id as
        /// its argument.
        /// </summary>
        void RunAppletExe()
        {
            try {
                InitPipe();

                Mutex m_mtx = null;
                // For a host process id of 4242, this probes a mutex name ending in _4242__, and
                // InitPipe serves the pipe SeldaNoService4242.
                if (Mutex.TryOpenExisting(string.Format("____MUTEX_SELDANO_EXE_NAMEPIPE_SB_{0}__", m_processId), out m_mtx) == false) {
                    var videoPath = FXService.Instance.AppCurrentDirectory + "\\SeldaNo.exe";
                    if (File.Exists(videoPath)) {
                        var startInfo = new ProcessStartInfo {
                            FileName = videoPath,
                            UseShellExecute = false,
                            Arguments = string.Format("{0}", m_processId),
                        };
                        m_advProcess = Process.Start(startInfo);
                        LogUtils.Log("SeldaNo", "启动广告视频进程");
                        // Stopping before starting restarts the countdown, so each launch gets a
                        // full 10 seconds to connect.
                        StopPipeWaitTimer();
                        StartPipeWaitTimer();
                    }
                }
            }
            catch (Exception ex) {
                LogUtils.Error("SeldaNo", ex.Message);
            }
        }

        /// <summary>
        /// Runs at most once per proxy through bPipeInit. Handlers are attached before Start, and
        /// the consumer thread is started with the server. Because the flag is set before the
        /// server is built, a failed construction is not retried.
        /// </summary>
        void InitPipe()
        {
            try {
                lock (objLock) {
                    if (bPipeInit) return;
                    bPipeInit = true;
                    m_advPipeServer = new NamedPipeServer(string.Format("SeldaNoService{0}", m_processId));
                    m_advPipeServer.ClientConnected += AdvPipeServer_ClientConnected;
                    m_advPipeServer.ClientDisconnected += AdvPipeServer_ClientDisconnected;
                    m_advPipeServer.ServerMessage += AdvPipeServer_ServerMessage;
                    m_advPipeServer.Start();
                    RunPipeLogic();
                }
            }
            catch (Exception ex) {
                LogUtils.Error("SeldaNo", ex.Message);
            }
        }

        /// <summary>
        /// With no stored ad there is nothing to show, so the child is killed.
        /// </summary>
        private void NoticeVideo()
        {
            try {
                if (curAdVideo == null) {
                    KillVideoProcess();
                    return;
                }
                DoShowAdvertisementPanel(curAdVideo);
            }
            catch(Exception ex) {
                LogUtils.Error("SeldaNo", ex.Message);
            }
        }

        /// <summary>
        /// Decodes each pipe frame as a PrimaryProtocol and queues it. Null results are dropped,
        /// and decode errors are logged without affecting later frames.
        /// </summary>
        private void AdvPipeServer_ServerMessage(object sender, DataArgs e)
        {
            try {
                var primary = WupHelper.ByteToResp<PrimaryProtocol>(e.byteBuf);
                if(primary != null) {
                    m_primaryProtocols.Add(primary);
                }
            } 
            catch(Exception ex) {
                LogUtils.Error("SeldaNo", ex.Message);
            }
        }

        /// <summary>
        /// Clearing the flag makes later non-ad messages drop, and the next ad relaunches the
        /// child. The process handle is released without killing the process.
        /// </summary>
        private void AdvPipeServer_ClientDisconnected(object sender, EventArgs e)
        {
            try {
                lock (objLock) {
                    m_bPipeConnected = false;
                    m_advProcess = null;
                }
            }
            catch(Exception ex) {
                LogUtils.Error("SeldaNo", ex.Message);
            }
        }

        /// <summary>
        /// Stops the timeout under the lock. Then, via Helper.InvokeOnUIAsync, it sends the window
        /// handles first and the stored ad second. If sending the handles fails, the error is
        /// logged and the ad is still sent.
        /// </summary>
        private void AdvPipeServer_ClientConnected(object sender, EventArgs e)
        {
            try {
                lock (objLock) {
                    m_bPipeConnected = true;
                    this.StopPipeWaitTimer();
                }
                Helper.InvokeOnUIAsync(() => {
                    try {
                        var mainLiveWnd = new WindowInteropHelper(FXService.Instance.GetMainWnd());
                        var topWnd = new WindowInteropHelper(FXService.Instance.GetTopWnd());
                        var topNotice = new InitializedWindow() {
                            mainWindow = mainLiveWnd.Handle,
                            topWindow = topWnd.Handle,
                        };
                        this.NoticeTopWndToVideoProcess(topNotice);
                    }
                    catch(Exception ex) {
                        LogUtils.Error("SeldaNo", ex.Message);
                    }
                    NoticeVideo();

                });
            }
            catch(Exception ex) {
                LogUtils.Error("SeldaNo", ex.Message);
            }
        }

        /// <summary>
        /// Endless consumer loop; TryTake with -1 blocks until an item arrives. An exception from
        /// one message is logged, and later messages are still handled.
        /// </summary>
        void RunPipeLogic()
        {
            // IsBackground lets the application exit while this thread is blocked on the queue.
            var m_thread = new Thread((ThreadStart)(() => {
                try {
                    while (true) {
                        PrimaryProtocol msgType;
                        if (m_primaryProtocols.TryTake(out msgType, -1)) {
                            // Frames with any other iUrl are taken from the queue and discarded.
                            if ((PrimaryPackType)msgType.iUrl == PrimaryPackType.kSecPackTypeAdvertiseVideo) {
                                try {
                                    DoTypeAdVideo(ref msgType);
                                }
                                catch (Exception ex) {
                                    LogUtils.Error("SeldaNo", ex.Message);
                                }
                            }
                        }
                    }
                }
                catch (Exception ex) {
                    LogUtils.Error("SeldaNo", ex.Message);
                }

            })) { IsBackground = true };
            m_thread.Start();
        }

        /// <summary>
        /// Wraps any Jce struct in a PrimaryProtocol, with the struct's full type name in sSecPck
        /// so the receiver can pick a decoder. The message is serialized before the lock but pushed
        /// only while connected; otherwise it is discarded, not queued.
        /// </summary>
        public void ToSendClient(JceStruct jce, PrimaryPackType packType)
        {
            try {
                var primary = new PrimaryProtocol {
                    iUrl = (int)packType,
                    sSecPck = jce.GetType().ToString(), 
                    vData = WupHelper.RespToBytes(jce).ToList()
                };
                lock (objLock) {
                    if(m_bPipeConnected && m_advPipeServer != null) {
                        Byte[] del_net = WupHelper.RespToBytes<PrimaryProtocol>(primary);
                        m_advPipeServer.PushMessage(ref del_net);
                    }
                }
            }
            catch (Exception ex) {
                LogUtils.Error("SeldaNo", ex.Message);
            }
        }

        /// <summary>
        /// Stops the connect timer, then kills and forgets the child. The connection flag is reset
        /// only by the disconnect handler.
        /// </summary>
        public void KillVideoProcess()
        {
            try {
                lock (objLock) {
                    StopPipeWaitTimer();
                    m_advProcess?.Kill();
                    m_advProcess = null;
                }
            }
            catch(Exception ex) {
                LogUtils.Error("SeldaNo", ex.Message);
            }
        }

        private void StopPipeWaitTimer()
        {
            try {
                lock (objLock) {
                    if (waitTimer != null && waitTimer.Enabled) {
                        waitTimer.Stop();
                    }
                }
            }
            catch (Exception ex) {
                LogUtils.Error("SeldaNo", ex.Message);
            }
        }

        /// <summary>
        /// Creates the timer once and reuses it. It fires once, 10000 ms after Start; if the pipe
        /// is still unconnected, it kills and forgets the child. A connection before then stops it.
        /// </summary>
        private void StartPipeWaitTimer()
        {
            try {
                lock (objLock) {
                    if (waitTimer == null) {
                        waitTimer = new System.Timers.Timer();
                        waitTimer.Interval = 10000;                   //定时10S，如果视频进程启动后10内没有成功连上管道，则杀进程。
                        waitTimer.AutoReset = false;                //设置是执行一次（false）还是一直执行(true)
                        waitTimer.Elapsed += new System.Timers.ElapsedEventHandler((s, args) => {
                            if (m_bPipeConnected == false) {
                                LogUtils.Error("SeldaNo", "管道超时。。。。。。。。。。。。");
                                m_advProcess?.Kill();
                                m_advProcess = null;
                            }
                        });
                    }
                    waitTimer?.Start(); 
                }
            }
            catch (Exception ex) {
                LogUtils.Error("SeldaNo", ex.Message);
            }
        }

        #region 推POP 播声光

        /// <summary>
        /// All three outbound paths use the same pack type. The child tells them apart by the type
        /// name in sSecPck.
        /// </summary>
        private void DoShowAdvertisementPanel(JceStruct jce)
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
        #endregion

        #region 处理广告视频进程发来的打底包请求

        /// <summary>
        /// Runs on the consumer thread. A GetNextVedioReq or an AdvertiseTrackNotice is decoded
        /// from vData and posted to the bus. Any other type name is ignored.
        /// </summary>
        void DoTypeAdVideo(ref PrimaryProtocol primary)
        {
            if (primary.sSecPck == typeof(GetNextVedioReq).ToString()) {
                var req = WupHelper.ByteToResp<GetNextVedioReq>(primary.vData.ToArray());
                this.BusImpl?.PostMsg(req);
            }
            else if(primary.sSecPck == typeof(AdvertiseTrackNotice).ToString()) {
                var req = WupHelper.ByteToResp<AdvertiseTrackNotice>(primary.vData.ToArray());
                this.BusImpl?.PostMsg(req);
            }
        }

        #endregion
    }
}
