/*
 * Launches the external anchor shell process and keeps a two-way named-pipe link with it.
 * StartAnchor creates the pipe server once, starts the shell, passes it a Base64-encoded
 * serialized StartArgs (pipe name, user id, UA and, when logged in, tokens) on the command line,
 * and starts one background sender thread. The public Post/Stop methods only enqueue Jce messages,
 * and the sender thread wraps each one in a PipeProtocal envelope and writes it once the pipe
 * client is connected. Incoming envelopes are dispatched by the type name they carry. The
 * connected flag is shared by the pipe events, the sender thread and the Post methods.
 */
using BelvaTra;
using BelvaTra.Log;
using LocalAnchorTaf;
using Microsoft.Win32;
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Interop;
using Wup;
using Wup.Jce;

namespace DaldeVio.TitleBar
{
    /// <summary>
    /// 主播管理附属
    /// </summary>
    public class AnchorMgrHelper
    {
        /// <summary>
        /// The constructor call is an argument that runs as soon as the static field is
        /// initialised, so the instance exists before Instance is first read; Instance always
        /// returns that same object.
        /// </summary>
        private static Lazy<AnchorMgrHelper> lazyInatnce = new Lazy<AnchorMgrHelper>(new AnchorMgrHelper());

        internal static AnchorMgrHelper Instance
        {
            get => lazyInatnce.Value;
        }
        /// <summary>
        /// 拉起主窗口
        /// </summary>
        public Action<int> ActShowMainWnd { set; get; }

        /// <summary>
        /// 管道交互不成功，进入客户端自行开播
        /// </summary>
        public Action ActAnchorDisconnected { set; get; }

        /// <summary>
        /// The first time StartAnchor creates the pipe server, this name is replaced with a
        /// GUID-based one. Later launches keep that name, so a relaunched shell connects to the
        /// existing server.
        /// </summary>
        private string m_sPipeName = "HYAnchor_12345";
        private FXPipeWrapper.NamedPipeServer m_anchorPipeServer;
        private Thread m_thMsgJce = null;
        /// <summary>
        /// Outgoing queue: StopAnchor and the Post methods add to it, and the single sender thread
        /// takes from it. Items wait here until the pipe client is connected.
        /// </summary>
        private BlockingCollection<JceStruct> m_vMsgJce = new BlockingCollection<JceStruct>();
        /// <summary>
        /// Set and cleared only by the pipe server's connect and disconnect handlers. The sender
        /// thread reads it, and StopAnchor and PostShowMessage read it to decide whether to queue
        /// anything.
        /// </summary>
        private bool m_bPipeConnected = false;
        /// <summary>
        /// Stops StartAnchor from re-entering while a launch is in progress. The finally block
        /// clears it on every exit, including the early returns.
        /// </summary>
        private bool m_bStartRunning = false;

        public AnchorMgrHelper()
        {
        }

