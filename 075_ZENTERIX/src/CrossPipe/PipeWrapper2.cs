/*
 * Serves one connection on a named pipe with the same 4-byte big-endian length framing. Start
 * creates the server stream, waits for a client and raises WrapperConnected, then runs two loops
 * tied by a shared CancellationTokenSource. RunSendMessageLoop2 writes messages read from the
 * caller's channel. HandleDataRecvAsync reads frames and raises WrapperReceived directly on the
 * reading task. Whichever loop ends first cancels the token, stopping the other's pending read,
 * and Start raises WrapperClosed once the receive side has finished.
 */
using SelmeNia;
using System;
using System.Buffers;
using System.Buffers.Binary;
using System.IO.Pipes;
using System.Threading;
using System.Threading.Channels;
using System.Threading.Tasks;
using Wup;

namespace CrossPipe
{
    class PipeWrapper2
    {
        public string m_name { get; private set; } = "";
        public Action<string> LogInfoAction { get; set; }

        public Action<string> LogErrorAction { get; set; }

        public Action<CrossMessage> WrapperReceived { get; set; } = null;

        public Action<PipeWrapper2> WrapperConnected { get; set; } = null;

        public Action<PipeWrapper2> WrapperClosed { get; set; } = null;

        public async Task Start(string name, Channel<CrossMessage> channels, CancellationTokenSource sourceToken)
        {
            // Any exception, including one while waiting for a client, is swallowed here and skips
            // WrapperClosed.
            try
            {
                m_name = name;
                // -1 equals NamedPipeServerStream.MaxAllowedServerInstances, so more instances can
                // be opened under the same name. In byte mode, frames are split by the length
                // prefix, not by message boundaries.
                m_serverStream = new NamedPipeServerStream(name, PipeDirection.InOut, -1,
                    PipeTransmissionMode.Byte, PipeOptions.Asynchronous);
                //等待客户端连接
                await m_serverStream.WaitForConnectionAsync();
                WrapperConnected?.Invoke(this);
                // Not awaited, so the send loop runs alongside the receive loop awaited below.
                RunSendMessageLoop2(channels, sourceToken);

                await HandleDataRecvAsync(m_serverStream, sourceToken);
                WrapperClosed?.Invoke(this);
            }
            catch 
            { 
            
            }
        }
        /// <summary>
        /// WrapperReceived runs on this loop, so a slow handler delays reading the next frame.
        /// </summary>
        private async Task HandleDataRecvAsync(NamedPipeServerStream pipeStream, CancellationTokenSource sourceToken)
        {
            try
            {
                using (pipeStream)
                {
                    //服务器循环监听来自客户端的消息
                    byte[] lenBuffer = new byte[4];
                    byte[] buffer = new byte[10 * 1024];
                    while (true)
                    {
                        var len = await pipeStream.ReadAsync(lenBuffer, 0, 4, sourceToken.Token);
                        if (len != 4)
                            break;
                        
                        var iDataLen = BinaryPrimitives.ReadInt32BigEndian(new Span<byte>(lenBuffer,0, 4));
                        // An oversized frame (over 10 MiB) ends the loop through break, which
                        // still runs the finally block and cancels the send loop.
                        if (iDataLen > 1024 * 10 * 1024)
                        {
                            LogErrorAction?.Invoke($"server pipe read data too big! size:{iDataLen}");
                            break;
                        }
                        if (iDataLen > buffer.Length)
                        {
                            buffer = new byte[iDataLen];
                        }
                        var emptyOffset = 0;
                        // Accumulates partial reads until the frame is complete. A zero read
                        // mid-frame returns and drops the partial frame.
                        while (iDataLen > emptyOffset)
                        {
                            var readCountTemp = emptyOffset;
                            int readCountActual = await pipeStream.ReadAsync(buffer, emptyOffset, iDataLen - emptyOffset, sourceToken.Token);
                            if (readCountActual <= 0)
                                return;
                            emptyOffset = readCountTemp + readCountActual;
                        }
                        var msg = WupHelper.ByteToResp2<CrossMessage>(buffer, iDataLen);
                        if(msg != null)
                            WrapperReceived?.Invoke(msg);

                    }
                }
            }
            catch (Exception e)
            {
                System.Diagnostics.Trace.WriteLine($"dbg~  {e.Message}  {pipeStream?.IsConnected}");

                LogErrorAction?.Invoke("handle client error " + e.Message);
            }
            finally
            {
                try
                {
                    // Cancelling stops RunSendMessageLoop2's ReadAllAsync, so the send side ends
                    // together with the read side. The guard avoids a second cancel, and errors
                    // from Cancel are ignored.
                    if(!sourceToken.IsCancellationRequested)
                        sourceToken?.Cancel();
                }
                catch { }
                System.Diagnostics.Trace.WriteLine($"dbg~  handle client ***** {m_name} ~~~~~~~~~~~~~~~~~~~~");
                LogErrorAction?.Invoke($"handle client finally b={pipeStream?.IsConnected} ");
            }
        }
        /// <summary>
        /// Reports the live state of the server stream. It is false before Start creates the
        /// stream, or if querying it throws.
        /// </summary>
        public bool IsWrapperConnected()
        {
            var bConnect = false;
            try
            {
                if (m_serverStream != null)
                {
                    if (m_serverStream.IsConnected)
                        bConnect = true;
                }
            }
            catch
            {

            }
            return bConnect;
        }

        /// <summary>
        /// Each message read from the channel is consumed here. If the same channel is given to
        /// several wrappers, each message reaches only one of them.
        /// </summary>
        private async void RunSendMessageLoop2(Channel<CrossMessage> channels, CancellationTokenSource sourceToken)
        {
            try
            {
                System.Diagnostics.Trace.WriteLine($"dbg~ RunSendMessageLoop running  .... ");
                await foreach (var data in channels.Reader.ReadAllAsync(sourceToken.Token))
                {
                    var body = WupHelper.RespToBytes(data);
                    var sharedBuffer = ArrayPool<byte>.Shared.Rent(body.Length + 4);
                    try
                    {
                        var span = new Span<byte>(sharedBuffer, 0, 4);
                        BinaryPrimitives.WriteInt32BigEndian(span, body.Length);
                        Buffer.BlockCopy(body, 0, sharedBuffer, 4, body.Length);
                        // When the client is gone, the already-dequeued message is dropped and the
                        // loop ends.
                        if (m_serverStream != null && m_serverStream.IsConnected)
                        {
                            await m_serverStream?.WriteAsync(sharedBuffer, 0, body.Length + 4);
                        }
                        else
                        {
                            break;
                        }
                    }
                    finally
                    {
                        ArrayPool<byte>.Shared.Return(sharedBuffer);
                    }
                }
            }
            catch (Exception e)
            {
                System.Diagnostics.Trace.WriteLine($"dbg~  RunSendMessageLoop {m_name} pipe  {m_serverStream?.IsConnected} exception =  {e.Message} ~~~~~~~~~~~~~~~~~~~~");

                LogErrorAction?.Invoke("异常 " + e.Message);
            }
            finally
            {
                try
                {
                    // Cancelling here stops the pending read in HandleDataRecvAsync, so an ended
                    // or failed send loop also ends the connection.
                    if (!sourceToken.IsCancellationRequested)
                        sourceToken?.Cancel();
                }
                catch { }

                System.Diagnostics.Trace.WriteLine($"dbg~  send finally {m_name} pipe  {m_serverStream?.IsConnected} ~~~~~~~~~~~~~~~~~~~~");

                LogInfoAction?.Invoke("function exit");
            }
        }

        private NamedPipeServerStream m_serverStream;
    }
}
