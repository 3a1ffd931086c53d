/*
 * Runs a pair of named-pipe servers: one for outgoing and one for incoming length-prefixed
 * messages. CreatePipe creates both pipes under a fresh unique name and starts threads that wait
 * for a client on each. After the read pipe connects, a background thread turns frames into
 * EventRecvData calls. WriteByteArray frames and sends data once the write pipe is connected, and
 * DoClose clears both flags and closes the streams. Most failures are caught and discarded.
 */
using BelvaTra.Scheduler;
using System;
using System.Collections.Concurrent;
using System.Threading;
using System.Threading.Tasks;
using System.IO.Pipes;

namespace Zenterix.VideoManagerWindow.Pipe
{
    /// <summary>
    /// Holds the body of one received frame, copied out of the shared receive buffer.
    /// </summary>
    public class DataBuffer
    {
        public int DataLen { get; set; }
        public byte[] DataBytes { get; set; }

        public DataBuffer(byte[] pData, int dataLen)
        {
            DataBytes = new byte[dataLen];
            // Starts copying at offset 4, skipping the length header, so pData must hold at least
            // dataLen + 4 bytes.
            Array.Copy(pData, 4, DataBytes, 0, dataLen);
            DataLen = dataLen;
        }
    }

    public class PipeServer
    {
        /// <summary>
        /// Upper limit on a frame's length, header included: 0x100000, which is 1 MiB.
        /// </summary>
        private static readonly int MaxLen = 0x100000;
        #region 公开成员
        public string sPiepName = "";
        public event EventHandler EventConnected;
        public event EventHandler EventWritePipeConnected;
        public event EventHandler<DataBuffer> EventRecvData;
        public event EventHandler EventReadError;
        #endregion
        #region 私有成员
        private string sWriteName = null;
        private string sReadName = null;

        public bool bWriteConnected = false;
        public bool bReadConnected = false;

        private NamedPipeServerStream pipeWriteServer = null;

        private NamedPipeServerStream pipeReadServer = null;

        private TaskScheduler m_readTaskScheler = TaskService.CreateNewScheduler(1, ThreadPriority.Normal);//创建调度器

        private BlockingCollection<DataBuffer> m_vDataBufs = new BlockingCollection<DataBuffer>();
        /// <summary>
        /// Reused for every frame; handlers get a copy through DataBuffer, so the next read does
        /// not overwrite data they hold.
        /// </summary>
        private readonly byte[] m_recvBuf = new byte[MaxLen];

        #endregion
        #region 公开函数
        /// <summary>
        /// Must run before the connection events can fire or before WriteByteArray can send
        /// anything. A client finds the pipes through sPiepName followed by "1" (the pipe this side
        /// reads) or "2" (the pipe this side writes).
        /// </summary>
        public void CreatePipe()
        {
            try
            {
                // "N" format gives 32 hex digits with no dashes, so every call produces new pipe
                // names.
                sPiepName = string.Format("nmp_{0}", Guid.NewGuid().ToString("N"));
                sReadName = sPiepName + "1";
                sWriteName = sPiepName + "2";

                // The pipes allow up to two server instances and are created with in and out
                // buffer sizes of 1.
                pipeWriteServer = new NamedPipeServerStream(sWriteName,
                PipeDirection.InOut, 2, PipeTransmissionMode.Byte,
                PipeOptions.Asynchronous, 1, 1);
                pipeReadServer = new NamedPipeServerStream(sReadName,
               PipeDirection.InOut, 2, PipeTransmissionMode.Byte,
               PipeOptions.Asynchronous, 1, 1);

                //写管道连接线程
                Thread th_Main = new Thread(() =>
                {
                    try
                    {
                        // Blocks this thread until a client connects. Only after that does
                        // WriteByteArray send data.
                        pipeWriteServer.WaitForConnection();
                        bWriteConnected = true;

                        if (EventWritePipeConnected != null)
                            EventWritePipeConnected(this, null);
                    }
                    catch
                    {
                    }
                });

                th_Main.Start();

                //管道读取线程
                Thread th = new Thread(() =>
                {
                    try
                    {
                        // The read loop starts only after a client connects, on its own background
                        // thread.
                        pipeReadServer.WaitForConnection();
                        bReadConnected = true;
                        EventConnected?.Invoke(this, null);

                        Thread ReadThread = new Thread(() =>
                        {
                            try
                            {
                                while (true)
                                {
                                    // Expects the whole 4-byte header in a single Read. A shorter
                                    // result, including 0 at end of stream, raises EventReadError
                                    // and stops reading.
                                    int iSize = pipeReadServer.Read(m_recvBuf, 0, 4);
                                    if (iSize != 4)
                                    {
                                        EventReadError?.Invoke(this, null);
                                        break;
                                    }
                                    // The length is decoded in BitConverter's machine byte order
                                    // and counts the 4 header bytes. A value of 14 means 10 body
                                    // bytes follow.
                                    int iLen = BitConverter.ToInt32(m_recvBuf, 0);
                                    if (iLen < 4 || iLen > MaxLen)
                                    {
                                        EventReadError?.Invoke(this, null);
                                        break;
                                    }
                                    int iTotal = 0;
                                    // Reads in a loop until all iLen - 4 body bytes have arrived,
                                    // placing them right after the header slot. A header of
                                    // exactly 4 skips this loop and delivers an empty buffer.
                                    while (iTotal < iLen - 4)
                                    {
                                        int iRead = pipeReadServer.Read(m_recvBuf, 4 + iTotal, iLen - iTotal - 4);
                                        if (iRead <= 0)
                                        {
                                            EventReadError?.Invoke(this, null);
                                            return;
                                        }
                                        iTotal += iRead;
                                    }
                                    // Runs the handlers synchronously on the reader thread, so no
                                    // further frame is read until they return.
                                    EventRecvData?.Invoke(this, new DataBuffer(m_recvBuf, iTotal));
                                }
                            }
                            catch
                            {
                            }
                        });
                        ReadThread.IsBackground = true;
                        ReadThread.Start();
                    }
                    catch
                    {
                    }
                });

                th.Start();

            }
            catch
            {
            }


        }

        /// <summary>
        /// Silently drops data while the write pipe is unconnected or the input is null or empty.
        /// Otherwise it writes synchronously on the caller's thread.
        /// </summary>
        public void WriteByteArray(byte[] pBytes)
        {

            try
            {
                if (bWriteConnected == false || pBytes == null || pBytes.Length == 0)
                    return;
                byte[] sendBytes = new byte[pBytes.Length + 4];
                // The header counts itself. A 10-byte payload is sent as a header of 14 followed
                // by the 10 bytes, which is the format the reader expects.
                Array.Copy(BitConverter.GetBytes(pBytes.Length + 4), 0, sendBytes, 0, 4);
                Array.Copy(pBytes, 0, sendBytes, 4, pBytes.Length);
                pipeWriteServer?.Write(sendBytes, 0, sendBytes.Length);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Clears both flags first, so WriteByteArray stops sending before the streams are closed.
        /// Only close failures are logged.
        /// </summary>
        public void DoClose()
        {
            try
            {
                bReadConnected = false;
                bWriteConnected = false;

                if (pipeWriteServer != null)
                {
                    pipeWriteServer.Close();
                    pipeWriteServer = null;
                }
                if (pipeReadServer != null)
                {
                    pipeReadServer.Close();
                    pipeReadServer = null;
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(string.Format("pipe close error:{0}", e.Message.ToString()));
            }
        }
        #endregion
    }
}
