/*
 * Bridges ad-video requests from the message bus to a separate helper executable over a named
 * pipe. After InitProxy registers on the bus, a GetAdvertisementMsg is stored. If a client is
 * already connected, the message is sent over the pipe. If not, the pipe server starts and the
 * executable is launched with this process's id. When the client connects, the main and top window
 * handles are sent first, then the stored ad. Pipe bytes are decoded into PrimaryProtocol, queued,
 * and drained by one background thread that reposts next-video requests and track notices to the
 * bus. objLock guards the connection flag, the process handle and the timer.
 */
using FXPipeWrapper;
using FXPipeWrapper.IO;
using BelvaTra;
using BelvaTra.Log;
using BelvaTra.MsgBus;
using VelreNex.Applet;
using VelreNex.TeldaTix;
using VelreNex.WelriVo;
using VelreNex.NORRORIA;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Timers;
using System.Windows;
using System.Windows.Interop;
using BelvaTra.Login;
using BelvaTra.UI;
using Wup;
using Wup.Jce;
// ReSharper disable RedundantDefaultMemberInitializer
// ReSharper disable SimpleSelector

namespace Zenterix.ExtraBoxs.Module.TreasureBox.Advertise
{
    /// <summary>
    /// Holds one shared proxy; its pipe server, reader thread and wait timer are each created at
    /// most once.
    /// </summary>
    public class AdVideoProxy
    {
        internal static AdVideoProxy Instance => LazyVm.Value;
        private static readonly Lazy<AdVideoProxy> LazyVm = new Lazy<AdVideoProxy>();


        /// <summary>
        /// Set by InitProxy and used to build the pipe name, the mutex name and the helper's
        /// command-line argument, so InitProxy must run before any ad is requested.
        /// </summary>
        public long m_processId;
        private AdvMsgBusImpl BusImpl { get; set; }
        private object objLock = new object();
        /// <summary>
        /// Once set it is never cleared, so a disconnect leaves the pipe server and reader thread
        /// running for the next launch.
        /// </summary>
        private bool bPipeInit = false;
        /// <summary>
        /// Written by the connect and disconnect handlers; when false, ToSendClient drops outgoing
        /// messages and OnBusRecvMsg ignores everything except GetAdvertisementMsg.
        /// </summary>
        private bool m_bPipeConnected = false;
        private NamedPipeServer m_advPipeServer;
        public Process m_advProcess;
        /// <summary>
        /// Hands decoded messages from the pipe event to the reader thread started in RunPipeLogic.
        /// </summary>
        private BlockingCollection<PrimaryProtocol> m_primaryProtocols = new BlockingCollection<PrimaryProtocol>();
        /// <summary>
        /// Created on first start and then reused; its Elapsed handler is attached only once.
        /// </summary>
        private System.Timers.Timer waitTimer;

        /// <summary>
        /// 保存要发送的广告视频
        /// </summary>
        private JceStruct curAdVideo;

