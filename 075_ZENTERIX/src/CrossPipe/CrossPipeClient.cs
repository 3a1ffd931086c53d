/*
 * Connects to a local named pipe and exchanges CrossMessage objects over it, each framed as a
 * 4-byte big-endian length followed by the WupHelper-serialized body. Connect opens the pipe on a
 * pool thread and starts HandleClient, which reads frames and queues the decoded messages on
 * m_channelRecvData; RunRecvMessageLoop drains that channel and raises ActionReceived. Outgoing
 * messages take the reverse path: SendMessageAsync queues them on m_channelSendData, and
 * RunSendMessageLoop writes them while m_bConnected is set and m_clientStream is non-null. Both
 * loops start once per instance and outlive a disconnect, so a later Connect call resumes traffic
 * on the new stream.
 */
using SelmeNia;
using System;
using System.Buffers;
using System.Buffers.Binary;
using System.IO.Pipes;
using System.Threading.Channels;
using System.Threading.Tasks;
using Wup;

namespace CrossPipe
{
    public class CrossPipeClient
    {
        public Action<string> LogInfoAction
        {
            get; set;
        }

        public Action<string> LogErrorAction
        {
            get; set;
        }

        public Action<CrossMessage> ActionReceived
        {
            get;set;
        }
        public Action ActionConnected
        {
            get; set;
        }
        public Action ActionClosed
        {
            get; set;
        }

        /// <summary>
        /// Returns at once. The connect, the ActionConnected callback and any failure all happen on
        /// a pool thread, and failures reach only LogErrorAction. ConnectAsync without a timeout
        /// waits until a server with this pipe name accepts.
        /// </summary>
        public void Connect(string name)
        { 
            Task.Run(async () => {
                try
                {
                    // "." addresses the local machine, and InOut lets one stream carry both
                    // directions.
                    m_clientStream = new NamedPipeClientStream(
                            ".",
                            name,
                            PipeDirection.InOut,
                            PipeOptions.Asynchronous);

                    //客户端发起连接
                    await m_clientStream.ConnectAsync();
                    m_bConnected = true;
                    ActionConnected?.Invoke();

                    // Not awaited: HandleClient runs its read loop on its own, and when the pipe
                    // ends it clears m_bConnected and m_clientStream and raises ActionClosed.
                    HandleClient(m_clientStream);
                    
                    // The flag stops repeat Connect calls from starting a second pair of loops
                    // that would compete for the same channels.
                    if (!m_bLoopsStarted)
                    {
                        m_bLoopsStarted = true;
                        RunRecvMessageLoop();
                        RunSendMessageLoop();
                    }
                }
                catch (Exception e)
                {
                    LogErrorAction?.Invoke($" ChannelPipeClient Connect exception={e.Message}");
                }
            }); 
         }

        public bool IsConnected()
        {
            return m_bConnected;
        }
        /// <summary>
        /// Disposing the stream closes the pipe, and HandleClient's cleanup runs once its pending
        /// read ends. Exceptions from Dispose are ignored.
        /// </summary>
        public void ClosePipe()
        {
            try
            {
                m_clientStream?.Dispose();     
            }
            catch
            {
            }
        }

        /// <summary>
        /// Drains received messages so that ActionReceived runs apart from the pipe reader. A
        /// handler exception is logged and the loop moves on to the next message.
        /// </summary>
        private async void RunRecvMessageLoop()
        {
            try
            {
                await foreach (var data in m_channelRecvData.Reader.ReadAllAsync())
                {
                    if(data != null)
                    {
                        try
                        {
                            ActionReceived?.Invoke(data);
                        }
                        catch (Exception e)
                        {
                            LogErrorAction?.Invoke("ActionReceived exception=" + e.Message);
                        }
                    }
                }
            }
            catch 
            { 
            }
        }
        