        /// <summary>
        /// 启动主播壳进程并将必要参数通过命名管道传递过去
        /// </summary>
        internal void StartAnchor()
        {
            try
            {
                if (m_bStartRunning)
                {
                    return;
                }

                m_bStartRunning = true;

                // If a shell is already connected, no new process is started; the shell is only
                // asked to show its window.
                if (m_bPipeConnected)
                {
                    PostShowMessage(true);
                    return;
                }

                // Started as a fire-and-forget task, so StartAnchor does not wait for the
                // configuration request.
                System.Threading.Tasks.Task.Factory.StartNew(async () =>
                {
                    var result = await BelvaTra.Config.DynanicService.FetchDynamicConfigAsyncAb(new List<Tuple<string, string>>() { Tuple.Create("AnchorAskSignalModule", "1") }, true);
                    if (result != null)
                    {
                        if (result.ContainsKey("Anchor_Signalling_Channe_Type"))
                        {
                            var channelType = result["Anchor_Signalling_Channe_Type"].ToLower();
                        }
                    }
                });


                // 若主播壳进程已启动该函数也会起一个新的命名管道服务，以致无法连通，所以要先判断是否是第一次起。 
                if (m_anchorPipeServer == null)
                {
                    // 让管道名在进程内唯一，解决老版本主播壳启动的问题
                    m_sPipeName = "HYAnchor_" + Guid.NewGuid().ToString();

                    // Handlers are attached before Start, so a client that connects right away is
                    // already seen.
                    m_anchorPipeServer = new FXPipeWrapper.NamedPipeServer(m_sPipeName);
                    m_anchorPipeServer.ClientConnected += PipeServer_ClientConnected;
                    m_anchorPipeServer.ClientDisconnected += PipeServer_ClientDisconnected;
                    m_anchorPipeServer.ServerMessage += PipeServer_ServerMessage;
                    m_anchorPipeServer.Start();
                }

                StartArgs startArgs = new StartArgs();

                // Token fields are filled only for a logged-in user; otherwise they keep their
                // StartArgs defaults, while uid, UA and pipe name are always set.
                if (FXService.Instance.bLogined)
                {
                    var token = BelvaTra.Login.LoginService.Instance.GetOTP();
                    startArgs.iTokenType = token.Key;
                    startArgs.sToken = token.Value;
                    startArgs.sOnceToken = BelvaTra.Login.LoginService.Instance.GetOnceLoginToken();
                }
                startArgs.sPipe = m_sPipeName;
                startArgs.lUid = FXService.Instance.UserId().lUid;
                startArgs.sUa = FXService.Instance.UserId().sZenteRixUA;
                // The binary Wup serialization is Base64-encoded so it can travel as one
                // command-line argument, and the shell learns the pipe name from it.
                string args = Convert.ToBase64String(Wup.WupHelper.RespToBytes<StartArgs>(startArgs));

                LogUtils.Log("Anchor", "启动主播壳进程");

                var pi = new ProcessStartInfo()
                {
                    FileName = $"ZenterixAnchor.exe",
                    UseShellExecute = false,
                    Arguments = args
                };

                try
                {
                    Process pro = Process.Start(pi);
                    if (pro != null)
                    {
                        LogUtils.Log("Anchor", "主播壳进程已启动");
                    }

                    // One sender thread for the life of the helper. It is a background thread,
                    // so it does not keep the process alive at exit.
                    if (null == m_thMsgJce)
                    {
                        // This line is reached only if Process.Start did not throw. After a failed
                        // launch, a later StartAnchor call gets another chance to create the
                        // thread.
                        m_thMsgJce = new Thread(OnCallMsgJce);
                        m_thMsgJce.IsBackground = true;
                        m_thMsgJce.Start();
                    }
                }
                catch (Exception exc)
                {
                    LogUtils.Error("Anchor", "主播壳进程启动异常:" + exc.ToString());
                }
            }
            catch
            {

            }
            finally
            {
                m_bStartRunning = false;
            }
        }

        /// <summary>
        /// Sender loop. It polls every 100 ms while disconnected. Once connected, it blocks in
        /// TryTake with an infinite timeout (-1) until the next message, then serializes and pushes
        /// it.
        /// </summary>
        private void OnCallMsgJce(object obj)
        {
            try
            {
                while (true)
                {
                    // The connection flag is checked only before each wait, not after an item is
                    // taken.
                    if (!m_bPipeConnected)
                    {
                        // 未连通的时候暂停一下，不然会报错
                        Thread.Sleep(100);
                        continue;
                    }

                    JceStruct jobj;
                    if (m_vMsgJce.TryTake(out jobj, -1))
                    {
                        PipeProtocal pipeObj = new PipeProtocal();
                        // The envelope carries the full type name of the payload, the same scheme
                        // PipeServer_ServerMessage uses to tell incoming messages apart.
                        pipeObj.sSecPck = jobj.GetType().ToString();
                        pipeObj.vData = WupHelper.RespToBytes<JceStruct>(jobj).ToList<byte>();
                        byte[] byteBuf = WupHelper.RespToBytes<PipeProtocal>(pipeObj);
                        // If there is no pipe server, the message is dropped, because of the
                        // null-conditional call.
                        m_anchorPipeServer?.PushMessage(ref byteBuf);
                    }
                }
            }
            catch
            {
            }
        }

