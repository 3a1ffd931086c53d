/*
 * Reads length-prefixed messages from a named pipe server and raises events for connection, for
 * each complete message and for errors. CreatePipe must be called first: it sizes the buffers,
 * creates a single-instance asynchronous pipe and starts a thread-pool worker. That worker waits
 * for one client and then loops over frames. Each frame begins with a 4-byte Int32 length that
 * counts itself, and its body is read into one of three reused buffers chosen by size. The worker
 * stops at the first bad length or short read, after raising EventError.
 */
using System;
using System.IO.Pipes;
using Zenterix.MessageBus.CmdLog;
using System.Security.Principal;
using static Zenterix.MessageBus.CommImpl;

namespace Zenterix.PlayerModel.VideoFunc
{
    internal class ReadPipeServer
    {
        #region enum define
        #endregion

        #region data define
        /// <summary>
        /// Replaced by CreatePipe; the pipe's name is this value with "1" appended.
        /// </summary>
        internal string sPipeName { set; get; } = "636450012312287974_2610811718788501";
        private NamedPipeServerStream _pipe;

        /// <summary>
        /// Receive buffers by size class. The 10K one is allocated in CreatePipe and the others on
        /// the first frame that needs them; all are kept and reused for later frames.
        /// </summary>
        private byte[] _recvBuf10K;
        private byte[] _recvBuf100K;
        private byte[] _recvBufLarge;

        int iSize10K = 1024 * 10;
        int iSize100K = 1024 * 100;
        /// <summary>
        /// Largest accepted frame in bytes, set in CreatePipe from a setting given in KB; for
        /// example, 1024 gives 1,048,576.
        /// </summary>
        int iBufferMaxSize;

        #endregion

        #region event define
        public event EventHandler<PipeReadEventArgs> EventReadEvent;
        public event EventHandler EventConnected;
        public event EventHandler<PipeErrorEventArgs> EventError;

        #endregion


        #region 析构函数
        /// <summary>
        /// The finalizer disposes the pipe and ignores any error from doing so.
        /// </summary>
        ~ReadPipeServer()
        {
            try
            {
                _pipe?.Dispose();
            }
            catch (Exception)
            {
            }
        }

        internal void CreatePipe(string sName)
        {
            try
            {
                if (_recvBuf10K == null)
                {
                    _recvBuf10K = new byte[iSize10K + 20];
                }
                iBufferMaxSize = global::Zenterix.MessageBus.Setting.GlobalAppSetting.Instance().iPlayerPipeBufferMaxSize * 1024;
                sPipeName = sName;
                // One instance, asynchronous, byte mode, with in and out buffer sizes of 1; the
                // "1" suffix keeps it apart from the write pipe built on the same base name.
                _pipe = new NamedPipeServerStream(sPipeName + "1", PipeDirection.InOut, 1,
                        PipeTransmissionMode.Byte, PipeOptions.Asynchronous, 1, 1);
                if (_pipe != null)
                {
                    StartPipeListon();
                }
            }
            catch (Exception)
            {
            }
        }

        private void StartPipeListon()
        {
            try
            {
                System.Threading.ThreadPool.QueueUserWorkItem((state) =>
                {
                    try
                    {
                        // Blocks the pool thread until a client connects; only one client is
                        // served, and once the loop ends the worker does not wait again.
                        _pipe.WaitForConnection();
                        EventConnected?.Invoke(this, null);

                        byte[] recvBuf = new byte[10];
                        while (true)
                        {
                            Array.Clear(recvBuf, 0, recvBuf.Length);
                            // Any result other than 4, including 0 when the client closes, is
                            // reported as error type 0 and ends the loop.
                            int nLenByte = _pipe.Read(recvBuf, 0, 4);
                            if (nLenByte != 4)
                            {
                                PipeErrorEventArgs eA = new PipeErrorEventArgs()
                                {
                                    sPipeName = sPipeName,
                                    iErrorType = 0,
                                    iDataLength = nLenByte,
                                };
                                EventError?.Invoke(this, eA);
                                break;
                            }

                            int packHeader = BitConverter.ToInt32(recvBuf, 0);
                            // The length counts its own 4 bytes, so 4 means an empty body; values
                            // outside 4..iBufferMaxSize raise error type 1 and stop reading.
                            if (packHeader < 4 || packHeader > iBufferMaxSize)
                            {
                                PipeErrorEventArgs eA = new PipeErrorEventArgs()
                                {
                                    sPipeName = sPipeName,
                                    iErrorType = 1,
                                    iDataLength = packHeader,
                                };
                                EventError?.Invoke(this, eA);
                                break;
                            }
                            int iActualRecv = 0;
                            // Buffer choice by length: 5,000 uses the 10K buffer, 50,000 uses the
                            // 100K buffer and 200,000 uses the large one; each buffer has 20 spare
                            // bytes.
                            byte[] recvBuffData = _recvBuf10K;
                            if (packHeader > iSize10K && packHeader <= iSize100K)
                            {
                                if (_recvBuf100K == null)
                                {
                                    _recvBuf100K = new byte[iSize100K + 20];
                                }
                                recvBuffData = _recvBuf100K;
                            }
                            else if (packHeader > iSize100K)
                            {
                                if (_recvBufLarge == null)
                                {
                                    _recvBufLarge = new byte[iBufferMaxSize + 20];
                                }
                                recvBuffData = _recvBufLarge;
                            }
                            // Cleared before every frame so the shared buffer keeps no bytes from
                            // an earlier, longer message.
                            Array.Clear(recvBuffData, 0, recvBuffData.Length);
                            while (iActualRecv < packHeader - 4)
                            {
                                // The body is stored from offset 4, leaving the first four bytes
                                // zero. For example, length 20 reads 16 bytes into indexes 4..19,
                                // possibly over several reads.
                                int nRead = _pipe.Read(recvBuffData, 4 + iActualRecv, packHeader - iActualRecv - 4);
                                // A read of 0 or less means the stream ended mid-frame; it raises
                                // error type 0 and returns, which ends the worker.
                                if (nRead <= 0)
                                {
                                    PipeErrorEventArgs eA = new PipeErrorEventArgs()
                                    {
                                        sPipeName = sPipeName,
                                        iErrorType = 0,
                                        iDataLength = nRead,
                                    };
                                    EventError?.Invoke(this, eA);
                                    return;
                                }
                                iActualRecv += nRead;
                            }
                            // Handlers run synchronously on this worker and get the shared buffer
                            // plus the body length. The next frame clears and overwrites that
                            // buffer, so a handler must copy anything it needs later.
                            PipeReadEventArgs eventArgs = new PipeReadEventArgs(ref recvBuffData, iActualRecv);
                            EventReadEvent?.Invoke(this, eventArgs);
                            // Logs bodies larger than 51,200 bytes.
                            if (iActualRecv > 50 * 1024)
                            {
                                string large = string.Format("收到比较大的数据包，长度：{0}", iActualRecv);
                                Impl.PostMessage(new TafLog(large));
                            }
                        }
                    }
                    catch (Exception)
                    { }
                }, _pipe);
            }
            catch (Exception)
            {
            }
        }
        #endregion
    }
}
