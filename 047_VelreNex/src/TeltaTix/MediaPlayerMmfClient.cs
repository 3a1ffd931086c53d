/*
 * Connects this player process to its host over a named pipe, passes each dictionary message the
 * host sends to the business layer by its "Method" entry, and sends dictionaries back the same
 * way. Start must run first: it resolves the host process, opens a pipe named from the pipe name
 * plus the host's process id, and starts a heartbeat timer. The timer, the disconnect handler and
 * the first incoming message share bIsFirst and lProcessId to decide when the process ends itself:
 * no message in time, host gone, or pipe closed.
 */
using FXPipeWrapper;
using FXPipeWrapper.IO;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading.Tasks;
using System.Timers;

namespace TeltaTix
{
    public class MediaPlayerMmfClient
    {
        private readonly BlockingCollection<VelreNex.NORRORIA.PrimaryProtocol> m_signalProtocols = new();
        private readonly Dictionary<int, VelreNex.NORRORIA.SecPack.ElriliaReq> m_mapUdps = new();
        /// <summary>
        /// Lazy&lt;T&gt; built with no factory creates the instance through the parameterless
        /// constructor, once, on the first read of Instance.
        /// </summary>
        private static readonly Lazy<MediaPlayerMmfClient> lazyInstance = new();
        public NamedPipeClient? m_clientPipe;
        private object pipeLock = new();


        public static MediaPlayerMmfClient Instance
        {
            get { return lazyInstance.Value; }
        }
        public string sPipeName = "";
        /// <summary>
        /// Stays true until the first message arrives; while true, each heartbeat counts toward
        /// MaxWaitCount.
        /// </summary>
        private bool bIsFirst = true;

        private System.Timers.Timer? heartbeatTimer;

        /// <summary>
        /// Id of the host process that the heartbeat watches; set by Start.
        /// </summary>
        public long lProcessId =0;
        Process? mainClientProcess;

        const int MaxWaitCount = 10;
        int iWaitCount = 0;
        internal void Start(long processId, string PipeName)
        {
            // The work runs on the thread pool, so Start returns before the pipe is open; a
            // failure here, such as no process with that id, is only logged and no timer starts.
            _ = Task.Run(() =>
            {
                try
                {
                   mainClientProcess = Process.GetProcessById((int)processId);
                    if (PipeName == "")
                    {
                        PipeName = "TeltaTixService";
                    }

                    sPipeName = PipeName;
                    lProcessId = processId;
                    // For example, name "TeltaTixService" with process id 1234 gives pipe
                    // "TeltaTixService1234" on the local machine.
                    m_clientPipe = new NamedPipeClient($"{sPipeName}{processId}", ".");
                    m_clientPipe.ClientMessage += OnServerMessage;
                    m_clientPipe.ClientConnected += OnClientConnected;
                    m_clientPipe.ClientDisconnected += ClientPipe_Disconnected;
                    LogHelper.LogInfo($"尝试连接管道{sPipeName}{processId}");
                    m_clientPipe.Start();

                    StartTimer();

                }
                catch (Exception ex)
                {
                    LogHelper.LogError($"{ex}");
                }
            });
        }

        private void OnClientConnected(object? sender, EventArgs e)
        {
            LogHelper.LogInfo($"管道{sPipeName}{lProcessId}连接成功");

        }
        /// <summary>
        /// 发送消息
        /// </summary>
        /// <param name="primary"></param>
        public void SendToServer(Dictionary<string, object> primary)
        {
            try
            {
                MemoryStream stream = new();
                BinaryFormatter formatter = new();
                formatter.Serialize(stream, primary);

                byte[] messageBytes = stream.ToArray();
                // Serialized with BinaryFormatter so the host can read the same dictionary form
                // this client reads in OnServerMessage; if Start has not created the pipe yet,
                // nothing is sent.
                m_clientPipe?.PushMessage(ref messageBytes);
            }
            catch (Exception ex)
            {
                LogHelper.LogError($"{ex}");
            }
        }

