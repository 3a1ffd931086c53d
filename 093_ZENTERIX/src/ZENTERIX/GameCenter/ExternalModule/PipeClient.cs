/*
 * Sends length-prefixed request frames to a local named pipe and matches the replies back to
 * callbacks by request id. Request serializes a command, registers its callback in
 * _responseDictionary and writes a frame. ReceiveDataLoop reads frames, decodes them and queues
 * them on _responseBlock. ResponseLoop takes them off one at a time and either invokes the
 * matching callback or raises PushEvent. ConnectAsync must succeed before either loop runs, and
 * both loops stop once Disconnected cancels _cts. After a read error every pending callback
 * receives an Error command, and a failed write gives its own callback one.
 */
using System;
using System.IO;
using System.IO.Pipes;
using System.Buffers;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Zenterix.GameServerProxy.Models;
using SharedGameProtocal;
using Wup;
using Wup.Jce;

namespace Zenterix.GameCenter.ExternalModule
{
    class PipeClient
    {
        /// <summary>
        /// request id 生成锁
        /// </summary>
        private static readonly object IdLock = new object();

        /// <summary>
        /// 管道流
        /// </summary>
        private readonly NamedPipeClientStream _pipeClientStream;

        /// <summary>
        /// request_id
        /// </summary>
        private static int _requestId = 0;

        /// <summary>
        /// request book
        /// </summary>
        private readonly Dictionary<int, IpcReq> _responseDictionary = new Dictionary<int, IpcReq>();

        /// <summary>
        /// 取消信号
        /// </summary>
        private readonly CancellationTokenSource _cts = new CancellationTokenSource();

        /// <summary>
        /// 响应队列
        /// </summary>
        private readonly BlockingCollection<GameServerResponseCommand> _responseBlock
                               = new BlockingCollection<GameServerResponseCommand>();

        /// <summary>
        /// 服务器push消息事件
        /// </summary>
        public EventHandler<GameServerPushMsg> PushEvent;

        /// <summary>
        /// 初始化命名管道
        /// </summary>
        /// <param name="pipeName"></param>
        public PipeClient(string pipeName)
        {
            // "." is the local machine; Asynchronous lets ReadAsync in the receive loop run while
            // requests are written from other threads.
            _pipeClientStream = new NamedPipeClientStream(
                 ".",
                 pipeName,
                 PipeDirection.InOut,
                 PipeOptions.WriteThrough | PipeOptions.Asynchronous);
        }

        /// <summary>
        /// 是否已经连接
        /// </summary>
        /// <returns></returns>
        public bool IsConnected()
        {
            return _pipeClientStream.IsConnected;
        }

        /// <summary>
        /// 异步链接
        /// </summary>
        /// <returns></returns>
        public async Task ConnectAsync()
        {
            try
            {
                // Waits at most 15000 ms for the server; a timeout or cancellation throws, is
                // logged and rethrown below, and then neither loop is started.
                await _pipeClientStream.ConnectAsync(15000, _cts.Token);
                // Both loops are started without being awaited; ResponseLoop blocks a thread-pool
                // thread on the queue while ReceiveDataLoop fills it.
                Task.Run(ResponseLoop);
                Task.Run(ReceiveDataLoop);
            }
            catch (Exception ex)
            {
                LogHelper.LogError($"管道连接异常: {ex.Message}");
                throw;
            }
        }

