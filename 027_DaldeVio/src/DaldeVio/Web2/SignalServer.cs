/*
 * Runs a named-pipe server that exchanges length-prefixed ELCrossMsg.CrossMsg frames with one
 * connected client at a time. Each frame is a 4-byte big-endian payload length followed by the
 * payload bytes from WupHelper. Start launches a background task that starts the send loop once,
 * then repeatedly creates a pipe instance, waits for a client, raises WrapperConnected, reads
 * frames until the client goes away, and raises WrapperClosed. SendAsync only queues messages on a
 * channel, and SendMessageLoop writes them to the current pipe while m_bConnected is true.
 * Messages taken off the queue while no client is connected are discarded.
 */
using System;
using System.Buffers;
using System.Buffers.Binary;
using System.IO.Pipes;
using System.Linq;
using System.Threading;
using System.Threading.Channels;
using System.Threading.Tasks;
using BelvaTra.Log;
using Wup;
using Wup.Jce;

namespace DaldeVio.Web2
{
    /// <summary>
    /// 比较重要的东西。不要乱动
    /// </summary>
    public class SignalServer
    {
        /// <summary>
        /// Its token is passed to every pipe read in RecvMessageLoopAsync.
        /// </summary>
        private CancellationTokenSource m_tokenSource = new CancellationTokenSource();
        /// <summary>
        /// Replaced on each connect cycle in Start, and SendMessageLoop writes to whichever
        /// instance is current.
        /// </summary>
        private NamedPipeServerStream m_serverStream;
        /// <summary>
        /// True only from a client connecting until its read loop ends or an exception is caught.
        /// </summary>
        private bool m_bConnected = false;
        /// <summary>
        /// The queue is unbounded, so writers never wait for space, and SendMessageLoop is its only
        /// reader, so pipe writes never overlap.
        /// </summary>
        private Channel<ELCrossMsg.CrossMsg> m_channelSends = Channel.CreateUnbounded<ELCrossMsg.CrossMsg>();
        // process wrap is connected
        // process wrap is disconnected

        public Action<SignalServer> WrapperConnected { get; set; }
        public Action<SignalServer> WrapperClosed { get; set; }

        public Action<string> LogInfoAction { get; set; }
        public Action<string> LogErrorAction { get; set; }

        /// <summary>
        /// call in backgound thread
        /// </summary>
        public Action<ELCrossMsg.CrossMsg> InvokeCrossMsg { get; set; }

        /// <summary>
        /// 启动服务器通信线程
        /// </summary>
        public void Start(string name)
        {
            Task.Run(async () =>
            {
                // Not awaited: as an async void method it runs to its first await and then keeps
                // draining the channel for the life of the process.
                SendMessageLoop();
                while (true)
                {
                    try
                    {
                        // -1 requests the maximum allowed number of server instances. A new
                        // instance is built each pass because RecvMessageLoopAsync disposes the
                        // previous one.
                        m_serverStream = new NamedPipeServerStream(name, PipeDirection.InOut, -1, PipeTransmissionMode.Byte, PipeOptions.Asynchronous);
                        await m_serverStream.WaitForConnectionAsync();
                        m_bConnected = true;
                        WrapperConnected?.Invoke(this);
                        await RecvMessageLoopAsync(m_serverStream, m_tokenSource);
                        m_bConnected = false;
                        WrapperClosed?.Invoke(this);
                    }
                    catch (Exception e)
                    {
                        // Failures in creating, connecting, the callbacks or the read loop land
                        // here, and the one-second delay limits how fast the loop retries.
                        m_bConnected = false;
                        LogUtils.Error("web2Pipe", e.Message);
                        await Task.Delay(1000);
                    }
                }
            }
            );
        }

        public bool IsConnected() => m_bConnected;
        public void SendAsync(JceStruct req, ELCrossMsg.SecPackType uri) {
            ELCrossMsg.CrossMsg reqData = new ELCrossMsg.CrossMsg{
                iUri = (int)uri,
                vData = WupHelper.RespToBytes(req).ToList(),
            };
            // Not awaited. On an unbounded channel the write completes at once unless the writer
            // has been completed.
            m_channelSends.Writer.WriteAsync(reqData);
        }

        private async void SendMessageLoop()
        {
            await foreach (var message in m_channelSends.Reader.ReadAllAsync())
            {
                try
                {
                    // When this check fails the dequeued message is not re-queued, so it is lost.
                    if (m_bConnected && m_serverStream != null && m_serverStream.CanWrite)
                    {
                        var data = WupHelper.RespToBytes(message);
                        // The rented array may be longer than requested, so only the first
                        // data.Length + 4 bytes are written and sent.
                        var buffer = ArrayPool<byte>.Shared.Rent(data.Length + 4);
                        try
                        {
                            // A 100-byte payload gives header bytes 00 00 00 64, followed by the
                            // payload, for 104 bytes in total.
                            BinaryPrimitives.WriteInt32BigEndian(buffer.AsSpan(0, 4), data.Length);
                            Buffer.BlockCopy(data, 0, buffer, 4, data.Length);
                            await m_serverStream?.WriteAsync(buffer, 0, data.Length + 4);
                        }
                        finally
                        {
                            ArrayPool<byte>.Shared.Return(buffer);
                        }
                    }
                }
                catch (Exception e)
                {
                    LogUtils.Error("web2Pipe", e.Message);
                }
            }
        }

        private async Task RecvMessageLoopAsync(NamedPipeServerStream pipeStream, CancellationTokenSource sourceToken)
        {
            try
            {
                using (pipeStream)
                {
                    // The limit is 8 × 1024 × 1024 = 8,388,608 bytes. The buffer starts at that
                    // size and is reused for every frame.
                    const long maxSize = 8;
                    byte[] lenBuffer = new byte[4];
                    byte[] buffer = new byte[1024 * 1024 * maxSize];
                    while (true)
                    {
                        int len = await pipeStream.ReadAsync(lenBuffer, 0, 4, sourceToken.Token);
                        // Any header read that returns fewer than 4 bytes ends the loop, including
                        // 0 when the client closes the pipe.
                        if (len != 4)
                        {
                            break;
                        }
                        var dataLen = BinaryPrimitives.ReadInt32BigEndian(lenBuffer.AsSpan(0, 4));
                        if (dataLen > maxSize * 1024 * 1024)
                        {
                            LogErrorAction?.Invoke($"server pipe read data too big! size:{dataLen}");
                            // Returning leaves the using block, so the pipe is disposed and Start
                            // goes back to waiting for a client.
                            return;
                        }
                        if (dataLen > buffer.Length)
                        {
                            buffer = new byte[dataLen];
                        }

                        int totalLen = 0;
                        // ReadAsync can return fewer bytes than requested, so the loop repeats
                        // until dataLen bytes have arrived. A count of 0 means the client closed
                        // mid-frame.
                        while (dataLen > totalLen)
                        {
                            var count = await pipeStream.ReadAsync(buffer, totalLen, dataLen - totalLen, sourceToken.Token);
                            if (count <= 0)
                            {
                                return;
                            }
                            totalLen += count;
                        }
                        // Only the first dataLen bytes are parsed, because the rest of the buffer
                        // can still hold bytes from an earlier, larger frame.
                        var msgRecv = WupHelper.ByteToResp2<ELCrossMsg.CrossMsg>(buffer, dataLen);
                        InvokeCrossMsg?.Invoke(msgRecv);
                    }
                }
            }
            catch (Exception e)
            {
                LogUtils.Error("web2Pipe", e.Message);
            }
        }
    }
}
