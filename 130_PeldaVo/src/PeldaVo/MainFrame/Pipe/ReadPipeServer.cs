/*
 * Reads length-prefixed frames from a named pipe and passes player status to an AVManager. The
 * constructor starts the consumer thread dc at once. CreatePipe then opens the server pipe and
 * starts a reader thread that waits for one client. The reader copies each frame into a RecvItem
 * and queues it, and dc takes items, decodes them as UniPacket and PipeProtocol, and forwards
 * selected player events through m_Mgr.OnRecvData. The two threads share the queue and
 * m_sPipeName.
 */
using PeldaVo.Base;
using PeldaVo.MainFrame.Tools;
using BelvaTra.Log;
using BelvaTra.Net;
using System;
using System.Collections.Concurrent;
using System.IO.Pipes;
using System.Linq;
using System.Threading;
using Wup;
using Wup.Jce;
using QuaneRex;

namespace PeldaVo.MainFrame.Pipe
{
    /// <summary>
    /// 作为管道的服务
    /// </summary>
    public class ReadPipeServer
    {
        /// <summary>
        /// Holds one frame's payload without its 4-byte header. The copy is needed because
        /// m_recvBuf is cleared and refilled for the next frame while this item is still queued.
        /// </summary>
        public class RecvItem
        {
            public byte[] byteBuf { set; get; }
            public string sPipeName { set; get; } = "";

            public RecvItem(ref byte[] recvBuf, int iLen)
            {
                byteBuf = new byte[iLen];
                // iLen is the payload length: a header value of 100 gives iLen 96, copied from
                // recvBuf[4..99].
                Buffer.BlockCopy(recvBuf, 4, byteBuf, 0, iLen);
            }
        }
        /// <summary>
        /// Set true after a client connects and false when reading ends.
        /// </summary>
        public bool m_bPipeConnected { set; get; }

        private NamedPipeServerStream m_pipe;

        private string m_sPipeName;

        public Action<string> OnError { set; get; }

        /// <summary>
        /// Limit on a whole frame including its header, so a payload is at most 1040 bytes; it also
        /// sizes m_recvBuf.
        /// </summary>
        static readonly int MAX_BUF_SIZE = 1044;

        /// <summary>
        /// A single buffer reused for every frame, touched only by the reader thread.
        /// </summary>
        private byte[] m_recvBuf = new byte[MAX_BUF_SIZE];
        //成功分发消息队列
        private readonly BlockingCollection<RecvItem> m_vRecvItems = new BlockingCollection<RecvItem>();

        private AVManager m_Mgr { get; set; }

