/*
 * Receives length-prefixed frames from one client over the named pipe whose name is the base name
 * plus "1", and turns player status messages into calls on ProcessMgr.OnRecvData. Two background
 * threads share the work. The thread started in CreatePipe waits for the client, reads each frame
 * into the shared m_recvBuf, copies its body into a RecvItem and adds it to m_vRecvItems. The
 * thread started by the constructor blocks on that queue, decodes each body as a UniPacket
 * carrying a PipeProtocol, and dispatches by uri and status. Each item is tagged with the pipe
 * name current at read time, so items queued under an older name are dropped after CreatePipe is
 * called with a new one.
 */
using System;
using System.Collections.Concurrent;
using System.IO.Pipes;
using System.Threading;
using BelvaTra;
using QuaneRex;
using ModulePlayerInterface;
using Wup;

namespace Zenterix.JiaoyouPage.Module.Media.Pipe
{
    public class ReadPipeServer
    {
        /// <summary>
        /// Holds one frame's body with the 4-byte length header removed, together with the base
        /// pipe name it was read under.
        /// </summary>
        public class RecvItem
        {
            public byte[] byteBuf { set; get; }
            public string sPipeName { set; get; }= "";

            /// <summary>
            /// Copies iLen bytes starting at offset 4 of the shared buffer, so the buffer can be
            /// cleared and reused for the next frame while this item waits in the queue.
            /// </summary>
            public RecvItem(ref byte[] recvBuf, int iLen)
            {
                this.byteBuf = new byte[iLen];
                Array.Copy(recvBuf, 4, this.byteBuf, 0, iLen);
            }
        };

        NamedPipeServerStream m_pipe;

        /// <summary>
        /// Raised with the base pipe name when the header read, the length check or a body read
        /// fails, or when a read throws; the read loop stops after each of these.
        /// </summary>
        public Action<string> OnError { get; set; }
        ProcessMgr m_Mgr { get; set; }

        /// <summary>
        /// Set true once a client connects; cleared when a read throws or the connection wait
        /// fails.
        /// </summary>
        public bool m_bPipeConnected { get; set; }

        private string m_sPipeName = "";
        /// <summary>
        /// Large enough for a whole frame, header included, at the largest accepted length.
        /// </summary>
        private byte[] m_recvBuf = new byte[MAX_BUF_SIZE];
        private BlockingCollection<RecvItem> m_vRecvItems = new BlockingCollection<RecvItem>();

        /// <summary>
        /// Upper bound on a frame's total length, header included: 1024 + 20 = 1044 bytes.
        /// </summary>
        private static readonly int MAX_BUF_SIZE = 1024 + 20;
        public ReadPipeServer(ProcessMgr mgr)
        {
            try
            {
                m_Mgr = mgr;
                // The consumer thread starts before any pipe exists and blocks on the empty queue
                // until a reader adds items.
                RunRecvThreadLogic();
            }
            catch
            {
            }
        }

        internal void CreatePipe(string sName)
        {
            try
            {
                m_sPipeName = sName;

                // Byte-mode server that allows a single instance, uses asynchronous options and
                // sets in and out buffer sizes of 1. The client connects to the base name with "1"
                // appended.
                m_pipe = new NamedPipeServerStream(m_sPipeName + "1", PipeDirection.InOut, 1,
                    PipeTransmissionMode.Byte, PipeOptions.Asynchronous, 1, 1);

                if (m_pipe == null)
                {
                    LogHelper.LogError("Read Pipe Create failure..");
                }
                else
                {
                    LogHelper.LogError("Read Pipe Create ok and wait for connect...");

                    ThreadStart threadStart = new ThreadStart(() =>
                    {
                        try
                        {
                            // Blocks this background thread until the client connects; a failure
                            // here reaches the outer catch, which clears m_bPipeConnected.
                            m_pipe.WaitForConnection();
                            LogHelper.LogInfo("read pipe connected ");
                            m_bPipeConnected = true;
                            while (true)
                            {
                                try
                                {
                                    if (m_pipe is null)
                                    {
                                        break;
                                    }

                                    Array.Clear(m_recvBuf, 0, m_recvBuf.Length);
                                    // The first 4 bytes hold the frame's total length, header
                                    // included, in the machine's byte order. A short read, such as
                                    // 0 when the client closes the pipe, ends the loop.
                                    int iHeadLen = m_pipe.Read(m_recvBuf, 0, 4);
                                    if (iHeadLen != 4)
                                    {
                                        LogHelper.LogError($"head recv length={iHeadLen}");
                                        OnError?.Invoke(m_sPipeName);
                                        break;
                                    }
                                    Int32 dwLength = BitConverter.ToInt32(m_recvBuf, 0);
                                    // Lengths below 4 or above 1044 are rejected. Example: a value
                                    // of 104 means 100 body bytes follow, and they are read into
                                    // m_recvBuf[4..103].
                                    if (dwLength < 4 || dwLength > MAX_BUF_SIZE)
                                    {
                                        LogHelper.LogError($"buffer recv length={dwLength}");
                                        OnError?.Invoke(m_sPipeName);
                                        break;
                                    }

                                    //recv left data;
                                    int dwHasRead = 0;
                                    // A pipe read can return fewer bytes than requested, so
                                    // reading continues at the next offset until the whole body
                                    // has arrived. A read of 0 or less ends the thread.
                                    while (dwHasRead < dwLength - 4)
                                    {
                                        int iRead = m_pipe.Read(m_recvBuf, 4 + dwHasRead, dwLength - dwHasRead - 4);
                                        if (iRead <= 0)
                                        {
                                            LogHelper.LogError($"data recv length={iRead}");
                                            OnError?.Invoke(m_sPipeName);
                                            return;
                                        }
                                        dwHasRead += iRead;
                                    }

                                    // dwHasRead now equals the body length, so the item receives
                                    // exactly the body and none of the header.
                                    RecvItem recvItems = new RecvItem(ref m_recvBuf, dwHasRead);
                                    recvItems.sPipeName = m_sPipeName;
                                    m_vRecvItems.Add(recvItems);
                                }
                                catch (Exception ex)
                                {
                                    LogHelper.LogError($"read pipe error: {ex.Message}");
                                    m_bPipeConnected = false;
                                    OnError?.Invoke(m_sPipeName);
                                    break;
                                }
                            }
                        }
                        catch
                        {
                            m_bPipeConnected = false;
                        }
                    });
                    Thread threadPipe = new Thread(threadStart);
                    threadPipe.IsBackground = true;
                    threadPipe.Start();
                }
            }
            catch
            {
            }
        }

