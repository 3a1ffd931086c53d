/*
 * Runs a named-pipe server that waits on a pool thread for one client, then reads messages framed
 * by a 4-byte length that includes the length field itself. It raises EventConnected once the
 * client connects, raises EventReadEvent on a separate pool thread for each complete message, and
 * raises EventError and stops reading on a short header, an out-of-range length or an end of
 * stream. CreatePipe must be called to start all of this.
 */
using System;
using System.IO.Pipes;
using System.Threading;
using TeldaVio;

namespace Zenterix.HomePageEx2.PlayerModel
{
    /// <summary>
    /// 管道读取服务器
    /// </summary>
    internal class ReadPipeServer
    {
        /// <summary>
        /// 管理名称
        /// </summary>
        internal string sPipeName { get; set; }= "{4EEAB023-F89C-4EA8-9DF7-10885937CBCF}";
        /// <summary>
        /// 命名管道实例
        /// </summary>
        private NamedPipeServerStream _pipe;
        /// <summary>
        /// 用来接收报文的内存缓冲
        /// </summary>
        private byte[] _recvBuf = new byte[4096];

        /// <summary>
        /// 常规读取事件触发器
        /// </summary>
        public event EventHandler<PipeReadEventArgs> EventReadEvent;

        /// <summary>
        /// Raised once, on the listener thread, right after the client connects.
        /// </summary>
        public event EventHandler EventConnected;

        /// <summary>
        /// The event args carry sPipeName so a subscriber can tell which pipe failed.
        /// </summary>
        public event EventHandler<PipeErrorEventArgs> EventError;


        /// <summary>
        /// The finalizer is the only place the pipe is disposed.
        /// </summary>
        ~ReadPipeServer()
        {
            try
            {
                if (_pipe != null)
                {
                    _pipe.Dispose();
                }
            }
            catch (Exception ex)
            {
            }
        }
        /// <summary>
        /// 创建管道并监听
        /// </summary>
        /// <param name="sName"></param>
        internal void CreatePipe(string sName)
        {
            try
            {
                sPipeName = sName;
                // The OS pipe name is sName plus "1", allows one instance, and uses byte mode with
                // asynchronous I/O.
                _pipe = new NamedPipeServerStream(sPipeName + "1",
                    PipeDirection.InOut, 1,
                    PipeTransmissionMode.Byte,
                    PipeOptions.Asynchronous,
                    1, 1);

                if (_pipe != null)
                {
                    StartPipeListon();
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// 从管道实例中读取数据
        /// </summary>
        private void StartPipeListon()
        {
            try
            {
                ThreadPool.QueueUserWorkItem((state) =>
                {
                    try
                    {
                        NamedPipeServerStream myPipe = state as NamedPipeServerStream;
                        // Blocks this pool thread until a client connects.
                        myPipe.WaitForConnection();
                        EventConnected?.Invoke(this, null);
                        while (true)
                        {
                            Array.Clear(_recvBuf, 0, _recvBuf.Length);

                            // The length is read as an Int32 in host byte order from the first 4
                            // bytes.
                            if (myPipe.Read(_recvBuf, 0, 4) != 4)
                            {
                                var eArgs = new PipeErrorEventArgs();
                                eArgs.sPipeName = sPipeName;
                                EventError?.Invoke(this, eArgs);
                                break;
                            }

                            Int32 iLen = BitConverter.ToInt32(_recvBuf, 0);
                            // The range 4..4096 keeps a whole frame inside the 4096-byte buffer;
                            // e.g. a length of 20 means 16 payload bytes follow the header.
                            if (iLen < 4 || iLen > 4096)
                            {
                                var eArgs = new PipeErrorEventArgs();
                                eArgs.sPipeName = sPipeName;
                                EventError?.Invoke(this, eArgs);
                                break;
                            }
                           
                            int iReaded = 0;
                            // Loops because a pipe Read can return fewer bytes than asked for; the
                            // payload goes in after the 4 header bytes.
                            while (iReaded < iLen - 4)
                            {
                                int iCount = myPipe.Read(_recvBuf, 4 + iReaded, iLen - iReaded - 4);
                                if (iCount <= 0)
                                {
                                    var eArgs = new PipeErrorEventArgs();
                                    eArgs.sPipeName = sPipeName;
                                    EventError?.Invoke(this, eArgs);
                                    // Returns rather than breaks, which ends the listener thread
                                    // just the same.
                                    return;
                                }
                                iReaded += iCount;
                            }
                            //读到的内存以委托形式传递到海虎客户端
                            ThreadPool.QueueUserWorkItem((objTh) =>
                            {
                                try
                                {
                                    // Each message is handed on with the receive buffer and the
                                    // payload byte count, which excludes the 4-byte header.
                                    var argsTh = objTh as PipeReadEventArgs;
                                    EventReadEvent?.Invoke(this, argsTh);
                                }
                                catch (Exception ex)
                                {
                                }
                            }, new PipeReadEventArgs(ref _recvBuf,iReaded));
                        }
                    }
                    catch (Exception ex)
                    {
                    }
                }, _pipe);
            }
            catch (Exception ex)
            {
            }
        }
    }
}
