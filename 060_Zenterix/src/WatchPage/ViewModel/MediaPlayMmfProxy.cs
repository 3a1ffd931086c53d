/*
 * Launches an ad video player as a separate process and exchanges dictionary messages with it over
 * a named pipe. InitProxy must run first: it records the current process id, which goes into the
 * mutex name, the pipe name and the child's arguments, and it creates the pipe server and a
 * background consumer thread. PlayAvVideo either pushes curVideo over a live connection or
 * launches the player, arming a one-shot 10-second timer that kills it if no client connects.
 * Incoming bytes are deserialized through a restrictive binder, queued, and dispatched by the
 * consumer thread to MediaPlayMmfViewModel by CtrlId. objLock guards the connection flag, process
 * handle, timer and outgoing writes.
 */
using BelvaTra;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Windows;
using System.Diagnostics;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;
using FXPipeWrapper;
using Zenterix.MediaPlay;
using Zenterix.MediaPlay.ViewModel;
using LogHelper = Zenterix.MediaPlay.LogHelper;

namespace Zenterix.WatchPage.ViewModel
{
    /// <summary>
    /// 跨进程MediaPlay代理
    /// </summary>
    public class MediaPlayMmfProxy
    {
        /// <summary>
        /// Lazy&lt;T&gt; with no factory builds the instance through the public parameterless
        /// constructor on first access, and its default mode lets only one thread create it.
        /// </summary>
        internal static MediaPlayMmfProxy Instance => LazyVm.Value;
        private static readonly Lazy<MediaPlayMmfProxy> LazyVm = new Lazy<MediaPlayMmfProxy>();

        /// <summary>
        /// Monitor locks are reentrant, so methods holding this lock can call StopPipeWaitTimer,
        /// StartPipeWaitTimer and ToSendClient, which take it again, without deadlocking.
        /// </summary>
        private object objLock = new object();
        
        public long m_processId;
        private const string PipeName = "MediaPlayerMmf";
        private bool bPipeInit = false;
        private bool m_bPipeConnected = false;
        private NamedPipeServer m_advPipeServer;
        public Process m_advProcess = null;

        /// <summary>
        /// Unbounded queue between the pipe's message callback, which produces into it, and the
        /// consumer thread started in RunPipeLogic, which takes from it in arrival order.
        /// </summary>
        private BlockingCollection<Dictionary<string, object>> 
            m_primaryProtocols = new BlockingCollection<Dictionary<string, object>>();

        private System.Timers.Timer waitTimer;

        /// <summary>
        /// 当前广告视频
        /// </summary>
        public Dictionary<string, object> curVideo;

        public MediaPlayMmfProxy()
        {

        }

        /// <summary>
        /// Uses the same close-then-kill sequence as KillVideoProcess, but without taking objLock.
        /// </summary>
        ~MediaPlayMmfProxy()
        {
            try
            {
                StopPipeWaitTimer();
                if (m_advProcess != null && !m_advProcess.CloseMainWindow())
                {
                    m_advProcess.Kill();
                }
                m_advProcess = null;
            }
            catch (Exception ex)
            {
                LogHelper.LogError("跨进程MediaPlay代理：" + ex);
            }
        }


        public void InitProxy()
        {
            try
            {
                m_processId = Process.GetCurrentProcess().Id;
                InitPipe();
            }
            catch (Exception ex)
            {
                LogHelper.LogError("跨进程MediaPlay代理：" + ex);
            }
        }

