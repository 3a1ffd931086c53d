/*
 * Serves one client over a byte-mode named pipe. Start creates the server stream, waits for a
 * client and raises WrapperConnected, then runs two loops at once. The send loop drains the shared
 * channel. The receive loop reads frames made of a 4-byte big-endian length, which counts the
 * header itself, followed by a payload that WupHelper decodes into CrossGameMsgProtocol and hands
 * to WrapperReceived. Both loops share one CancellationTokenSource: whichever ends first cancels
 * it so the other stops. WrapperClosed is raised when the receive loop ends.
 */
using System;
using System.Threading;
using System.Buffers.Binary;
using System.IO.Pipes;
using System.Threading.Channels;
using System.Threading.Tasks;
using System.Diagnostics;
using ShareGameCenterMsg.CrossMsg;

namespace Zenterix.GameCenter.Pipe
{
    internal class CrossGamesPipeWrapper
    {
        public string m_name { get; private set; } = "";

        private NamedPipeServerStream m_serverStream;
        public Action<string> LogInfoAction { get; set; }
        public Action<string> LogErrorAction { get; set; }
        public Action<CrossGameMsgProtocol> WrapperReceived { get; set; }
        public Action<CrossGamesPipeWrapper> WrapperConnected { get; set; }
        public Action<CrossGamesPipeWrapper> WrapperClosed { get; set; }

        public async Task Start(string name, Channel<CrossGameMsgProtocol> channels, CancellationTokenSource sourceToken)
        {
            try
            {
                m_name = name;

                // A max instance count of -1 allows any number of server instances under the same
                // name. PipeOptions.Asynchronous lets the awaited waits, reads and writes run
                // without tying up a thread.
                m_serverStream = new NamedPipeServerStream(name, PipeDirection.InOut, -1,
                    PipeTransmissionMode.Byte, PipeOptions.Asynchronous);

                // No token is passed, so this wait ends only when a client connects or the stream
                // fails.
                await m_serverStream.WaitForConnectionAsync();

                // Connected is raised before either loop starts. The send loop is then started
                // without being awaited so it runs alongside reading, and Start returns only when
                // the receive loop ends.
                WrapperConnected?.Invoke(this);
                //send
                RunSendMessageLoop2(channels, sourceToken);
                //recv
                await HandleDataRecvAsync(m_serverStream, sourceToken);
            }
            catch (Exception e)
            {
            }
        }