        private void StartTimer()
        {
            if (heartbeatTimer == null)
            {
                // 创建一个每3000毫秒触发一次的定时器
                heartbeatTimer = new System.Timers.Timer(3000);
                // 设置事件处理器
                heartbeatTimer.Elapsed += (s, e) =>
                {
                    if (bIsFirst)//没有收到C#主进程发来的信息时的退出逻辑
                    {
                        // Traced: ticks check 0 through 10 and increment; the twelfth tick sees 11
                        // > 10 and exits, about 36 seconds after Start with no message.
                        if (MaxWaitCount < iWaitCount)
                        {
                            LogHelper.LogError("客户端唤起程序后不发送指令，程序退出");
                            Environment.Exit(0);
                        }
                        iWaitCount++;
                    }
                    //防止客户端异常关闭，导致程序残留的情况
                    try
                    {
                        // GetProcessById throws when no process has the id, and that is taken as
                        // the host having ended.
                        var myProcess = Process.GetProcessById((int)lProcessId);
                    }
                    catch (Exception)
                    {
                        LogHelper.LogError("客户端异常关闭了，程序退出");
                        Environment.Exit(0);
                    }

                };
                heartbeatTimer.Start();
            }
        }
        private void StopTimer()
        {
            // Guarded so that a disconnect before StartTimer, or a second stop, does nothing.
            if (heartbeatTimer != null && heartbeatTimer.Enabled)
            {
                heartbeatTimer.Stop();
            }
        }

        private void ClientPipe_Disconnected(object? sender, EventArgs e)
        {
            try
            {
                StopTimer();
                // The timer is stopped first, and the exit is queued to the UI thread rather than
                // run on the pipe's event thread.
                BelvaTra.UI.Helper.InvokeOnUIAsync(() => {
                    LogHelper.LogInfo("管道断开，程序退出");
                    Environment.Exit(0);
                });
            }
            catch (Exception ex)
            {
                LogHelper.LogError($"{ex}");
            }
        }

        private void OnServerMessage(object? sender, DataArgs e)
        {
            try
            {
                // Cleared before decoding, so even a message that fails to deserialize stops the
                // no-message countdown.
                bIsFirst = false;
                var ms = new MemoryStream(e.byteBuf);
                // The binder rejects any type outside its list; the SerializationException it
                // throws is caught below and logged.
                var bf = new BinaryFormatter { Binder = new PipeMessageBinder() };
                var dicPrimary = (Dictionary<string, object>?)bf.Deserialize(ms);
                if (dicPrimary != null)
                {
                    DoAdvMsg(ref dicPrimary);
                }
              
            }
            catch (Exception ex)
            {
                LogHelper.LogInfo($"{ex}");
            }
        }
        private void DoAdvMsg(ref Dictionary<string, object> primary)
        {
            if (primary == null || !primary.ContainsKey("Method"))
                return;
            // Runs for any message with a "Method" key, before matching, so an unrecognized method
            // still resets it; a null Method value throws at ToString and is logged by
            // OnServerMessage.
            ViewModel.RenderManager.Instance.StartCheckKill();//收到客户端广告信号操作，重置自杀定时器
            if (primary["Method"].ToString() == "OpenSource")//拉流操作
            {
                Model.BussinessProxy.DoOpenSource(primary);
                return;
            }
            if (primary["Method"].ToString() == "Position")
            {
                // Position and Volume share one handler, which is told which of the two it got.
                Model.BussinessProxy.DoMeidaStateChanged(primary,primary["Method"].ToString());
                return;
            }
            if (primary["Method"].ToString() == "Volume")
            {
                Model.BussinessProxy.DoMeidaStateChanged(primary, primary["Method"].ToString());
                return;
            }
            if (primary["Method"].ToString() == "Stop")
            {
                Model.BussinessProxy.DoMeidaStop(primary);
                return;
            }
            if (primary["Method"].ToString() == "Play")
            {
                Model.BussinessProxy.DoMediaPlay(primary);
                return;
            }
            if (primary["Method"].ToString() == "Pause")
            {
                Model.BussinessProxy.DoMediaPause(primary);
                return;
            }

        }

        /// <summary>
        /// Admits only what the host's messages hold: the dictionary with its entries and key
        /// comparer; strings, numbers, bools and TimeSpan need no binding. Names are looked up in
        /// the core library alone, so a message makes no other assembly load.
        /// </summary>
        internal sealed class PipeMessageBinder : SerializationBinder
        {
            /// <summary>
            /// Checked with IsAssignableFrom, so derived types such as the concrete default string
            /// comparer also pass.
            /// </summary>
            private static readonly Type[] Allowed = { typeof(Dictionary<string, object>), typeof(KeyValuePair<string, object>), typeof(EqualityComparer<string>) };

            public override Type BindToType(string assemblyName, string typeName)
            {
                // The assembly resolver ignores the requested name and always returns the core
                // library; throwOnError false makes an unknown name yield null, which is rejected
                // below.
                var type = Type.GetType(typeName + ", " + assemblyName, name => typeof(object).Assembly, null, false);
                if (type == null || !Array.Exists(Allowed, t => t.IsAssignableFrom(type)))
                {
                    throw new SerializationException("Type not allowed in a pipe message: " + typeName);
                }
                return type;
            }
        }


    }
}