        internal ReadPipeServer(AVManager mgr)
        {
            try
            {
                // Starts dispatching before any pipe exists; dc blocks on the empty queue until
                // the reader adds items.
                m_Mgr = mgr;
                //管道数据回调处理接口
                RunRecvThreadLogic();
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        internal void CreatePipe(string sName)
        {
            try
            {
                m_sPipeName = sName;
                // The real pipe name is sName with "1" appended and allows one instance, while
                // m_sPipeName keeps sName to tag items.
                m_pipe = new NamedPipeServerStream(m_sPipeName + "1",
                                                 PipeDirection.InOut, 1,
                                                 PipeTransmissionMode.Byte,
                                                 PipeOptions.Asynchronous, 1, 1);

                if (m_pipe == null)
                {
                    LogHelper.LogError("Read Pipe Create failure..");
                    return;
                }
                LogHelper.LogError("Read Pipe Create ok and wait for connect...");
                var recvThread = new Thread(OnReadThread);
                recvThread.IsBackground = true;
                // A background thread, so it does not keep the process alive while blocked in
                // WaitForConnection.
                recvThread.Start(null);
            }
            catch
            {
            }
        }

        private void OnReadThread(object obj)
        {
            try
            {
                // Blocks until a client connects; after the loop ends, no second client is waited
                // for.
                m_pipe.WaitForConnection();
                LogHelper.LogInfo("read pipe connected ");
                m_bPipeConnected = true;

                while (true)
                {
                    try
                    {
                        if (m_pipe == null)
                            break;
                        // Cleared so no bytes of a longer earlier frame remain past the new
                        // frame's end.
                        Array.Clear(m_recvBuf, 0, m_recvBuf.Length);
                        // The header must arrive in one read; fewer than 4 bytes is treated as an
                        // error.
                        var iHeadLen = m_pipe.Read(m_recvBuf, 0, 4);
                        if (iHeadLen != 4)
                        {
                            string str = String.Format("head recv length={0}", iHeadLen);
                            LogHelper.LogError(str);
                            OnError?.Invoke(m_sPipeName);
                            break;
                        }

                        // The length counts the header itself and is read in machine byte order.
                        // For example, 4 means an empty payload and 1045 is rejected.
                        var iBufLen = BitConverter.ToInt32(m_recvBuf, 0);
                        if (iBufLen < 4 || iBufLen > MAX_BUF_SIZE)
                        {
                            string str = String.Format("buffer recv length={0}", iBufLen);
                            LogHelper.LogError(str);

                            OnError?.Invoke(m_sPipeName);
                            break;
                        }

                        int r = 0;
                        // Reads may return fewer bytes than asked, so this loops until iBufLen - 4
                        // payload bytes sit after the header; a read of 0 means end of stream.
                        while (r < iBufLen - 4)
                        {
                            var iRead = m_pipe.Read(m_recvBuf, 4 + r, iBufLen - r - 4);
                            if (iRead <= 0)
                            {
                                LogHelper.LogError(String.Format("data recv length={0}", iRead));
                                OnError?.Invoke(m_sPipeName);
                                m_bPipeConnected = false;
                                // Returns instead of breaking, so it clears m_bPipeConnected
                                // itself.
                                return;
                            }
                            r += iRead;
                        }

                        RecvItem item = new RecvItem(ref m_recvBuf, r);
                        item.sPipeName = m_sPipeName;
                        // Queuing keeps decoding off the reader thread, so the next frame is read
                        // at once.
                        m_vRecvItems.Add(item);
                    }
                    catch (Exception ex)
                    {
                        // Any exception reports the pipe name through OnError and stops reading;
                        // no reconnect happens here.
                        LogHelper.LogError(ex.Message);
                        OnError?.Invoke(m_sPipeName);
                        break;
                    }
                }
                m_bPipeConnected = false;
            }
            catch
            {
                m_bPipeConnected = false;
            }
        }
        /// <summary>
        /// 用于启动接收线程
        /// </summary>
        private void RunRecvThreadLogic()
        {
            try
            {
                var th = new Thread(dc);
                th.IsBackground = true;
                th.Start();
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// 接收来自主进程的消息
        /// </summary>
        private void dc()
        {
            try
            {
                while (true)
                {

                    RecvItem item;
                    // Waits with no timeout; a false result just loops again.
                    if (m_vRecvItems.TryTake(out item, Timeout.Infinite))
                    {
                        // Items tagged with another pipe name, for example from before CreatePipe
                        // was called with a new name, are dropped.
                        if (m_sPipeName == item.sPipeName)
                        {
                            UniPacket packet = new UniPacket();
                            packet.Decode(item.byteBuf, 0);
                            var notice = WupHelper.PacketToResp<QuaneRex.PipeProtocol>(packet);
                            // Only URI_EV_CLOUD_STREAM_RECVBUF carries a PlayerStatus, and its
                            // status value selects the case below.
                            if (notice != null && notice.iUri == (int)UriCmd.URI_EV_CLOUD_STREAM_RECVBUF)
                            {
                                ModulePlayerInterface.PlayerStatus objTemp = WupHelper.ByteToResp<ModulePlayerInterface.PlayerStatus>(notice.vData.ToArray());
                                if (objTemp == null)
                                {
                                    continue;
                                }
                                // INIT_STATE, USER_VOLUME and AUDIO_PUSH_STATUS reach the manager
                                // as AR_URI codes with the raw param bytes; the other cases are
                                // only logged or ignored.
                                ModulePlayerInterface.PlayerStatusEventItem eventItem = (ModulePlayerInterface.PlayerStatusEventItem)objTemp.status;
                                switch (eventItem)
                                {
                                    case ModulePlayerInterface.PlayerStatusEventItem.INIT_STATE:
                                        {
                                            m_Mgr?.OnRecvData?.Invoke((int)Tools.AR_URI.AR_URI_PLAYER_STATE, objTemp.param);
                                            LogHelper.LogInfo("Init Ok...");
                                            break;
                                        }
                                    case ModulePlayerInterface.PlayerStatusEventItem.ONLINE:
                                        {//AudioRoom/Status play 开始拉流
                                            LogHelper.LogInfo("play ok ...");
                                            break;
                                        }
                                    case ModulePlayerInterface.PlayerStatusEventItem.NEED_VP_UPDATE:
                                        {
                                            break;
                                        }
                                    case ModulePlayerInterface.PlayerStatusEventItem.NO_VIDEO_BUF:
                                        {
                                            break;
                                        }
                                    case ModulePlayerInterface.PlayerStatusEventItem.USER_VOLUME:
                                        {
                                            m_Mgr?.OnRecvData?.Invoke((int)Tools.AR_URI.AR_URI_PLAYER_VOLUME, objTemp.param);
                                            break;
                                        }
                                    case ModulePlayerInterface.PlayerStatusEventItem.MIC_VOLUME:
                                        {
                                            break;
                                        }
                                    case ModulePlayerInterface.PlayerStatusEventItem.AUDIO_PUSH_STATUS://推流状态通知
                                        {
                                            m_Mgr?.OnRecvData?.Invoke((int)Tools.AR_URI.AR_URI_PUSH_STATE, objTemp.param);
                                            break;
                                        }
                                    case ModulePlayerInterface.PlayerStatusEventItem.AUDIO_PULL_STATUS:
                                        {
                                            var pullInfo = WupHelper.ByteToResp<ModulePlayerInterface.AudioPullStatus>(objTemp.param.ToArray());
                                            LogHelper.LogInfo(String.Format("AUDIO_PULL_STATUS: uid={0}, sStreamName={1}, state={2}", pullInfo.lUid, pullInfo.sStreamName, pullInfo.iState));
                                            break;
                                        }
                                }
                            }
                            else if(notice!=null)
                            {
                                // Cloud stream task replies are only logged with their result
                                // code.
                                if(notice.iUri==(int)VSdkParaEvType._NOTIFY_CLOUD_STREAM_TASK_RSP)
                                {
                                    var info = WupHelper.ByteToResp<ModulePlayerInterface.CloudStreamTaskRes>(notice.vData.ToArray());
                                    LogUtils.Log("MainFrame", $"CloudStreamTaskRes retCode=>{ info.resCode }", LogUtils.LogLevel.ERROR);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // One try surrounds the whole loop, so any exception logs here and ends
                // dispatching for this instance.
                LogHelper.LogError(e.Message);
            }
        }
    }
}
