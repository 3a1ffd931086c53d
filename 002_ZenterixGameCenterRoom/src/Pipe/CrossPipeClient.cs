/*
 * Connects to a local named pipe and exchanges length-prefixed CrossGameMsgProtocol messages over
 * it. Connect does its work on a thread-pool task: it opens the stream, marks the client
 * connected, starts the HandleClient read loop, and then starts the dispatch and send loops. Each
 * frame is a 4-byte big-endian length that counts the prefix itself, followed by the serialized
 * message. Decoded incoming messages pass through one channel to ActionReceived, and
 * SendMessageAsync feeds a second channel that the send loop writes to the pipe. When reading
 * stops, the client clears its connected flag and stream reference and raises ActionClosed.
 */
using ShareGameCenterMsg.CrossMsg;
using System;
using System.Buffers;
using System.Buffers.Binary;
using System.IO;
using System.IO.Pipes;
using System.Threading.Tasks;
using System.Threading.Channels;
using Wup;

namespace Zenterix.GameCenterRoom.Pipe
{
    ///  Client of the Pipe
    class CrossPipeClient
    {
        private NamedPipeClientStream m_clientStream;
        private bool m_bConnected = false;
        /// <summary>
        /// HandleClient writes to this channel and RunRecvMessageLoop reads from it, so a slow
        /// ActionReceived handler does not hold up pipe reads.
        /// </summary>
        private Channel<CrossGameMsgProtocol> m_channelRecvData = Channel.CreateUnbounded<CrossGameMsgProtocol>();
        /// <summary>
        /// SendMessageAsync fills this channel and RunSendMessageLoop drains it; messages queued
        /// before the connection exists wait here.
        /// </summary>
        private Channel<CrossGameMsgProtocol> m_channelSendData = Channel.CreateUnbounded<CrossGameMsgProtocol>();

        public CrossPipeClient() { }

        public Action<string> LogInfoAction { get; set; }

        public Action<string> LogErrorAction { get; set; }

        public Action<CrossGameMsgProtocol> ActionReceived { get; set; }

        public Action ActionConnected { get; set; }

        public Action ActionClosed { get; set; }

        /// Connect to Pipe-Server
        public void Connect(string name)
        {
            // Connect returns at once. If ConnectAsync throws, the failure is only logged and
            // ActionClosed is not raised.
            Task.Run(async () =>
            {
                try
                {
                    this.m_clientStream = new NamedPipeClientStream(".", name,
                         PipeDirection.InOut, PipeOptions.Asynchronous);
                    await this.m_clientStream.ConnectAsync();
                    this.m_bConnected = true;
                    this.ActionConnected?.Invoke();
                    // HandleClient is async void, so it returns at its first await and both loops
                    // below start while reading goes on.
                    this.HandleClient(this.m_clientStream);
                    RunRecvMessageLoop();
                    RunSendMessageLoop();
                }
                catch (Exception ex)
                {
                    this.LogErrorAction?.Invoke(" ChannelPipeClient Connect exception=" + ex.Message);
                }
            });
        }

        public bool IsConnected()
        {
            return m_bConnected;
        }

        public void ClosePipe()
        {
            try
            {
                m_clientStream?.Dispose();
            }
            catch { }
        }