        /// <summary>
        /// 接收数据
        /// </summary>
        private async void ReceiveDataLoop()
        {
            var headBuffer = new byte[4];
            try
            {
                while (!_cts.IsCancellationRequested && _pipeClientStream.IsConnected)
                {
                    Array.Clear(headBuffer, 0, headBuffer.Length);

                    // Each frame starts with a 4-byte length in BitConverter's native byte order
                    // that does not count the header itself; a read returning fewer than 4 bytes,
                    // including 0 at end of stream, leaves the loop through the catch below.
                    if (await _pipeClientStream.ReadAsync(headBuffer, 0, headBuffer.Length, _cts.Token).ConfigureAwait(false) != 4)
                    {
                        throw new Exception("读取数据长度异常");
                    }

                    var dataLength = BitConverter.ToInt32(headBuffer, 0);
                    // Values below 4, including negative lengths read from a corrupt header, are
                    // rejected the same way.
                    if (dataLength < 4)
                    {
                        throw new Exception("数据长度异常");
                    }

                    GameServerResponseCommand rsp = null;
                    // The pool may hand back a larger array than requested; at least 81920 bytes,
                    // or the whole frame if smaller, are read per call, so a bigger frame is read
                    // in several chunks into dataStream.
                    var dataBuffer = ArrayPool<byte>.Shared.Rent(Math.Min(dataLength, 81920));
                    try
                    {
                        using (var dataStream = new MemoryStream())
                        {
                            var readLength = 0;
                            while (readLength < dataLength)
                            {
                                // Example: dataLength 200000 with an 81920-byte buffer reads
                                // 81920, 81920, then 36160 bytes, or less per call if the pipe
                                // returns less.
                                var toRead = Math.Min(dataBuffer.Length, dataLength - readLength);
                                var curLength = await _pipeClientStream.ReadAsync(dataBuffer, 0, toRead, _cts.Token).ConfigureAwait(false);
                                // 0 means the server closed the pipe in the middle of a frame.
                                if (curLength == 0)
                                {
                                    throw new Exception("读取数据长度异常");
                                }
                                dataStream.Write(dataBuffer, 0, curLength);
                                readLength += curLength;
                            }
                            // Decoded only after the whole payload is assembled; a null result is
                            // logged and dropped without failing any request.
                            rsp = WupHelper.ByteToResp<GameServerResponseCommand>(dataStream.ToArray());
                        }
                    }
                    finally
                    {
                        ArrayPool<byte>.Shared.Return(dataBuffer);
                    }

                    if (rsp == null)
                    {
                        LogHelper.LogError("rsp Command is null.");
                    }
                    else
                    {
                        // Hands the reply to ResponseLoop, so callbacks never run on this read
                        // loop.
                        _responseBlock.Add(rsp);
                    }
                }

                // Normal exit after cancellation or disconnection; pending callbacks are not
                // invoked on this path.
                Disconnected();
            }
            catch (Exception ex)
            {

                // This path also handles the OperationCanceledException thrown by a read that was
                // cancelled.
                Disconnected();
                var errMsg = $"管道消息读取异常:{ex.Message}";
                LogHelper.LogError(errMsg);
                var err_rsp = new GameServerResponseCommand()
                {
                    CommandType = ResponseCommandType.Error,
                    ErrorMessage = errMsg
                };
                // 把所有等待的都接收下来
                List<IpcReq> pending;
                // Entries are copied and removed under the lock and invoked outside it, so no
                // callback runs while the lock is held and ResponseLoop finds no entry for a late
                // reply.
                lock (_responseDictionary)
                {
                    pending = new List<IpcReq>(_responseDictionary.Values);
                    _responseDictionary.Clear();
                }
                foreach (var x in pending)
                {
                    x.Callback?.Invoke(err_rsp);
                }
            }
        }

        /// <summary>
        /// 获取reqID
        /// </summary>
        /// <returns></returns>
        public static int GetNextRequestId()
        {
            // IdLock and _requestId are static, so ids are shared across every PipeClient instance
            // in the process.
            lock (IdLock)
            {
                _requestId = _requestId + 1;
                // The counter keeps growing while the returned id wraps: counter 49999 gives
                // 49999, 50000 gives 0, 50001 gives 1.
                return _requestId % 50000;
            }
        }

        /// <summary>
        /// 请求
        /// </summary>
        /// <param name="reqPack"></param>
        /// <param name="funcName"></param>
        /// <param name="callBack"></param>
        public void Request(JceStruct reqPack, string funcName, Action<GameServerResponseCommand> callBack)
        {
            // The payload is serialized first, then wrapped with the id and function name and
            // serialized again as the command that forms the frame body.
            var data = WupHelper.RespToBytes(reqPack);
            var command = new GameServerRequestCommand()
            {
                RequestId = GetNextRequestId(),
                FuncName = funcName,
                Data = data
            };
            var ipcReq = new IpcReq(command, callBack);
            // 转储
            var ipcData = WupHelper.RespToBytes(command);
            // Thrown to the caller before any id is registered, so callBack is not invoked in this
            // case.
            if (ipcData == null) throw new Exception($"request {funcName} fail, data is null");
            // Not awaited; the outcome reaches the caller only through callBack, either the
            // server's response or an Error command.
            SendDataAsync(ipcReq, ipcData);
        }

