/*
 * Client end of a named pipe that sends request commands and turns incoming responses into
 * WXEventMsg events. Each frame is a 4-byte length followed by a Wup-serialized command, in both
 * directions. After ConnectAsync succeeds, ReceiveData reads frames on a background task and
 * queues decoded responses in m_RspBlock. A consumer task, started by the constructor, takes the
 * queued responses and raises events. Disconnected cancels the shared token and closes the stream
 * for good.
 */
using System;
using System.Buffers;
using System.Collections.Concurrent;
using System.IO.Pipes;
using System.Threading;
using System.Threading.Tasks;
using BelvaTra;
using ShareWXAppletMsg;
using Wup;
using Wup.Jce;

namespace Zenterix.Advertise.WeChatGame.Model
{
    /// <summary>
    /// Client读取pipe消息处理
    /// </summary>
    public class PipeClient
    {
        private readonly NamedPipeClientStream _pipeClientStream;
        /// <summary>
        /// Shared by the connect, the reads and the writes. Disconnected cancels it and it is never
        /// replaced, so a disconnected instance cannot connect again.
        /// </summary>
        private readonly CancellationTokenSource _cts = new();
        /// <summary>
        /// Raised on the consumer task's thread-pool thread, once for each event-callback response.
        /// </summary>
        public EventHandler<WXAppletEventMsg>? WXEventMsg;
        /// <summary>
        /// 线程安全的应答消息队列
        /// </summary>
        private BlockingCollection<WXAppletResponseCommand> m_RspBlock = new BlockingCollection<WXAppletResponseCommand>();

        public PipeClient(string pipeName)
        {
            _pipeClientStream =
                new NamedPipeClientStream(".", pipeName, PipeDirection.InOut, PipeOptions.WriteThrough | PipeOptions.Asynchronous);


            RunRspLogic();
        }

        public bool IsConnected()
        {
            return _pipeClientStream.IsConnected;
        }

        public async Task ConnectAsync()
        {
            try
            {
                // Fails after 5 seconds with no server; the exception is logged and rethrown. The
                // read loop starts only after a successful connect and is not awaited.
                await _pipeClientStream.ConnectAsync(5000, _cts.Token);
                _ = Task.Run(ReceiveData);
            }
            catch (Exception e)
            {
                WXAppletLog.LogError("[Pipe] 管道连接异常: " + e.Message);
                throw;
            }
        }

        // 用于给server发送request请求的ID生成
        //使用锁
        private static readonly object IdLock = new object();
        private static int _requestId = 0;
        public static int GetNextRequestId()
        {
            lock (IdLock)
            {
                // Ids cycle through 0 to 49999: the 50000th call returns 0 and the next returns 1.
                // The stored counter keeps growing; only the returned value wraps.
                return (_requestId = _requestId + 1) % 50000;
            }
        }


        public void Request(JceStruct reqPack, string funcName)
        {
            try
            {
                // Serialization happens in two layers: the request struct becomes Data inside a
                // WXAppletRequestCommand, which is serialized again for the wire.
                byte[] reqData = WupHelper.RespToBytes(reqPack);

                var request = new WXAppletRequestCommand
                {
                    RequestId = GetNextRequestId(),
                    FuncName = funcName,
                    Data = reqData
                };

                byte[] sendData = WupHelper.RespToBytes(request);
                if (sendData == null)
                {
                    throw new Exception("[Pipe] request " + funcName + " fail, data is null");
                }

                // Not awaited, so Request returns before the bytes are written, and a write
                // failure is only logged.
                SendDataAsync(sendData);
            }
            catch (Exception e)
            {
                WXAppletLog.LogError(e.Message);
            }
        }

        //发送数据
        private async void SendDataAsync(byte[] data)
        {
            // Frame layout: the payload's length (header excluded) in the machine's byte order,
            // then the payload. Example: a 10-byte payload goes out as 14 bytes whose header reads
            // 10.
            int iAllocLength = data.Length + 4;
            byte[] sendData = ArrayPool<byte>.Shared.Rent(iAllocLength);
            try
            {
                Array.Copy(BitConverter.GetBytes(data.Length), 0, sendData, 0, 4);
                Array.Copy(data, 0, sendData, 4, data.Length);
                // Writes only iAllocLength bytes, because the rented array may be longer.
                await _pipeClientStream.WriteAsync(sendData, 0, iAllocLength, _cts.Token).ConfigureAwait(false);
                return;
            }
            catch (Exception e)
            {
                WXAppletLog.LogError("[Pipe] 管道消息发送异常: " + e.Message);
            }
            finally
            {
                ArrayPool<byte>.Shared.Return(sendData, false); // Not necessary to clear, since every 4 byte will be rewritten
            }
        }

