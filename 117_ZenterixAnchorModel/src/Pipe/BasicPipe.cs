/*
 * Carries length-prefixed packets over a named pipe stream that a subclass supplies through
 * SetPipeStream. Each packet starts with a 4-byte total length that counts the prefix itself.
 * StartPipeReading runs a background thread that reads one packet at a time into a single reused
 * buffer. It copies each payload into a PipeDataEventArgs and queues ReadDataEvent on a lazily
 * created work scheduler. The thread ends, after raising PipeReadErrorEvent for a bad length, on
 * the first framing error or exception. WriteByteArray frames outgoing data the same way, and
 * Close drains, closes and disposes the stream before raising PipeClosedEvent.
 */
using System;
using System.IO.Pipes;
using System.Threading;
using System.Threading.Tasks;
using BelvaTra.Dispatcher;
using BelvaTra.Log;

namespace Zenterix.AnchorModel.Pipe
{
    public abstract class BasicPipe
    {
        /// <summary>
        /// Largest accepted total packet length, prefix included: 24 * 1024 = 24576 bytes.
        /// </summary>
        private static readonly int MaxLen = 24 * 1024;
        private readonly byte[] _recvBuf;
        private PipeStream _pipeStream;

        public event EventHandler<PipeDataEventArgs> ReadDataEvent;
        public event EventHandler<EventArgs> PipeClosedEvent;
        public event EventHandler<PipeErrorEventArgs> PipeReadErrorEvent;
        private string _pipeName { get;set;  } = "";
        private FxTaskScheduler workFxTask;
        private object workLock = new object();

        public BasicPipe() {
            try {
                // The buffer gets 20 spare bytes beyond MaxLen, so a full-size packet fits.
                _recvBuf = new byte[MaxLen + 20];
            } catch {
                //ignore
            }
        }

        public TaskScheduler WorkFxTask
        {
            // Created on first use under workLock, so concurrent callers get the same scheduler
            // instance.
            get {
                lock (workLock) {
                    if (workFxTask==null) {
                        workFxTask = new FxTaskScheduler(1, ThreadPriority.Normal);
                    }
                }
                return workFxTask;
            }
            private set { }
        }

        protected void SetPipeStream(PipeStream pipe, String pipeName)
        {
            _pipeStream = pipe;
            _pipeName = pipeName;
        }

        // 返回管道是否连接
        public bool IsConnected => _pipeStream != null && _pipeStream.IsConnected;

        // 关闭管道
        public void Close()
        {
            try
            {
                if (_pipeStream == null)
                {
                    return;
                }
                if (_pipeStream.IsConnected)
                {
                    // Waits until the peer has read what was written before the stream is closed.
                    _pipeStream.WaitForPipeDrain();
                    _pipeStream.Close();    // 会触发错误的事件，管道为空
                }

                // Disposal and the closed event also run when the stream was already disconnected.
                _pipeStream.Dispose();
                _pipeStream = null;
                PipeClosedEvent?.Invoke(this, new EventArgs());
            }
            catch (Exception ex)
            {
               //ignore
            }
        }

        // 启动管道读取线程
        public void StartPipeReading()
        {
            var readThread = new Thread(() => {
                try {
                    while (true) {
                        try {
                            Array.Clear(_recvBuf, 0, _recvBuf.Length);
                            // 获取包长度，UINT32
                            int nLen = _pipeStream.Read(_recvBuf, 0, 4);
                            if (nLen != 4) {
                                var readFailedEA = new PipeErrorEventArgs {
                                    PipeName = _pipeName,
                                    ErrCode = 0,
                                    ErrDesc = $"协议长度字段读取失败:len={nLen}"
                                };
                                PipeReadErrorEvent?.Invoke(this, readFailedEA);
                                break;
                            }
                            // 读数据过程出错，出现个错误事件
                            int pkgTotalLen = BitConverter.ToInt32(_recvBuf, 0);
                            // Values below 4 or above 24576 mean the stream is out of step; the
                            // thread raises code 1 and stops, since later bytes can no longer be
                            // framed.
                            if (pkgTotalLen < 4 || pkgTotalLen > MaxLen) {
                                var abnorLenEA = new PipeErrorEventArgs {
                                    PipeName = _pipeName,
                                    ErrCode = 1,
                                    ErrDesc = $"数据包长度异常:len={pkgTotalLen}"
                                };
                                PipeReadErrorEvent?.Invoke(this, abnorLenEA);
                                break;
                            }
                            if (pkgTotalLen > 8192) {
                                var msg = $"收到比较大的数据包，长度：{pkgTotalLen}";
                                Logging.Impl.Info(msg, null);
                            }

                            int nOffset = 0;
                            // The pipe may return fewer bytes than asked, so reads repeat until
                            // the payload is complete; for a length of 14, bytes go into indices 4
                            // to 13. A length of exactly 4 skips the loop and yields an empty
                            // payload.
                            while (nOffset < pkgTotalLen-4) {
                                int nRead = _pipeStream.Read(_recvBuf, 4 + nOffset, pkgTotalLen - nOffset - 4);
                                if (nRead <= 0) {
                                    throw new System.IO.EndOfStreamException();
                                }
                                nOffset += nRead;
                            }

                            // 分发到工作线程处理
                            var param = new PipeDataEventArgs(_recvBuf, nOffset);
                            Task.Factory.StartNew(() => { ProcessReadData(param); }, CancellationToken.None, TaskCreationOptions.None, WorkFxTask);
                        } catch (Exception ex) {
                            // Any read exception, including end of stream mid-payload, stops the
                            // reading thread without an error event.
                            break;
                        }
                    }
                } catch {
                    //ignore
                }
            }) {IsBackground = true};
            readThread.Start();
        }

        private void ProcessReadData(Object args)
        {
            try {
                if (args is PipeDataEventArgs e) {
                    ReadDataEvent?.Invoke(this, e);
                }
            } catch (Exception ex)
            {
            }
        }


        // 写数据到管道
        public void WriteByteArray(byte[] pBytes)
        {
            try
            {
                // Writes are silently skipped when the pipe is not connected or the data is null
                // or empty.
                if (!IsConnected || pBytes == null || pBytes.Length == 0)
                {
                    return;
                }
                var buffer = new byte[pBytes.Length + 4];
                // The prefix counts the 4 header bytes, so 10 bytes of data are sent as a 14-byte
                // packet.
                Array.Copy(BitConverter.GetBytes(pBytes.Length + 4), 0, buffer, 0, 4);
                Array.Copy(pBytes, 0, buffer, 4, pBytes.Length);
                _pipeStream?.Write(buffer, 0, buffer.Length);
            }
            catch (Exception ex)
            {
                //其余不需处理
            }
        }

        internal abstract int PipeId();
    }
}