        /// <summary>
        /// 异步发送数据
        /// </summary>
        /// <param name="ipcReq"></param>
        /// <param name="data"></param>
        private async void SendDataAsync(IpcReq ipcReq, byte[] data)
        {
            // 写入字典
            lock (_responseDictionary)
            {
                // Registered before writing so a reply that arrives before WriteAsync completes
                // still finds its entry.
                _responseDictionary.Add(ipcReq.Command.RequestId, ipcReq);
            }

            // Example: a 10-byte payload gives header value 10 and a 14-byte write; the rented
            // array may be longer, but only sendDataLength bytes are sent.
            var sendDataLength = data.Length + 4;
            var sendData = ArrayPool<byte>.Shared.Rent(sendDataLength);
            try
            {
                // 首先发送头部
                Array.Copy(BitConverter.GetBytes(data.Length), 0, sendData, 0, 4);
                // 发送载荷
                Array.Copy(data, 0, sendData, 4, data.Length);

                // 写入管道
                await _pipeClientStream.WriteAsync(sendData, 0, sendDataLength, _cts.Token).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                var err_msg = $"管道消息发送异常: {ex.Message}";
                LogHelper.LogError(err_msg);
                // 从字典里面删除
                lock (_responseDictionary)
                {
                    // The check covers an entry the receive loop already removed after a read
                    // error.
                    if (_responseDictionary.ContainsKey(ipcReq.Command.RequestId))
                    {
                        _responseDictionary.Remove(ipcReq.Command.RequestId);
                    }
                }
                ipcReq.Callback?.Invoke(new GameServerResponseCommand()
                {
                    CommandType = ResponseCommandType.Error,
                    ErrorMessage = err_msg
                });
            }
            finally
            {
                ArrayPool<byte>.Shared.Return(sendData);
            }
        }

        /// <summary>
        /// 断开连接
        /// </summary>
        public void Disconnected()
        {
            // Cancelling stops ResponseLoop's blocking take and any pipe read or write that was
            // given _cts.Token.
            _cts.Cancel();
            _pipeClientStream.Close();
            LogHelper.LogInfo("断开管道连接.");
        }

        /// <summary>
        /// 不停转圈处理接收到的消息
        /// </summary>
        public void ResponseLoop()
        {
            try
            {
                while (true)
                {
                    // The -1 timeout blocks until a reply arrives; cancelling _cts throws
                    // OperationCanceledException, which the outer catch logs, ending the loop.
                    if (!_responseBlock.TryTake(out var rsp, -1, _cts.Token))
                    {
                        break;
                    }
                    // Per-item errors, such as a callback that throws, are logged and the loop
                    // moves on to the next reply.
                    try
                    {
                        if (rsp.CommandType == ResponseCommandType.Response)
                        {
                            // Looking up and removing under the lock lets each reply id fire at
                            // most one callback; an id with no entry, such as one already failed
                            // after a send error, is only logged.
                            IpcReq ipcResp = null;
                            lock (_responseDictionary)
                            {
                                if (_responseDictionary.ContainsKey(rsp.RequestId))
                                {
                                    ipcResp = _responseDictionary[rsp.RequestId];
                                    _responseDictionary.Remove(rsp.RequestId);
                                }
                            }

                            if (ipcResp == null)
                            {
                                LogHelper.LogError($"请求id = {rsp.RequestId}, IPCReq is null");
                            }
                            else
                            {
                                // Callbacks run on this loop's thread one after another, so a slow
                                // callback delays every later reply and push.
                                ipcResp.Callback?.Invoke(rsp);
                            }
                        }
                        else if (rsp.CommandType == ResponseCommandType.EventCallBack)
                        {
                            // Push messages carry a second serialized message in Data; any other
                            // CommandType is ignored.
                            var pushMsg = WupHelper.ByteToResp<GameServerPushMsg>(rsp.Data);
                            PushEvent?.Invoke(this, pushMsg);
                        }
                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogInfo($"RunRspLogic error: {ex.Message}.");
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError($"ResponseLoop Error: {ex.Message}");
            }
        }
    }
}