        private async Task HandleDataRecvAsync(NamedPipeServerStream pipeStream,
            CancellationTokenSource sourceToken)
        {
            try
            {
                // Disposes the stream once reading stops for any reason, which ends this
                // connection for the send loop as well.
                using (pipeStream)
                {
                    var _bufferHead = new byte[4];

                    // Starts at 10 KB and is replaced by a larger array when a frame needs it; the
                    // larger array is kept for later frames.
                    var buffer = new byte[1024 * 10];

                    while (true)
                    {
                        var cnt = await pipeStream.ReadAsync(_bufferHead, 0, 4, sourceToken.Token);
                        // Any read other than a full 4-byte header, including 0 at end of stream,
                        // ends the loop.
                        if (cnt == 4)
                        {
                            var len = BinaryPrimitives.ReadInt32BigEndian(_bufferHead.AsSpan(0, 4));
                            // The length counts its own header: a header value of 104 leaves 100
                            // payload bytes to read.
                            len -= 4;
                            // The limit is 10240 * 1024 bytes (10 MiB). A larger frame is logged
                            // and ends the connection instead of being allocated.
                            if (len > 10240 * 1024)
                            {
                                LogErrorAction?.Invoke(string.Format("server pipe read data too big! size:{0}", len));
                                break;
                            }

                            if (len > buffer.Length)
                            {
                                buffer = new byte[len];
                            }

                            var recvlen = 0;

                            // ReadAsync may return fewer bytes than asked, so reading repeats
                            // until the payload is complete. A 0 return means the client closed
                            // mid-frame.
                            while (len > recvlen)
                            {
                                var cnt2 = await pipeStream.ReadAsync(buffer, recvlen, len - recvlen, sourceToken.Token);
                                if (cnt2 == 0)
                                    break;
                                recvlen = recvlen + cnt2;
                            }

                            // An incomplete frame ends the connection rather than being decoded.
                            if (recvlen < len)
                                break;

                            // Only the first len bytes are decoded, because the buffer can be
                            // longer than this frame. A null result is dropped silently.
                            var package = Wup.WupHelper.ByteToResp2<CrossGameMsgProtocol>(buffer, len);
                            if (package != null)
                                WrapperReceived?.Invoke(package);

                            continue;
                        }

                        break;
                    }

                    _bufferHead = null;
                    buffer = null;
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine(string.Format("tcj~  {0}  {1}", e.Message, pipeStream?.IsConnected));
                LogErrorAction?.Invoke("handle client error " + e.Message);
            }
            finally
            {
                //cancel task
                try { if (!sourceToken.IsCancellationRequested) sourceToken?.Cancel(); } catch { }
                Trace.WriteLine("tcj~  handle client ***** " + m_name + " ~~~~~~~~~~~~~~~~~~~~");
                LogErrorAction?.Invoke(string.Format("handle client finally b={0} ", pipeStream?.IsConnected));
                // Raised after the token is cancelled, so the owner learns of the close after the
                // send loop has been told to stop.
                WrapperClosed?.Invoke(this);
            }
        }

        /// <summary>
        /// Returns false before Start has created the stream, and also if the connection check
        /// throws.
        /// </summary>
        public bool IsWrapperConnected()
        {
            bool ret = false;
            try
            {
                if (m_serverStream != null)
                {
                    if (m_serverStream.IsConnected)
                    {
                        ret = true;
                    }

                }
            }
            catch (Exception e)
            {

            }
            return ret;
        }

        /// <summary>
        /// Runs as async void, so callers cannot await it. It ends when the shared token is
        /// cancelled, which is caught and logged, or when the pipe is found disconnected.
        /// </summary>
        private async void RunSendMessageLoop2(Channel<CrossGameMsgProtocol> channels,
            CancellationTokenSource sourceToken)
        {
            try
            {
                Trace.WriteLine("tcj~ RunSendMessageLoop running  .... ");
                await foreach (var evt in channels.Reader.ReadAllAsync(sourceToken.Token))
                {
                    var data = Wup.WupHelper.RespToBytes<CrossGameMsgProtocol>(evt);
                    // A rented array may be longer than requested, so every write uses the
                    // explicit count data.Length + 4.
                    var dataBytes = System.Buffers.ArrayPool<byte>.Shared.Rent(data.Length + 4);
                    try
                    {
                        // The header value includes its own 4 bytes, matching what the receive
                        // loop subtracts.
                        BinaryPrimitives.WriteInt32BigEndian(dataBytes.AsSpan(0, 4), data.Length + 4);

                        Buffer.BlockCopy(data, 0, dataBytes, 4, data.Length);
                        // If the pipe is no longer connected, the message already taken from the
                        // channel is not written and the loop ends.
                        if (m_serverStream != null && m_serverStream.IsConnected)
                        {
                            await m_serverStream.WriteAsync(dataBytes, 0, data.Length + 4);
                        }
                        else
                        {
                            break;
                        }
                    }
                    finally
                    {
                        // Returns the array on every path, including break and exceptions.
                        System.Buffers.ArrayPool<byte>.Shared.Return(dataBytes);
                    }
                }
            }
            catch (Exception excep)
            {
                Trace.WriteLine(string.Format("tcj~  RunSendMessageLoop {0} pipe  {1} exception =  {2} ~~~~~~~~~~~~~~~~~~~~",
                    m_name,  m_serverStream?.IsConnected, excep.Message));
                LogErrorAction?.Invoke("异常 " + excep.Message);
            }
            finally
            {
                //cancel task
                try { if (!sourceToken.IsCancellationRequested) sourceToken?.Cancel(); } catch { }
                Trace.WriteLine(string.Format("tcj~  send finally {0} pipe  {1} ~~~~~~~~~~~~~~~~~~~~", m_name, m_serverStream?.IsConnected));
                LogInfoAction?.Invoke("function exit");
            }
        }
    }
}