        private void PipeServer_ServerMessage(object sender, FXPipeWrapper.IO.DataArgs e)
        {
            try
            {
                // Envelope types that are not matched below are ignored. Any failure while
                // deserializing is swallowed, so a bad packet only loses that one message.
                var objPipe = WupHelper.ByteToResp<PipeProtocal>(e.byteBuf);
                if (objPipe.sSecPck == typeof(IsLivingMessage).ToString())
                {
                }
                else if (objPipe.sSecPck == typeof(IMToUser).ToString())
                {
                    var im2User = WupHelper.ByteToResp<IMToUser>(objPipe.vData.ToArray());
                    // Only a positive uid is turned into a ChatToUser message on the local message
                    // bus.
                    if (im2User.lUid > 0)
                    {
                        var t = new VelreNex.WelriVo.ChatToUser
                        {
                            lUid = im2User.lUid,
                            bSubscribe = im2User.bSubscribe,
                            sNick = im2User.sNick,
                            sAvatar = im2User.sAvatar,
                            bReOpenImWin = im2User.bReOpenImWin
                        };
                        BelvaTra.MsgBus.MsgService.PostMsg(
                            t,
                            BelvaTra.MsgBus.MsgBusCrossMode.Local
                            );
                    }
                }
                else if (objPipe.sSecPck == typeof(OldJiaoyouModuleStartMessage).ToString())
                {
                    // 新的请求方式不需要处理
                }
                else if (objPipe.sSecPck == typeof(ShowMainWndMsg).ToString())
                {
                    // 拉起本客户端
                    ActShowMainWnd?.Invoke(1);
                }
            }
            catch (Exception exc)
            {
            }
        }

        private void PipeServer_ClientDisconnected(object sender, EventArgs e)
        {
            try
            {
                // The flag is cleared before the callback, so the sender thread goes back to
                // polling and StopAnchor and PostShowMessage stop queueing.
                m_bPipeConnected = false;

                ActAnchorDisconnected?.Invoke();
            }
            catch
            {
            }
        }

        private void PipeServer_ClientConnected(object sender, EventArgs e)
        {
            try
            {
                m_bPipeConnected = true;
            }
            catch
            {
            }
        }

        /// <summary>
        /// 有必要的话先通知主播壳退出
        /// </summary>
        internal void StopAnchor()
        {
            try
            {
                // When no shell is connected there is nothing to tell, so the exit message is not
                // queued.
                if (!m_bPipeConnected) return;
                AppExitMessage msgExit = new AppExitMessage();
                m_vMsgJce.Add(msgExit);
            }
            catch (Exception exc)
            {
                LogHelper.LogError(exc.Message);
            }
        }
        /// <summary>
        /// 调整主播壳的显示窗口的显隐状态
        /// </summary>
        /// <param name="bShow"></param>
        internal void PostShowMessage(bool bShow)
        {
            if (!m_bPipeConnected) return;
            AppShowMessage msg = new AppShowMessage();
            msg.bShow = bShow;
            m_vMsgJce.Add(msg);
        }
        /// <summary>
        /// 调整主播壳窗口的位置，这个位置是基于左上角的（宽，高，左，上）
        /// </summary>
        internal void PostWndMessage(double w, double h, double l, double t)
        {
            // Unlike PostShowMessage, this has no connection check. The message stays queued and
            // is delivered after a shell connects, as long as StartAnchor has started the sender
            // thread.
            WndMessage msg = new WndMessage();
            msg.dW = w;
            msg.dH = h;
            msg.dL = l;
            msg.dT = t;
            m_vMsgJce.Add(msg);
        }

        /// <summary>
        /// 客户端窗口移动到屏幕外
        /// </summary>
        internal void PostMoveMessage()
        {
            MoveMessage msg = new MoveMessage();
            // The move request is always sent with code 0.
            msg.iCode = 0;
            m_vMsgJce.Add(msg);
        }
    }
}
