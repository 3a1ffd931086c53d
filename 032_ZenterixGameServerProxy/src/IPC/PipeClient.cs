/*
 * Runs a request/response client over a local named pipe. ConnectAsync opens the pipe and starts
 * two background loops. ReceiveDataLoop reads length-prefixed frames, decodes each one as a
 * ResponseCommand and queues it in _responseBlock. ResponseLoop drains that queue, matches each
 * response to the pending request with the same id in _responseDictionary and invokes its
 * callback. Request serializes a JceStruct, registers it under a new id and writes it without
 * waiting for the reply; one CancellationTokenSource stops both loops and pending writes, and
 * after Disconnected cancels it the instance cannot connect again.
 */
using System;
using System.Buffers;
using System.Buffers.Binary;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO.Pipes;
using System.Threading;
using System.Threading.Tasks;
using Wup;
using Wup.Jce;

namespace Zenterix.GameServerProxy.IPC
{
    internal class PipeClient
    {
        private readonly NamedPipeClientStream _pipeClientStream;
        /// <summary>
        /// Pending requests keyed by RequestId. Every access locks the dictionary itself, because
        /// the send path, ResponseLoop and the receive loop's error path all reach it from
        /// different threads.
        /// </summary>
        private readonly Dictionary<int, IpcReq> _responseDictionary = new Dictionary<int, IpcReq>();
        private readonly CancellationTokenSource _cts = new CancellationTokenSource();
        /// <summary>
        /// Hands decoded responses from the reading loop to ResponseLoop, so callbacks never run on
        /// the read loop and a slow callback does not hold up reading.
        /// </summary>
        private readonly BlockingCollection<ResponseCommand> _responseBlock = new BlockingCollection<ResponseCommand>();

        public PipeClient(string pipeName)
        {
            // "." is the local machine, and Asynchronous makes the awaited ReadAsync and
            // WriteAsync calls use overlapped I/O.
            _pipeClientStream = new NamedPipeClientStream(".", pipeName, PipeDirection.InOut,
                PipeOptions.Asynchronous | PipeOptions.WriteThrough);
        }

        public bool IsConnected()
        {
            return _pipeClientStream.IsConnected;
        }

        public async Task ConnectAsync()
        {
            try
            {
                // Gives up after 15000 ms with a TimeoutException. The loops are started only
                // after a successful connect.
                await _pipeClientStream.ConnectAsync(15000, _cts.Token);
                // Neither loop task is awaited, so their failures show only through logging and
                // Error callbacks.
                Task.Run(ResponseLoop);
                Task.Run(ReceiveDataLoop);
            }
            catch (Exception e)
            {
                var msg = $"管道连接异常: {e.Message}";
                LogHelper.LogError(msg);
                throw;
            }
        }

        private async void ReceiveDataLoop()
        {
            var headBuffer = new byte[4];
            try
            {
                while (!_cts.IsCancellationRequested && _pipeClientStream.IsConnected)
                {
                    Array.Clear(headBuffer, 0, headBuffer.Length);
                    // One read must return all four header bytes. A shorter read, including 0 when
                    // the other end closes, counts as an error and ends the loop through the catch
                    // block.
                    var readHeader = await _pipeClientStream.ReadAsync(headBuffer, 0, headBuffer.Length, _cts.Token).ConfigureAwait(false);
                    if (readHeader != 4)
                        throw new Exception("读取数据长度异常");
                    
                    // The header is the payload length as a big-endian int32; for example, bytes
                    // 00 00 01 00 mean 256 payload bytes follow.
                    var dataLength = BinaryPrimitives.ReadInt32BigEndian(new ReadOnlySpan<byte>(headBuffer));
                    // A length below 4, including a negative one, aborts the connection before
                    // anything is rented or decoded.
                    if (dataLength < 4)
                        throw new Exception("数据长度异常");

                    ResponseCommand command = null;
                    // Rent may return an array longer than dataLength, so only the first
                    // dataLength bytes hold payload.
                    var dataBuffer = ArrayPool<byte>.Shared.Rent(dataLength);
                    try
                    {
                        Array.Clear(dataBuffer, 0, dataLength);
                        var readDataCount = 0;
                        // Unlike the header, the payload is read in a loop because a pipe read can
                        // return fewer bytes than asked for. A return of 0 means the other end
                        // closed.
                        while (readDataCount < dataLength)
                        {
                            var readCount = await _pipeClientStream.ReadAsync(dataBuffer, readDataCount, dataLength - readDataCount, _cts.Token).ConfigureAwait(false);
                            if (readCount == 0)
                                throw new Exception("管道已关闭");
                            readDataCount += readCount;
                        }
                            
                        // The decoder takes a whole array, so a longer rented array is first cut
                        // to exact size; for example, a 300-byte payload in a larger pooled array
                        // becomes a new 300-byte array.
                        command = WupHelper.ByteToResp<ResponseCommand>(dataBuffer.Length == dataLength
                            ? dataBuffer
                            : new ReadOnlySpan<byte>(dataBuffer, 0, dataLength).ToArray());
                    }
                    finally
                    {
                        // The buffer goes back to the pool even when a read or the decode throws.
                        ArrayPool<byte>.Shared.Return(dataBuffer);
                    }
                    if (command == null)
                    {
                        LogHelper.LogError("rsp Command is null.");
                        continue;
                    }

                    _responseBlock.Add(command);
                }

                // Reached when the token is cancelled or IsConnected turns false between frames.
                Disconnected();
            }
            catch (Exception e)
            {
                // Cancels and closes before failing the pending callbacks, so ResponseLoop and
                // later writes stop first.
                Disconnected();
                
                var msg = $"管道消息读取异常:{e.Message}";
                LogHelper.LogError(msg);
                var rsp = new ResponseCommand { CommandType = (int)ResponseCommandType.Error, ErrorMessage = msg };
                // Each pending callback receives the same Error response; the table is emptied
                // first, so none can fire twice and a callback may send a new request.
                List<IpcReq> pending;
                lock (_responseDictionary)
                {
                    pending = new List<IpcReq>(_responseDictionary.Values);
                    _responseDictionary.Clear();
                }
                foreach (var rspReq in pending)
                    rspReq.Callback?.Invoke(rsp);
            }
        }