        /// <summary>
        /// Messages are delivered one at a time in arrival order. A handler that throws is logged
        /// and the loop moves on to the next message.
        /// </summary>
        private async void RunRecvMessageLoop()
        {
            try
            {
                await foreach (var item in m_channelRecvData.Reader.ReadAllAsync())
                {
                    if(item != null)
                    { 
                        try
                        {
                            this.ActionReceived?.Invoke(item);
                        }
                        catch (Exception ex)
                        {
                            this.LogErrorAction?.Invoke("ActionReceived exception=" + ex.Message);
                        }
                    }
                }
            }
            catch { }
        }
        private async void RunSendMessageLoop()
        {
            try
            {
                // Polls every 20 ms until the connection is up; queued messages accumulate in the
                // channel meanwhile.
                while (!m_bConnected)
                {
                    await Task.Delay(20);
                }

                await foreach (var item in m_channelSendData.Reader.ReadAllAsync())
                {
                    // A message dequeued while disconnected is dropped, not requeued.
                    if(m_bConnected && m_clientStream != null)
                    {
                        try
                        {
                            var content = WupHelper.RespToBytes(item);
                            // The rented array may be larger than asked, so only the first
                            // content.Length + 4 bytes are filled and written; a 100-byte payload
                            // is sent as prefix 104 plus 100 bytes.
                            var sharedBuffer = ArrayPool<byte>.Shared.Rent(content.Length + 4);
                            try
                            {
                                BinaryPrimitives.WriteInt32BigEndian(sharedBuffer.AsSpan(0, 4), content.Length + 4);
                                Buffer.BlockCopy(content, 0, sharedBuffer, 4, content.Length);
                                await this.m_clientStream.WriteAsync(sharedBuffer, 0, content.Length + 4);
                            }
                            finally
                            {
                                // Returning the array in finally puts it back in the pool even
                                // when WriteAsync throws.
                                ArrayPool<byte>.Shared.Return(sharedBuffer);
                            }
                        }
                        catch (Exception ex)
                        {
                            this.LogErrorAction?.Invoke("pipeStream send exception=" + ex.Message);
                        }
                    }
                }
            }
            catch { }
        }

        private async void HandleClient(NamedPipeClientStream stream)
        {
            try
            {
                // Disposing the stream when the loop ends also ends the connection that the
                // finally block then reports.
                using (stream)
                {
                    byte[] lenBuffer = new byte[4];
                    byte[] buffer = new byte[10 * 1024];
                    while (true)
                    {
                        // Any read other than exactly 4 bytes, including 0 at end of stream, ends
                        // the loop.
                        if ((await stream.ReadAsync(lenBuffer, 0, 4)) != 4)//读包长度
                        {//读取出错可能是服务器端断开连接
                            //read len  error
                            break;
                        }
                        int iDataLen = BinaryPrimitives.ReadInt32BigEndian(lenBuffer.AsSpan(0, 4));
                        // The wire length includes the 4-byte prefix, so a prefix of 104 leaves
                        // 100 payload bytes to read.
                        iDataLen = iDataLen - 4;
                        // Frames above 10 MiB end the connection instead of allocating.
                        if (iDataLen > 1024 * 1024 * 10)
                        {
                            this.LogErrorAction?.Invoke($"client pipe read data too big! size:{iDataLen}");
                            break;
                        }
                        // The buffer starts at 10 KiB, grows to the largest frame seen, and is
                        // reused for later frames.
                        if (iDataLen > buffer.Length)
                        {
                            buffer = new byte[iDataLen];
                        }
                        int iCurrentLen = 0;
                        // ReadAsync may return fewer bytes than requested, so reading repeats
                        // until the whole payload has arrived.
                        while (iDataLen > iCurrentLen)
                        {
                            var len = await stream.ReadAsync(buffer, iCurrentLen, iDataLen - iCurrentLen);
                            if (len <= 0)
                            {
                                throw new EndOfStreamException("pipe closed while reading data");
                            }
                            iCurrentLen += len;
                        }
                        // The length is passed because the reused buffer can be longer than this
                        // frame.
                        var msg = WupHelper.ByteToResp2<CrossGameMsgProtocol>(buffer, iDataLen);
                        if(msg != null)
                        {
                            await m_channelRecvData.Writer.WriteAsync(msg);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                this.LogErrorAction?.Invoke("Handle Client exception=" + e.Message);
            }
            finally
            {
                // Runs on every exit path. After it runs, the send loop discards queued messages
                // because m_bConnected is false.
                m_bConnected = false;
                this.m_clientStream = null;
                this.ActionClosed?.Invoke();
            }
        }

        /// message enqueue
        public void SendMessageAsync(CrossGameMsgProtocol msg)
        {
            try
            {
                // This only enqueues the message; returning does not mean it has been written to
                // the pipe.
                this.m_channelSendData.Writer.WriteAsync(msg);
            }
            catch (Exception e)
            {
                LogErrorAction?.Invoke("pipeStream SendMessageAsync " + e.Message);
            }
        }
    }
}