        /// <summary>
        /// Kills the helper process if the proxy is collected while one is still referenced; errors
        /// are only logged.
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
                LogUtils.Error("SeldaNo", ex.Message);
            }
        }

        /// <summary>
        /// The ??= creates the bus handler only on the first call.
        /// </summary>
        public void InitProxy()
        {
            try
            {
                m_processId = Process.GetCurrentProcess().Id;

                BusImpl ??= new AdvMsgBusImpl { InvokeBusRecv = OnBusRecvMsg };
                BusImpl.RegiserMsg();
            }
            catch (Exception ex)
            {
                LogUtils.Error("SeldaNo", ex.Message);
            }
        }

        /// <summary>
        /// Messages are matched by full type name, which must equal the strings AdvMsgBusImpl
        /// registers.
        /// </summary>
        private void OnBusRecvMsg(JceStruct jce, IMsgBus bus)
        {
            try
            {
                string strType = jce.GetType().ToString();
                if (strType == typeof(GetAdvertisementMsg).ToString())
                {
                    curAdVideo = jce;
                    PlayAvVideo();
                }
                else
                {
                    lock (objLock)
                    {
                        // Login-state and watch-mode messages matter only to a running helper, so
                        // they are dropped when no client is connected.
                        if (!m_bPipeConnected) return;
                    }

                    if (strType == typeof(LoginStateChangeNotcie).ToString())
                    {
                        KillVideoProcess();
                    }
                    else if (strType == typeof(AWatchMode).ToString())
                    {
                        DoWatchModeChange(jce);
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtils.Error("SeldaNo", ex.Message);
            }
        }

        private void PlayAvVideo()
        {
            try
            {
                // InitPipe and the timer methods lock objLock again; Monitor is re-entrant on the
                // same thread, so this does not block.
                lock (objLock)
                {
                    //已启用，通知出现
                    if (m_bPipeConnected)
                    {
                        NoticeVideo();
                    }
                    else //未启用，启动程序
                    {
                        RunAppletExe();
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtils.Error("SeldaNo", ex.Message);
            }
        }

        private void RunAppletExe()
        {
            try
            {
                //启用管道
                InitPipe();

                Mutex mx = null;
                // The name includes the host process id, e.g. pid 4242 gives a name ending in
                // "_4242__". If a mutex with this name exists, no process is started and no timer
                // is armed, but the pipe server started above stays open.
                string mutexName = $"____MUTEX_SELDANO_EXE_NAMEPIPE_SB_{m_processId}__";
                if (!Mutex.TryOpenExisting(mutexName, out mx))
                {
                    // If the executable is missing from the application directory, nothing is
                    // launched and no timeout is set.
                    string cmd = FXService.Instance.AppCurrentDirectory + "\\SeldaNo.exe";
                    if (File.Exists(cmd))
                    {
                        ProcessStartInfo start = new ProcessStartInfo
                        {
                            FileName = cmd,
                            UseShellExecute = false,
                            Arguments = $"{m_processId}",
                        };

                        m_advProcess = Process.Start(start);
                        LogUtils.Log("SeldaNo", "启动广告视频进程");

                        // Stopping before starting restarts the full 10-second window for this
                        // launch.
                        StopPipeWaitTimer();
                        StartPipeWaitTimer();
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtils.Error("SeldaNo", ex.Message);
            }
        }

        private void InitPipe()
        {
            try
            {
                lock (objLock)
                {
                    if (bPipeInit) return;
                    bPipeInit = true;

                    // Pipe name is "SeldaNoService" plus the process id, e.g.
                    // "SeldaNoService4242". Handlers are attached before Start, so events raised
                    // right after starting reach them.
                    m_advPipeServer = new NamedPipeServer($"SeldaNoService{m_processId}");
                    m_advPipeServer.ClientConnected += AdvPipeServer_ClientConnected;
                    m_advPipeServer.ClientDisconnected += AdvPipeServer_ClientDisconnected;
                    m_advPipeServer.ServerMessage += AdvPipeServer_ServerMessage;
                    m_advPipeServer.Start();

                    RunPipeLogic();
                }
            }
            catch (Exception ex)
            {
                LogUtils.Error("SeldaNo", ex.Message);
            }
        }

        private void NoticeVideo()
        {
            try
            {
                // With no stored ad, the connected helper has nothing to show and is killed.
                if (curAdVideo == null)
                {
                    KillVideoProcess();
                    return;
                }

                DoShowAdvertisementPanel(curAdVideo);
            }
            catch (Exception ex)
            {
                LogUtils.Error("SeldaNo", ex.Message);
            }
        }

        /// <summary>
        /// 处理服务器来的消息处理
        /// </summary>
        /// <param name="sender">发送者</param>
        /// <param name="e">参数</param>
        private void AdvPipeServer_ServerMessage(object sender, DataArgs e)
        {
            try
            {
                // Payloads that decode to null are skipped and not queued.
                PrimaryProtocol recvIpcDataHeader = WupHelper.ByteToResp<PrimaryProtocol>(e.byteBuf);
                if (recvIpcDataHeader != null)
                {
                    m_primaryProtocols.Add(recvIpcDataHeader);
                }
            }
            catch (Exception ex)
            {
                LogUtils.Error("SeldaNo", ex.Message);
            }
        }

        /// <summary>
        /// 处理管道断开
        /// </summary>
        /// <param name="sender">发送者</param>
        /// <param name="e">参数</param>
        private void AdvPipeServer_ClientDisconnected(object sender, EventArgs e)
        {
            try
            {
                lock (objLock)
                {
                    m_bPipeConnected = false;
                    // The process reference is dropped without killing it. The next
                    // GetAdvertisementMsg sees no connection and goes through RunAppletExe, which
                    // reuses the existing pipe server.
                    m_advProcess = null;
                }
            }
            catch (Exception ex)
            {
                LogUtils.Error("SeldaNo", ex.Message);
            }
        }

        /// <summary>
        /// 处理管道连接成功
        /// </summary>
        /// <param name="sender">发送者</param>
        /// <param name="e">参数</param>
        private void AdvPipeServer_ClientConnected(object sender, EventArgs e)
        {
            try
            {
                lock (objLock)
                {
                    // Marking the client as connected before the timer fires means the 10-second
                    // timeout will not kill the helper.
                    m_bPipeConnected = true;
                    StopPipeWaitTimer();
                }

                // Window handles are read on the UI thread. The InitializedWindow message is sent
                // before NoticeVideo, so the helper gets the handles ahead of the ad. If sending
                // the handles fails, the error is logged and the ad is still sent.
                BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        WindowInteropHelper mainInct = new WindowInteropHelper(FXService.Instance.GetMainWnd());
                        WindowInteropHelper topInct = new WindowInteropHelper(FXService.Instance.GetTopWnd());
                        InitializedWindow notice = new InitializedWindow
                        {
                            mainWindow = mainInct.Handle,
                            topWindow = topInct.Handle
                        };

                        NoticeTopWndToVideoProcess(notice);
                    }
                    catch (Exception ex)
                    {
                        LogUtils.Error("SeldaNo", ex.Message);
                    }

                    NoticeVideo();
                });
            }
            catch (Exception ex)
            {
                LogUtils.Error("SeldaNo", ex.Message);
            }
        }

        private void RunPipeLogic()
        {
            // A background thread, so it does not keep the application alive. It loops forever,
            // and only packets whose iUrl is the advertise-video type are processed; others are
            // discarded.
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        // A timeout of -1 blocks until an item arrives; an exception from one
                        // message is logged, and later messages are still handled.
                        if (m_primaryProtocols.TryTake(out PrimaryProtocol primary, -1))
                        {
                            if (primary.iUrl == (int)PrimaryPackType.kSecPackTypeAdvertiseVideo)
                            {
                                try
                                {
                                    DoTypeAdVideo(ref primary);
                                }
                                catch (Exception ex)
                                {
                                    LogUtils.Error("SeldaNo", ex.Message);
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogUtils.Error("SeldaNo", ex.Message);
                }
            })
            { IsBackground = true }.Start();
        }

        public void ToSendClient(JceStruct jce, PrimaryPackType packType)
        {
            try
            {
                // The envelope carries the pack type, the payload's full type name (DoTypeAdVideo
                // decodes by the same rule) and the payload's serialized bytes.
                var data = new PrimaryProtocol
                {
                    iUrl = (int)packType,
                    sSecPck = jce.GetType().ToString(),
                    vData = WupHelper.RespToBytes(jce).ToList()
                };

                lock (objLock)
                {
                    // The envelope is built outside the lock; it is pushed only while a client is
                    // connected, otherwise it is silently dropped.
                    if (m_bPipeConnected && m_advPipeServer != null)
                    {
                        byte[] buf = WupHelper.RespToBytes(data);
                        m_advPipeServer.PushMessage(ref buf);
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtils.Error("SeldaNo", ex.Message);
            }
        }

        public void KillVideoProcess()
        {
            try
            {
                // The connection flag is not changed here; it is cleared by the disconnect event
                // when the helper's pipe closes.
                lock (objLock)
                {
                    StopPipeWaitTimer();
                    m_advProcess?.Kill();
                    m_advProcess = null;
                }
            }
            catch (Exception ex)
            {
                LogUtils.Error("SeldaNo", ex.Message);
            }
        }

        private void StopPipeWaitTimer()
        {
            try
            {
                lock (objLock)
                {
                    if (waitTimer?.Enabled == true)
                    {
                        waitTimer.Stop();
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtils.Error("SeldaNo", ex.Message);
            }
        }

        private void StartPipeWaitTimer()
        {
            try
            {
                lock (objLock)
                {
                    if (waitTimer == null)
                    {
                        // One-shot: AutoReset false fires Elapsed once, 10,000 ms after each
                        // Start.
                        waitTimer = new System.Timers.Timer
                        {
                            Interval = 10 * 1000,
                            AutoReset = false,
                        };
                        waitTimer.Elapsed += (object s, ElapsedEventArgs args) =>
                        {
                            // A timeout kills the helper only if it never connected; a connection
                            // in time leaves it running.
                            if (!m_bPipeConnected)
                            {
                                LogUtils.Error("SeldaNo", "管道超时。。。。。。。。。。。。");
                                m_advProcess?.Kill();
                                m_advProcess = null;
                            }
                        };
                    }

                    waitTimer?.Start();
                }
            }
            catch (Exception ex)
            {
                LogUtils.Error("SeldaNo", ex.Message);
            }
        }

        /// <summary>
        /// All three senders use the same pack type, so the helper can tell the payloads apart only
        /// by sSecPck.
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

        /// <summary>
        /// 处理广告视频消息
        /// </summary>
        /// <param name="primary"></param>
        private void DoTypeAdVideo(ref PrimaryProtocol primary)
        {
            // Decodes by the type name in sSecPck and reposts the message on the bus; unknown type
            // names are ignored, and nothing is posted if BusImpl is null.
            if (primary.sSecPck == typeof(GetNextVedioReq).ToString())
            {
                GetNextVedioReq req = WupHelper.ByteToResp<GetNextVedioReq>(primary.vData.ToArray());
                BusImpl?.PostMsg(req);
            }
            else if (primary.sSecPck == typeof(AdvertiseTrackNotice).ToString())
            {
                AdvertiseTrackNotice req = WupHelper.ByteToResp<AdvertiseTrackNotice>(primary.vData.ToArray());
                BusImpl?.PostMsg(req);
            }
        }
    }

    /// <summary>
    /// Bus endpoint for the proxy; BusRecv forwards each message to InvokeBusRecv, which InitProxy
    /// sets to OnBusRecvMsg.
    /// </summary>
    class AdvMsgBusImpl : IMsgBus
    {
        public override List<string> AllRegisters()
        {
            // These names decide which bus messages reach OnBusRecvMsg; a type missing here is
            // never delivered.
            return new List<string>
            {
                typeof(AWatchMode).ToString(),
                typeof(GetAdvertisementMsg).ToString(),
                typeof(LoginStateChangeNotcie).ToString()
            };
        }

        public override void BusRecv(JceStruct jce, IMsgBus sender)
        {
            try
            {
                // Exceptions from the forwarded handler are swallowed, so a failing message does
                // not propagate into the bus.
                InvokeBusRecv?.Invoke(jce, sender);
            }
            catch
            {
                //ignore...
            }
        }
    }
}