        /// <summary>
        /// 竞价广告视频播放请求，
        /// 优先管道交互，同一进程只启动一个
        /// </summary>
        /// <param name="source"></param>
        public void PlayAvVideo(string source)
        {
            try
            {
                // When connected, curVideo is sent whatever source holds. When not connected, a
                // null or empty source does nothing. Otherwise the player is launched, and
                // curVideo is delivered later by the ClientConnected handler.
                lock (objLock)
                {
                    if (m_bPipeConnected)
                    {
                        NoticeVideo();
                    }
                    else if (!string.IsNullOrEmpty(source))
                    {
                        RunExe();
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError("跨进程MediaPlay代理：" + ex);
            }
        }

        private void RunExe()
        {
            try
            {
                // 已有视频进程的互斥量则不再启动
                Mutex mu = null;
                // If a mutex with this name already exists, a player for this host process id is
                // taken to be running, so none is started. The name embeds m_processId and
                // PipeName.
                if (Mutex.TryOpenExisting(string.Format("____MUTEX_TeltaTix_EXE_NAMEPIPE_SB_{0}{1}__", m_processId, PipeName), out mu))
                {
                    return;
                }

                // 启动程序目录下的视频进程
                string exeFilePath = FXService.Instance.AppCurrentDirectory + "\\TeltaTix.exe";

                if (File.Exists(exeFilePath))
                {
                    // For process id 4242 the argument starts with "4242_" and ends with
                    // "_MediaPlayerMmf", carrying both parts of the pipe server's name
                    // "MediaPlayerMmf4242".
                    ProcessStartInfo startInfo = new ProcessStartInfo()
                    {
                        FileName = exeFilePath,
                        UseShellExecute = false,
                        Arguments = string.Format("{0}_{1}_{2}", m_processId,FXService.Instance.bDevEnv, PipeName)
                    };

                    // A previous child is asked to close its main window. If that returns false it
                    // is killed, so at most one child is referenced at a time. A failure here is
                    // logged and the new process still starts.
                    if (m_advProcess != null)
                    {
                        try
                        {
                            if (!m_advProcess.CloseMainWindow())
                            {
                                m_advProcess.Kill();
                            }
                            m_advProcess = null;
                        }
                        catch (Exception ex)
                        {
                            LogHelper.LogError("跨进程MediaPlay代理：" + ex);
                        }

                    }

                    m_advProcess = Process.Start(startInfo);
                    LogHelper.LogInfo("跨进程MediaPlay代理：启动广告视频进程");
                    // Stopping before starting restarts the 10-second countdown from zero for the
                    // newly started process.
                    StopPipeWaitTimer();
                    StartPipeWaitTimer();
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError("跨进程MediaPlay代理：" + ex);
            }
        }


        private void InitPipe()
        {

            try
            {
                lock (objLock)
                {
                   // The flag is set before the server is built. A later call therefore returns
                   // early even if construction or Start threw, and only one consumer thread is
                   // ever started.
                   if (bPipeInit)
                   {
                       return;
                   }
                    bPipeInit = true;
                    // The server name is the pipe prefix followed by the process id, e.g.
                    // "MediaPlayerMmf4242", which is what separates the pipes of different host
                    // instances.
                    m_advPipeServer = new NamedPipeServer(String.Format("{0}{1}", PipeName, m_processId), false);
                    m_advPipeServer.ClientConnected += AdvPipeServer_ClientConnected;
                    m_advPipeServer.ClientDisconnected += AdvPipeServer_ClientDisconnected;
                    m_advPipeServer.ClientLog += AdvPipeServer_ClientLog;
                    m_advPipeServer.ServerMessage += AdvPipeServer_ServerMessage;
                    m_advPipeServer.Start();

                    // Starts the consumer thread only after the server is started and its handlers
                    // are attached.
                    RunPipeLogic();
                }
            }
            catch (Exception ex)
            {

                LogHelper.LogError("跨进程MediaPlay代理：" + ex);

            }

        }

        private void AdvPipeServer_ClientLog(object sender, string msg)
        {
            LogHelper.LogInfo("跨进程MediaPlay代理：" + sender.ToString() + ". " + msg.ToString());
        }


        /// <summary>
        /// 通知界面
        /// </summary>
        private void NoticeVideo()
        {
            try
            {
                // curVideo must be assigned by the caller before a play request or a connection.
                // Otherwise nothing is sent and only an error is logged.
                if (curVideo == null)
                {
                    LogHelper.LogError("跨进程MediaPlay代理：curVideo为空，无法播放视频。");
                    return;
                }
                DoShowAdvertisementPanel(curVideo);
            }
            catch (Exception ex)
            {
                LogHelper.LogError("跨进程MediaPlay代理：" + ex);
            }
        }


        private void AdvPipeServer_ServerMessage(object sender, FXPipeWrapper.IO.DataArgs e)
        {
            try
            {
                MemoryStream stream = new MemoryStream(e.byteBuf);
                // The binder resolves every type named in the stream, so anything outside its
                // allowed set makes Deserialize throw. That exception is caught below, and the
                // message is dropped.
                BinaryFormatter bf = new BinaryFormatter() { Binder = new PipeMessageBinder() };
                Dictionary<String, object> jceProtocol = (Dictionary<String, object>)bf.Deserialize(stream);
                if (null != jceProtocol)
                {
                    // Queuing instead of dispatching here keeps the pipe's callback from waiting
                    // on view-model work.
                    m_primaryProtocols.Add(jceProtocol);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError("跨进程MediaPlay代理：" + ex);
            }
        }

        private void AdvPipeServer_ClientDisconnected(object sender, EventArgs e)
        {
            try
            {
                lock (objLock)
                {
                    m_bPipeConnected = false;
                    // The handle is only forgotten, not killed. If the old child still holds its
                    // mutex, a later RunExe returns without starting another.
                    m_advProcess = null;
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError("跨进程MediaPlay代理：" + ex);
            }

        }

        private void AdvPipeServer_ClientConnected(object sender, EventArgs e)
        {
            try
            {
                lock (objLock)
                {
                    m_bPipeConnected = true;
                    LogHelper.LogInfo("跨进程MediaPlay代理：管道连接成功");
                    // Stops the timeout so a connection made within 10 seconds keeps the child
                    // alive.
                    StopPipeWaitTimer();
                }
                // Runs asynchronously on the UI thread and outside objLock. This is how the
                // curVideo from the request that launched the player gets sent once the pipe is
                // up.
                BelvaTra.UI.Helper.InvokeOnUIAsync(() => {
                    NoticeVideo();
                });

            }
            catch (Exception ex)
            {
                LogHelper.LogError("跨进程MediaPlay代理：" + ex);
            }
        }

        // 管道消息处理
        private void RunPipeLogic()
        {
            new Thread(new ThreadStart(() =>
            {
                try
                {
                    while (true)
                    {
                        Dictionary<String, object> jce;
                        // A timeout of -1 blocks until an item arrives. DoTypeAdVideo catches its
                        // own exceptions, so one bad message does not end this loop.
                        if (m_primaryProtocols.TryTake(out jce, -1))
                        {
                            DoTypeAdVideo(jce);
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogHelper.LogError("跨进程MediaPlay代理：" + ex);
                }
            }))
            { IsBackground = true }.Start();
        }

        public void ToSendClient(Dictionary<string,object> jce)
        {
            try
            {
                lock (objLock)
                {
                    // Serializing and pushing under the lock keeps concurrent sends in order. The
                    // message is serialized even when disconnected, and then it is silently
                    // dropped.
                    MemoryStream stream = new MemoryStream();
                    BinaryFormatter bf = new BinaryFormatter();
                    bf.Serialize(stream, jce);
                    byte[] byteBuf = stream.ToArray();
                    if (m_bPipeConnected && null != m_advPipeServer)
                    {
                        m_advPipeServer.PushMessage(ref byteBuf);
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError("跨进程MediaPlay代理：" + ex);
            }
        }

        public void KillVideoProcess()
        {
            try
            {
                lock (objLock)
                {
                    StopPipeWaitTimer();
                    if (m_advProcess != null && !m_advProcess.CloseMainWindow())
                    {
                        m_advProcess.Kill();
                    }
                    m_advProcess = null;
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError("跨进程MediaPlay代理：" + ex);
            }

        }

        // 制定时间内管道未建立将杀掉视频进程
        private void StopPipeWaitTimer()
        {
            try
            {
                lock (objLock)
                {
                    // Enabled is checked so stopping an unarmed or never-created timer is a no-op.
                    if (null != waitTimer && waitTimer.Enabled)
                    {
                        waitTimer.Stop();
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError("跨进程MediaPlay代理：" + ex);
            }
        }
        // 制定时间内管道未建立将杀掉视频进程
        private void StartPipeWaitTimer()
        {
            try
            {
                lock (objLock)
                {
                    if (waitTimer == null)
                    {
                        waitTimer = new System.Timers.Timer();

                        waitTimer.Interval = 10000;  // 连接广告视频超时时间，单位ms
                        // AutoReset false makes each Start produce a single Elapsed event.
                        waitTimer.AutoReset = false;
                        // The handler is attached once, when the timer is first created. It reads
                        // m_bPipeConnected when the timer fires, so a connection that arrived in
                        // time leaves the process running.
                        waitTimer.Elapsed += delegate (object s, System.Timers.ElapsedEventArgs args)
                        {
                            try
                            {
                                if (!m_bPipeConnected)
                                {
                                    LogHelper.LogError("跨进程MediaPlay代理：管道超时。。。。。。。。。。。。");
                                    if (m_advProcess != null && !m_advProcess.CloseMainWindow())
                                    {
                                        m_advProcess.Kill();
                                    }
                                    m_advProcess = null;
                                }

                            }
                            catch (Exception ex)
                            {
                                LogHelper.LogError("跨进程MediaPlay代理：" + ex);
                            }
                        };
                    }
                    waitTimer?.Start();
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError("跨进程MediaPlay代理：" + ex);
            }
        }

        /// <summary>
        /// 播放状态发生改变
        /// </summary>
        /// <param name="jce"></param>
        public void DoMediaStateChanged(Dictionary<string, object> jce)
        {
            ToSendClient(jce);
        }

        /// <summary>
        /// 显示广告框
        /// </summary>
        /// <param name="jce"></param>
        private void DoShowAdvertisementPanel(Dictionary<string, object> jce)
        {
            ToSendClient(jce);
        }

        private void DoTypeAdVideo(Dictionary<string,object> primary)
        {
            try
            {

                // Messages missing either key are logged and ignored.
                if (primary == null || !primary.ContainsKey("Method") || !primary.ContainsKey("CtrlId"))
                {
                    LogHelper.LogError("跨进程MediaPlay代理：从管道收到的消息异常");
                    return;
                }

                // Unboxing requires the value to be exactly an int. Any other numeric type throws,
                // and the exception is caught and logged below.
                int iCtrlId = (int)primary["CtrlId"];
                // MediaOpened forwards two messages: the whole dictionary as "RecOpenMedia", then
                // the value under its own key. A missing payload key throws KeyNotFoundException,
                // which is logged. Unknown Method values are ignored.
                if (primary["Method"].ToString() == "MediaOpened")
                {
                    MediaPlayMmfViewModel.Instance.SendMessage(iCtrlId,"RecOpenMedia", primary);
                    MediaPlayMmfViewModel.Instance.SendMessage(iCtrlId, "MediaOpened",primary["MediaOpened"]);
                }
                else if (primary["Method"].ToString() == "MediaFailed")
                {
                    MediaPlayMmfViewModel.Instance.SendMessage(iCtrlId, "MediaFailed", primary["MediaFailed"]);
                }
                else if (primary["Method"].ToString() == "MediaEnded")
                {
                    MediaPlayMmfViewModel.Instance.SendMessage(iCtrlId, "MediaEnded", primary["MediaEnded"]);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError("跨进程MediaPlay代理：" + ex);
            }
        }

        /// <summary>
        /// Admits only what the player's messages hold: the dictionary with its entries and key
        /// comparer, the event arguments and the failure's exception; primitives, strings and
        /// TimeSpan need no binding. Names are looked up in the core library alone, so a message
        /// makes no other assembly load.
        /// </summary>
        private sealed class PipeMessageBinder : SerializationBinder
        {
            private static readonly Type[] Allowed = { typeof(Dictionary<String, object>), typeof(KeyValuePair<String, object>), typeof(EqualityComparer<String>), typeof(EventArgs), typeof(Exception) };

            public override Type BindToType(string assemblyName, string typeName)
            {
                // The resolver ignores the requested assembly name and always answers with the
                // core library. With throwOnError false, a name not found there gives null and is
                // rejected below.
                Type type = Type.GetType(typeName + ", " + assemblyName, name => typeof(object).Assembly, null, false);
                // IsAssignableFrom also admits types derived from an allowed one, such as concrete
                // string comparers or subclasses of EventArgs and Exception.
                if (type == null || !Array.Exists(Allowed, t => t.IsAssignableFrom(type)))
                {
                    throw new SerializationException("Type not allowed in a pipe message: " + typeName);
                }
                return type;
            }
        }
    }

}