        private async void RunSendMessageLoop()
        {
            try
            {
                while (!m_bConnected)
                {
                    await Task.Delay(20);
                }

                await foreach (var data in m_channelSendData.Reader.ReadAllAsync())
                {
                    NamedPipeClientStream stream;
                    // Messages dequeued while the pipe is down wait here and are then written to
                    // whichever stream is current. Copying m_clientStream into a local keeps a
                    // concurrent reset to null from reaching the write.
                    while (!m_bConnected || (stream = m_clientStream) == null)
                    {
                        await Task.Delay(20);
                    }
                    if (stream != null)
                    {
                        try
                        {
                            var body = WupHelper.RespToBytes(data);
                            // The pool may return a larger array, so only the first body.Length +
                            // 4 bytes are filled and written.
                            var sharedBuffer = ArrayPool<byte>.Shared.Rent(body.Length + 4);
                            try
                            {
                                var span = new Span<byte>(sharedBuffer, 0, 4);
                                // For example, a 300-byte body gets the header 00 00 01 2C, which
                                // the reader decodes as the frame length.
                                BinaryPrimitives.WriteInt32BigEndian(span, body.Length);
                                Buffer.BlockCopy(body, 0, sharedBuffer, 4, body.Length);
                                await stream.WriteAsync(sharedBuffer, 0, body.Length + 4);
                            }
                            finally
                            {
                                ArrayPool<byte>.Shared.Return(sharedBuffer);
                            }
                        }
                        catch (Exception e)
                        {
                            LogErrorAction?.Invoke("pipeStream send exception=" + e.Message);
                        }
                    }
                }
            }
            catch 
            {
                
            }
        }

        /// <summary>
        /// Reads frames until the stream ends, fails or announces an oversized frame. The using
        /// block disposes the stream on every exit, and the finally block marks the client
        /// disconnected.
        /// </summary>
        private async void HandleClient(NamedPipeClientStream stream)
        {
            try
            {
                using (stream)
                {
                    byte[] lenBuffer = new byte[4];
                    byte[] buffer = new byte[10*1024];
                    while (true)
                    {
                        var len = await stream.ReadAsync(lenBuffer, 0, 4);
                        // A zero-byte read means the server closed the pipe. A short read of one
                        // to three bytes also ends the loop as a closed connection.
                        if (len != 4)
                            break;

                        var iDataLen = BinaryPrimitives.ReadInt32BigEndian(new Span<byte>(lenBuffer, 0, 4));
                        // A frame above 10,485,760 bytes (10 MiB) ends the connection instead of
                        // being allocated.
                        if (iDataLen > 1024 * 10 *1024)
                        {
                            LogErrorAction?.Invoke($"client pipe read data too big! size:{iDataLen}");
                            return;
                        }
                        // The 10,240-byte buffer grows to fit and is kept for later frames; a
                        // 12,288-byte frame replaces it with a 12,288-byte array.
                        if(iDataLen > buffer.Length)
                        {
                            buffer = new byte[iDataLen];
                        }
                        var emptyOffset = 0;
                        // ReadAsync may return fewer bytes than asked, so each pass appends at
                        // emptyOffset until iDataLen bytes have arrived. For example, reads of
                        // 8,000 and then 4,288 bytes fill a 12,288-byte frame. A zero read
                        // mid-frame drops the partial message.
                        while (iDataLen > emptyOffset)
                        {
                            var readCountTemp = emptyOffset;
                            int readCountActual = await stream.ReadAsync(buffer, emptyOffset, iDataLen - emptyOffset);
                            if (readCountActual <= 0)
                                return;
                            emptyOffset = readCountTemp + readCountActual;
                        }
                        // Only iDataLen bytes are decoded, because the buffer may be larger from
                        // an earlier frame. Null results are dropped.
                        CrossMessage msg = WupHelper.ByteToResp2<CrossMessage>(buffer, iDataLen);
                        if(msg != null) 
                        {
                            await m_channelRecvData.Writer.WriteAsync(msg);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LogErrorAction?.Invoke("Handle Client exception="+ e.Message );
            }
            finally
            {
                // Runs on every exit, including the oversized-frame return, so IsConnected turns
                // false and the send loop waits until Connect succeeds again.
                m_bConnected = false;
                m_clientStream = null;

                ActionClosed?.Invoke();
            }
        }

        /// <summary>
        /// Only queues the message and does not wait for it to be written. Messages queued before
        /// or between connections are sent once a stream is available.
        /// </summary>
        public void SendMessageAsync(CrossMessage msg)
        {
            try
            {
                m_channelSendData.Writer.WriteAsync(msg);
            }
            catch (Exception e)
            {
                LogErrorAction?.Invoke("pipeStream SendMessageAsync " + e.Message);
            }
        }
        /// <summary>
        /// These are unbounded channels: writers never block, and queued items stay in memory until
        /// a loop takes them.
        /// </summary>
        private Channel<CrossMessage> m_channelRecvData = Channel.CreateUnbounded<CrossMessage>();
        private Channel<CrossMessage> m_channelSendData = Channel.CreateUnbounded<CrossMessage>();
        private NamedPipeClientStream m_clientStream;
        private bool m_bConnected;
        private bool m_bLoopsStarted;
    }
}