        private async void ReceiveData()
        {
            byte[] headBuffer = new byte[4];

            try
            {
                while (!_cts.IsCancellationRequested && _pipeClientStream.IsConnected)
                {
                    Array.Clear(headBuffer, 0, headBuffer.Length);
                    int readBytesHead = await _pipeClientStream.ReadAsync(headBuffer, 0, headBuffer.Length, _cts.Token)
                        .ConfigureAwait(false);
                    // A single read must yield the whole header; anything else, including 0 bytes
                    // when the pipe closes, ends the loop through the catch.
                    if (readBytesHead != 4)
                    {
                        throw new Exception("读取数据长度异常");
                    }

                    int dataLength = BitConverter.ToInt32(headBuffer, 0);
                    // Rejects lengths below 4, which includes negative values.
                    if (dataLength < 4)
                    {
                        throw new Exception("数据长度异常");
                    }


                    WXAppletResponseCommand rspCommand = null;
                    byte[] dataBuffer = ArrayPool<byte>.Shared.Rent(dataLength);
                    try
                    {
                        // The rented buffer can be longer than dataLength, so the deserializer
                        // gets only the first dataLength bytes; the region is cleared first.
                        Array.Clear(dataBuffer, 0, dataLength);
                        var totalRead = 0;

                        // A pipe read may return fewer bytes than asked for, so reads repeat until
                        // exactly dataLength bytes have arrived.
                        while (totalRead < dataLength)
                        {
                            var prevTotalRead = totalRead;
                            var readBytes = await _pipeClientStream
                                .ReadAsync(dataBuffer, totalRead, dataLength - totalRead, _cts.Token)
                                .ConfigureAwait(false);
                            if (readBytes == 0)
                            {
                                throw new Exception("读取数据异常，管道已关闭");
                            }
                            totalRead = prevTotalRead + readBytes;
                        }

                        rspCommand = WupHelper.ByteToResp<WXAppletResponseCommand>(dataBuffer.AsSpan(0, dataLength).ToArray());
                    }
                    finally
                    {
                        ArrayPool<byte>.Shared.Return(dataBuffer);
                    }

                    if (rspCommand == null)
                    {
                        WXAppletLog.LogError("[Pipe] rsp Command is null.");
                        continue;
                    }

                    // Handing the response to the consumer task keeps event decoding and handlers
                    // from delaying the next read.
                    m_RspBlock.Add(rspCommand);
                }

                // Both a normal exit (cancellation or a closed pipe) and an error end in
                // Disconnected.
                Disconnected();
            }
            catch (Exception e)
            {
                Disconnected();
                WXAppletLog.LogError("[Pipe] 管道消息读取异常:" + e.Message);
            }
        }

        /// <summary>
        /// 推送http请求逻辑
        /// </summary>
        private void RunRspLogic()
        {
            Task.Run(async () =>
            {
                while (true)
                {
                    // A timeout of -1 blocks until an item arrives. The loop never ends, even
                    // after Disconnected, and responses other than EventCallBack are dropped.
                    if (m_RspBlock.TryTake(out var oRsp, -1))
                    {
                        try
                        {
                            if (oRsp.CommandType == ResponseCommandType.EventCallBack)
                            {
                                var oEventMsg = WupHelper.ByteToResp<WXAppletEventMsg>(oRsp.Data);
                                WXEventMsg?.Invoke(this, oEventMsg);
                            }
                        }
                        catch (Exception e)
                        {
                            // A bad event payload or a throwing handler is logged, and the loop
                            // goes on to the next response.
                            WXAppletLog.LogError("[Pipe] RunRspLogic error: " + e.Message + ".");
                        }
                    }

                    continue;
                }
            });
        }

        public void Disconnected()
        {
            // The token is cancelled before the stream is closed, so pending reads and writes are
            // cancelled first.
            _cts.Cancel();
            _pipeClientStream.Close();
            WXAppletLog.LogInfo("[Pipe] 断开管道连接.");
        }
    }
}
