/*
 * Runs the server side of two named pipes that share one random base name: one pipe receives and
 * the other sends length-prefixed messages. CreatePipe builds both pipes and waits for each client
 * connection on its own thread. Once the read pipe connects, a background thread loops over
 * incoming frames and raises EventRecvData with a DataBuffer for each. WriteByteArray writes only
 * after the write pipe has connected, and DoClose clears both connected flags and closes the
 * streams. All events are raised on these worker threads, not on the caller's thread.
 */
using System;
using System.IO.Pipes;
using System.Threading;
using System.Threading.Tasks;
using BelvaTra.Scheduler;
using System.Collections.Concurrent;

namespace Zenterix.VideoPage.Pipe
{
    public class PipeServer
    {
        /// <summary>
        /// Base name given to the client. The server reads from this name plus "1" and writes to
        /// this name plus "2", so a client writes to the "1" pipe and reads from the "2" pipe.
        /// </summary>
        public string sPiepName = "";
        private string sWriteName;
        private string sReadName;
        /// <summary>
        /// Set by the connection threads and cleared by DoClose; WriteByteArray checks
        /// bWriteConnected and silently drops data while it is false.
        /// </summary>
        public bool bWriteConnected;
        public bool bReadConnected;

        //pip
        private NamedPipeServerStream pipeWriteServer;
        private NamedPipeServerStream pipeReadServer;

        //protocol task queue
        private TaskScheduler m_readTaskScheler = BelvaTra.Scheduler.TaskService.CreateNewScheduler(1, ThreadPriority.Normal);
        private BlockingCollection<DataBuffer> m_vDataBufs = new BlockingCollection<DataBuffer>();

        /// <summary>
        /// One receive buffer is reused for every message. It is sized to MaxLen so the largest
        /// allowed frame, header included, fits. DataBuffer copies the payload out before the next
        /// read overwrites it.
        /// </summary>
        private readonly byte[] m_recvBuf = new byte[MaxLen];
        private static readonly int MaxLen = 1024 * 1024;

        public event EventHandler EventConnected = null;
        public event EventHandler EventWritePipeConnected = null;//写入管道成功
        public event EventHandler<DataBuffer> EventRecvData = null;
        public event EventHandler EventReadError = null;

        public void CreatePipe()
        {
            try
            {
                // A fresh GUID on each call gives every pipe pair a distinct name.
                sPiepName = string.Format("nmp_{0}", Guid.NewGuid().ToString("N"));
                sReadName = sPiepName + "1";
                sWriteName = sPiepName + "2";
                // Allows up to two server instances per name, uses asynchronous mode and requests
                // 1-byte in and out buffers.
                pipeWriteServer = new NamedPipeServerStream(sWriteName, PipeDirection.InOut, 2, PipeTransmissionMode.Byte, PipeOptions.Asynchronous, 1, 1);
                pipeReadServer = new NamedPipeServerStream(sReadName, PipeDirection.InOut, 2, PipeTransmissionMode.Byte, PipeOptions.Asynchronous, 1, 1);

                Thread writeTgd = new Thread(new ThreadStart(() =>
                {
                    try
                    {
                        // Blocks this thread until a client opens the write pipe.
                        pipeWriteServer.WaitForConnection();
                        bWriteConnected = true;
                        EventWritePipeConnected?.Invoke(this, null);
                    }
                    catch
                    {

                    }
                }));

                Thread readTgd = new Thread(new ThreadStart(() =>
                {
                    try
                    {
                        pipeReadServer.WaitForConnection();
                        bReadConnected = true;
                        EventConnected?.Invoke(this, null);

                        // The receive loop runs on a background thread, so it does not keep the
                        // process alive at exit.
                        new Thread(new ThreadStart(() =>
                        {
                            try
                            {
                                while (true)
                                {
                                    //读包头
                                    if (pipeReadServer.Read(m_recvBuf, 0, 4) != 4)
                                    {
                                        EventReadError?.Invoke(this, null);
                                        break;
                                    }
                                    // The header counts itself: a 10-byte payload arrives with a
                                    // header of 14, so a dataLen below 4 is rejected. BitConverter
                                    // reads in this machine's byte order, the same order
                                    // WriteByteArray uses.
                                    int dataLen = BitConverter.ToInt32(m_recvBuf, 0);
                                    //包长度不合法
                                    if (dataLen < 4 || dataLen > MaxLen)
                                    {
                                        EventReadError?.Invoke(this, null);
                                        break;
                                    }
                                    //读取实际数据,排除首4字节长度包头
                                    int readLen = 0;
                                    // Read may return fewer bytes than requested, so this loop
                                    // keeps filling m_recvBuf after the header until all dataLen -
                                    // 4 payload bytes have arrived. A return of 0 or less raises
                                    // EventReadError and ends the thread.
                                    while (readLen < (dataLen - 4))
                                    {
                                        int count = pipeReadServer.Read(m_recvBuf, 4 + readLen, (dataLen - readLen - 4));
                                        if (count <= 0)
                                        {
                                            EventReadError?.Invoke(this, null);
                                            return;
                                        }
                                        readLen += count;
                                    }

                                    //回调协议数据
                                    EventRecvData?.Invoke(this, new DataBuffer(m_recvBuf, readLen));
                                }
                            }
                            catch
                            {
                            }
                        }))
                        { IsBackground = true }.Start();
                    }
                    catch
                    {
                    }
                }));

                writeTgd.Start();
                readTgd.Start();
            }
            catch
            {

            }
        }

        /// <summary>
        /// 十六进制写管道，自动加上首4字节长度
        /// </summary>
        /// <param name="pBytes"></param>
        public void WriteByteArray(byte[] pBytes)
        {
            try
            {
                // The call is dropped if the client has not connected yet or there is nothing to
                // send; any write failure is swallowed.
                if (!bWriteConnected || pBytes == null || pBytes.Length == 0) return;
                //增加包头
                byte[] bytes = new byte[pBytes.Length + 4];
                // Prefixes a 4-byte length that includes the header itself, matching the framing
                // the receive loop expects; for example, 6 payload bytes produce a 10-byte frame
                // that starts with the value 10.
                Array.Copy(BitConverter.GetBytes(pBytes.Length + 4), 0, bytes, 0, 4);
                Array.Copy(pBytes, 0, bytes, 4, pBytes.Length);

                pipeWriteServer?.Write(bytes, 0, bytes.Length);

            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// 关闭管道
        /// </summary>
        public void DoClose()
        {
            try
            {
                // The flags are cleared before the streams close, so later WriteByteArray calls
                // return early.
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
    }
}
