/*
 * Client side of a length-prefixed message channel over a local named pipe. CreateAndConnect
 * blocks until the pipe connects, raises EventConnected, then starts three background threads: one
 * reads frames from the pipe into m_recvDataArgs, one drains that queue and raises EventMessage,
 * and one drains m_sendDataArgs, which PushMessage fills, and writes framed messages. Each frame
 * is a 4-byte Int32 length in machine byte order that counts itself, followed by the payload.
 * Frames whose length prefix exceeds MAX_BUF are read and thrown away, and only their size is
 * reported through EventDataOutOfLimit. When the pipe ends, the reader thread clears
 * m_bPipeRunning and posts a null to the send queue so the send thread wakes and leaves its loop.
 */
using System;
using System.Collections.Concurrent;
using System.IO.Pipes;
using System.Threading;


namespace FXPipeWrapper.IO
{
    /// <summary>
    /// Holds its own copy of a message payload, so the source buffer can be reused or changed after
    /// construction.
    /// </summary>
    public class DataArgs
    {
        public byte[] byteBuf { set; get; }
        /// <summary>
        /// Copies the first iLen bytes of recvBuf; a call with only two arguments binds here and
        /// not to the overload below, because C# prefers the candidate that needs no default
        /// argument.
        /// </summary>
        public DataArgs(ref byte[] recvBuf, int iLen)
        {
            byteBuf = new byte[iLen];
            Array.Copy(recvBuf, 0, byteBuf, 0, iLen);
        }

        /// <summary>
        /// Copies iLen bytes starting at iStart; the pipe reader passes 4 to skip the length prefix
        /// kept at the front of its receive buffer.
        /// </summary>
        public DataArgs(ref byte[] recvBuf, int iLen,int iStart= 4)
        {
            byteBuf = new byte[iLen];
            Array.Copy(recvBuf, iStart, byteBuf, 0, iLen);
        }
    }

    /// <summary>
    /// Reports a discarded oversized frame; iSize is the number of payload bytes that were read and
    /// dropped, without the 4-byte prefix.
    /// </summary>
    public class DataOutOfLimitArgs
    {
        public int iSize { set; get; }
        public DataOutOfLimitArgs()
        {
        }
    }

    public class DataClientStream
    {
        private string m_pipeName = "";

        private NamedPipeClientStream m_clientStream = null;

        private bool m_bPipeConnected = false;

        public event EventHandler<DataArgs> EventMessage;

        public event EventHandler EventConnected;

        public event EventHandler EventDisconnected;

        public event EventHandler<DataOutOfLimitArgs> EventDataOutOfLimit;

        /// <summary>
        /// serverName is not stored; CreateAndConnect always connects on the local machine ".".
        /// </summary>
        public DataClientStream(string nextName,string serverName = ".")
        {
            m_pipeName = nextName;
        }