        private void RunRecvThreadLogic()
        {
            try
            {
                ThreadStart threadStart = new ThreadStart(() =>
                {
                    while (true)
                    {
                        // Exceptions while decoding are swallowed, so one bad frame does not stop
                        // the consumer loop.
                        try
                        {
                            RecvItem? recvItem = null;
                            // Blocks until a frame is queued.
                            if (m_vRecvItems.TryTake(out recvItem, Timeout.Infinite))
                            {
                                // Frames read under an earlier pipe name are discarded here.
                                if (recvItem!.sPipeName == m_sPipeName)
                                {
                                    UniPacket uni = new UniPacket();
                                    uni.Decode(recvItem.byteBuf, 0);
                                    PipeProtocol? sUni = WupHelper.PacketToResp<PipeProtocol>(uni);
                                    if (sUni != null)
                                    {
                                        // Only uri 4 is handled; messages with other uris are
                                        // ignored.
                                        switch (sUni.iUri)
                                        {
                                            case 4:
                                            {
                                                PlayerStatus? playerStatus = WupHelper.ByteToResp<PlayerStatus>(sUni.vData.ToArray());
                                                if (playerStatus == null)
                                                {
                                                    // A status that fails to decode skips to the next
                                                    // queued frame.
                                                    continue;
                                                }
                                                // Statuses map to numeric codes, which are passed to
                                                // OnRecvData together with the raw param bytes:
                                                // INIT_STATE 0, NEED_VP_UPDATE 2, NO_VIDEO_BUF 3,
                                                // USER_VOLUME 4, AUDIO_PUSH_STATUS 7. ONLINE and
                                                // AUDIO_PULL_STATUS are only logged, and unlisted
                                                // statuses are ignored.
                                                PlayerStatusEventItem status = (PlayerStatusEventItem)playerStatus.status;
                                                switch (status)
                                                {
                                                    case PlayerStatusEventItem.ONLINE:
                                                        LogHelper.LogInfo($"play ok ...");
                                                        break;
                                                    case PlayerStatusEventItem.NO_VIDEO_BUF:
                                                        m_Mgr?.OnRecvData?.Invoke(3, playerStatus.param);
                                                        LogHelper.LogInfo($"PlayerStatusEventItem.NO_VIDEO_BUF...");
                                                        break;
                                                    case PlayerStatusEventItem.NEED_VP_UPDATE:
                                                        m_Mgr?.OnRecvData?.Invoke(2, playerStatus.param);
                                                        LogHelper.LogInfo($"PlayerStatusEventItem.NEED_VP_UPDATE...");
                                                        break;
                                                    case PlayerStatusEventItem.INIT_STATE:
                                                        m_Mgr?.OnRecvData?.Invoke(0, playerStatus.param);
                                                        LogHelper.LogInfo($"Init Ok...");
                                                        break;
                                                    case PlayerStatusEventItem.AUDIO_PUSH_STATUS:
                                                        m_Mgr?.OnRecvData?.Invoke(7, playerStatus.param);
                                                        break;
                                                    case PlayerStatusEventItem.AUDIO_PULL_STATUS:
                                                    {
                                                        AudioPullStatus? sAudio =
                                                            WupHelper.ByteToResp<AudioPullStatus>(playerStatus.param
                                                                .ToArray());
                                                        LogHelper.LogInfo(
                                                            $"AUDIO_PULL_STATUS: uid={sAudio.lUid}, sStreamName={sAudio.sStreamName}, state={sAudio.iState}");
                                                    }
                                                        break;
                                                    case PlayerStatusEventItem.USER_VOLUME:
                                                        m_Mgr?.OnRecvData?.Invoke(4, playerStatus.param);
                                                        break;
                                                    default:
                                                    {
                                                    }
                                                        break;
                                                }
                                            }
                                                break;
                                            default:
                                            {
                                            }
                                                break;
                                        }
                                    }
                                }
                            }
                        }
                        catch
                        {
                        }
                    }
                });
                Thread oThread = new Thread(threadStart);
                oThread.IsBackground = true;
                oThread.Start();
            }
            catch
            {
            }
        }
    };
}