        private static readonly object IdLock = new object();
        private static int _requestId = 0;

        /// <summary>
        /// Static, so every PipeClient in the process shares one sequence, and the lock makes the
        /// increment and read atomic. The counter keeps rising, but the result wraps: calls 1 to
        /// 49999 return their own number, call 50000 returns 0 and call 50001 returns 1.
        /// </summary>
        public static int GetNextRequestId()
        {
            lock (IdLock)
            {
                return (_requestId = _requestId + 1) % 50000;
            }
        }

        /// <summary>
        /// Serializes twice: reqPack becomes RequestCommand.Data, then the RequestCommand becomes
        /// the frame payload. It returns once the write is started; callBack later receives either
        /// the matching Response or an Error built locally.
        /// </summary>
        public void Request(JceStruct reqPack, string funcName, Action<ResponseCommand> callBack)
        {
            var data = WupHelper.RespToBytes(reqPack);
            var req = new RequestCommand {
                RequestId = GetNextRequestId(), FuncName = funcName, Data = data
            };
            var req2 = new IpcReq(req, callBack);
            var rqData = WupHelper.RespToBytes(req);
            if (rqData == null)
                throw new Exception($"request {funcName} fail, data is null");
            SendDataAsync(req2, rqData);
        }
        
        /// <summary>
        /// This method is async void, so the caller cannot await it; a failed write is reported
        /// only through the request's callback.
        /// </summary>
        private async void SendDataAsync(IpcReq ipcReq, byte[] data)
        {
            // Registered before writing, so a reply that arrives before WriteAsync finishes still
            // finds its entry. Add throws if the same id is still pending.
            lock (_responseDictionary)
            {
                _responseDictionary.Add(ipcReq.Command.RequestId, ipcReq);
            }
            // A frame is 4 header bytes plus the payload; for example, a 20-byte payload goes out
            // as 24 bytes with header 00 00 00 14.
            var sendLen = data.Length + 4;
            var sendData = ArrayPool<byte>.Shared.Rent(sendLen);
            try
            {
                BinaryPrimitives.WriteInt32BigEndian(new Span<byte>(sendData, 0, 4), data.Length);
                Array.Copy(data, 0, sendData, 4, data.Length);
                await _pipeClientStream.WriteAsync(sendData, 0, sendLen, _cts.Token).ConfigureAwait(false);
            }
            catch (Exception e)
            {
                var msg = $"管道消息发送异常: {e.Message}";
                LogHelper.LogError(msg);
                // Removed before the callback runs, so this request cannot also be completed
                // through ResponseLoop.
                lock (_responseDictionary)
                    _responseDictionary.Remove(ipcReq.Command.RequestId);
                ipcReq.Callback?.Invoke(new ResponseCommand { CommandType = (int)ResponseCommandType.Error, ErrorMessage = msg });
            }
            finally
            {
                ArrayPool<byte>.Shared.Return(sendData);
            }
        }

        /// <summary>
        /// Public, and also called by the receive loop. Cancelling stops both loops and any pending
        /// write, and Close makes IsConnected return false.
        /// </summary>
        public void Disconnected()
        {
            _cts.Cancel();
            _pipeClientStream.Close();
            LogHelper.LogInfo("断开管道连接.");
        }

        /// <summary>
        /// Runs until cancelled. TryTake with timeout -1 blocks indefinitely, and cancellation
        /// makes it throw OperationCanceledException, which the outer catch logs. Only Response
        /// commands are dispatched; the entry is found and removed under the lock, and the callback
        /// runs outside it so it may send a new Request. An exception from one callback is logged
        /// and the loop goes on.
        /// </summary>
        public void ResponseLoop()
        {
            try
            {
                while (_responseBlock.TryTake(out var rspReq, -1, _cts.Token))
                {
                    try
                    {
                        if (rspReq.CommandType == (int)ResponseCommandType.Response)
                        {
                            IpcReq req = null;
                            lock (_responseDictionary)
                            {
                                if (_responseDictionary.ContainsKey(rspReq.RequestId))
                                {
                                    req = _responseDictionary[rspReq.RequestId];
                                    _responseDictionary.Remove(rspReq.RequestId);
                                }
                            }
                            // An id that was never sent, was already answered or was already
                            // failed is only logged.
                            if (req == null)
                                LogHelper.LogError($"[Handle Response] 请求id = {rspReq.RequestId}, IPCReq is null");
                            else
                                req.Callback?.Invoke(rspReq);
                        }
                        else
                            LogHelper.LogError($"[Handle Response] 请求id = {rspReq.RequestId}, UnSupport CommandType: {rspReq.CommandType}");
                    }
                    catch (Exception e)
                    {
                        LogHelper.LogInfo($"[Handle Response] Exception: {e.Message}.");
                    }
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError($"[ResponseLoop] Exception: {e.Message}");
            }
        }

    }
}