        public void CreateAndConnect()
        {
            try
            {
                // Connect with no timeout waits until a server pipe with this name is available;
                // every Read and Write below is still a blocking call made on its own thread.
                m_clientStream = new NamedPipeClientStream(".", m_pipeName, PipeDirection.InOut,PipeOptions.WriteThrough|PipeOptions.Asynchronous);
                m_clientStream.Connect();
                m_bPipeConnected = true;
                // Fires before the worker threads start; messages pushed from a handler wait in
                // m_sendDataArgs until the send thread runs.
                EventConnected?.Invoke(this, null);
                RunPipeLogic();
                RunRecvLogic();
                RunSendLogic();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Takes queued payloads in order, waiting without timeout, and writes each as one frame: a
        /// 10-byte payload becomes a 14-byte buffer whose first 4 bytes hold 14. Items taken while
        /// m_bPipeConnected is false are dropped, and a null item only wakes the loop so it can see
        /// m_bPipeRunning turned false. Write errors are swallowed and the loop moves on to the
        /// next item.
        /// </summary>
        private void RunSendLogic()
        {
            Thread thread = new Thread(() => {
                try
                {
                    while (m_bPipeRunning)
                    {
                        try
                        {
                            DataArgs args = null;
                            if (m_sendDataArgs.TryTake(out args, -1))
                            {
                                if (m_bPipeConnected && args != null)
                                {
                                    byte[] sendBuf = new byte[args.byteBuf.Length + 4];
                                    
                                    Array.Copy(BitConverter.GetBytes(args.byteBuf.Length+4), 0, sendBuf, 0, 4);
                                    Array.Copy(args.byteBuf, 0, sendBuf, 4, args.byteBuf.Length);

                                    m_clientStream?.Write(sendBuf, 0, sendBuf.Length);
                                }
                            }
                        }
                        catch
                        {

                        }
                    }
                    m_sendDataArgs.Dispose();
                    m_sendDataArgs = null;
                }
                catch
                {

                }
            });
            thread.IsBackground = true;
            thread.Start();
        }
        /// <summary>
        /// Raises EventMessage on its own thread, one message at a time in arrival order, so a slow
        /// handler delays later messages but does not block the pipe reader, which only adds to the
        /// unbounded queue. Exceptions thrown by handlers are swallowed.
        /// </summary>
        private void RunRecvLogic()
        {
            Thread thread = new Thread(() => {
                try
                {
                    while (m_bPipeRunning)
                    {
                        try
                        {
                            DataArgs args = null;
                            if (m_recvDataArgs.TryTake(out args,-1))
                            {
                                if (args != null)
                                {
                                    EventMessage?.Invoke(this, args);
                                }
                            }
                        }
                        catch
                        {

                        }
                    }
                    m_recvDataArgs.Dispose();
                    m_sendDataArgs = null;
                }
                catch
                {

                }
            });
            thread.IsBackground = true;
            thread.Start();
        }
        /// <summary>
        /// Receive buffer used by the pipe thread: bytes 0 to 3 hold the current prefix and the
        /// payload starts at index 4. An accepted prefix is at most MAX_BUF, so the payload ends at
        /// or before MAX_BUF and always fits.
        /// </summary>
        private byte[] m_bufBytes = new byte[MAX_BUF];

        /// <summary>
        /// Cleared only by the pipe thread when the connection ends; the send and receive loops
        /// check it between items.
        /// </summary>
        private bool m_bPipeRunning = true;

        /// <summary>
        /// 2,097,152 bytes; the largest length prefix accepted, header included.
        /// </summary>
        static readonly long MAX_BUF = 1024 * 2048;
        private void RunPipeLogic()
        {
            Thread thread = new Thread(() => {
                try
                {
   
                    while (true)
                    {
                        try
                        {
                            // Anything other than exactly 4 bytes for the prefix, including 0 at
                            // end of stream, counts as a disconnect and ends the loop.
                            if(m_clientStream.Read(m_bufBytes, 0, 4)!=4)
                            {
                                m_bPipeConnected = false;
                                EventDisconnected?.Invoke(this, null);
                                m_bPipeRunning = false;
                                break;
                            }
                            // The prefix counts itself, so a value of 4 means an empty payload and
                            // the read loop below reads nothing.
                            int iLen = BitConverter.ToInt32(m_bufBytes, 0);
                            if (iLen < 4)
                            {
                                // 长度前缀无效，无法继续解析
                                m_bPipeConnected = false;
                                EventDisconnected?.Invoke(this, null);
                                m_bPipeRunning = false;
                                break;
                            }
                            bool bDataOut = false;
                            if (iLen>MAX_BUF)
                            {
                                // 数据太大了
                                bDataOut = true;
                            }


                            int iRecvLen = 0;
                            while (iRecvLen < iLen - 4)
                            {
                                int iRead = 0;
                                if (bDataOut)
                                {
                                    // Oversized payloads are drained in pieces of at most 8000
                                    // bytes into the same buffer region and overwritten: for a
                                    // prefix of 3,000,004 the loop reads 375 pieces of 8000 bytes
                                    // to consume the 3,000,000 payload bytes.
                                    int iRead2Log = iLen - iRecvLen - 4 > 8000 ? 8000 : iLen - iRecvLen - 4;
                                    iRead = m_clientStream.Read(m_bufBytes, 4, iRead2Log);
                                }
                                else
                                {
                                    // A single Read may return fewer bytes than requested; the
                                    // loop keeps reading until iRecvLen reaches iLen - 4.
                                    iRead = m_clientStream.Read(m_bufBytes, 4 + iRecvLen, iLen - iRecvLen - 4);

                                }
                                // A read of 0 bytes mid-payload throws; the catch below swallows
                                // it, drops the partial frame and goes back to reading a prefix,
                                // which then decides whether the pipe is closed.
                                if (iRead <= 0)
                                {
                                    throw new System.IO.EndOfStreamException();
                                }
                                iRecvLen += iRead;
                            }
                            if (bDataOut)
                            {
                                DataOutOfLimitArgs dataOutArgs = new DataOutOfLimitArgs();
                                dataOutArgs.iSize = iRecvLen;
                                // Raised with a null sender, unlike the other events, which pass
                                // this stream.
                                EventDataOutOfLimit?.Invoke(null, dataOutArgs);
                            }
                            else
                            {
                                // DataArgs copies the payload out, so the next frame can overwrite
                                // the shared buffer.
                                DataArgs args = new DataArgs(ref m_bufBytes, iRecvLen, 4);
                                m_recvDataArgs.Add(args);
                            }
                        }
                        catch
                        {

                        }
                    }
                    // Shutdown order: clear the running flag, then post a null so the send thread
                    // blocked in TryTake wakes, sees the flag and exits.
                    m_bPipeRunning = false;
                    m_sendDataArgs.Add(null);
                    m_recvDataArgs.Dispose();
                    m_recvDataArgs = null;

                }
                catch
                {

                }
            });
            thread.IsBackground = true;
            thread.Start();
        }

        BlockingCollection<DataArgs> m_recvDataArgs = new BlockingCollection<DataArgs>();
        BlockingCollection<DataArgs> m_sendDataArgs = new BlockingCollection<DataArgs>();

        /// <summary>
        /// Copies the bytes at call time and queues them for the send thread; errors are swallowed,
        /// and once the send queue has been set to null, pushes are silently dropped.
        /// </summary>
        public void PushMessage(ref byte[] bytes)
        {
            try
            {
                DataArgs args = new DataArgs(ref bytes, bytes.Length);
                m_sendDataArgs?.Add(args);
            }
            catch
            {

            }
        }
    }
}
