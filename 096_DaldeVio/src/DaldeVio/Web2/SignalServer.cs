/*
 * Serves a named pipe to a helper process and exchanges CrossMsg packets, each framed as a 4-byte
 * big-endian length followed by the serialized bytes. Start launches a background loop that
 * recreates the pipe after every disconnect or error and raises WrapperConnected and WrapperClosed
 * around each session. Start also begins a writer loop that drains an unbounded channel. SendAsync
 * only queues; the writer sends while a client is connected and drops the message otherwise. The
 * receive loop decodes each incoming frame and hands it to InvokeCrossMsg.
 */
using BelvaTra.MsgBus;
using System;
using System.IO.Pipes;
using System.Linq;
using System.Threading;
using System.Threading.Channels;
using System.Threading.Tasks;
using Wup;

namespace DaldeVio.Web2
{
    public class SignalServer
    {
        /// <summary>
        /// Its token is shared by the reads of every session.
        /// </summary>
        private CancellationTokenSource m_tokenSource = new CancellationTokenSource();
        private NamedPipeServerStream? m_serverStream;
        private bool m_bConnected = false;
        /// <summary>
        /// An unbounded queue that decouples callers from pipe writes; SendMessageLoop is the only
        /// reader in this class.
        /// </summary>
        private Channel<ELCrossMsg.CrossMsg> m_channelSends = Channel.CreateUnbounded<ELCrossMsg.CrossMsg>();

        public Action<SignalServer>? WrapperConnected { get; set; }
        public Action<SignalServer>? WrapperClosed { get; set; }
        public Action<string>? LogInfoAction { get; set; }
        public Action<string>? LogErrorAction { get; set; }
        public Action<ELCrossMsg.CrossMsg> InvokeCrossMsg { get; set; }

        public void Start(string name)
        {
            Task.Run(async () =>
            {
                // 写线程
                SendMessageLoop();

                while (true)
                {
                    try
                    {
                        // A new server stream is made for each session; the receive loop disposes
                        // the previous one when its session ends.
                        m_serverStream = new NamedPipeServerStream(name, PipeDirection.InOut, NamedPipeServerStream.MaxAllowedServerInstances,
                            PipeTransmissionMode.Byte, PipeOptions.Asynchronous);
                        await m_serverStream.WaitForConnectionAsync();
                        // The flag is cleared again when the helper disconnects.
                        m_bConnected = true;
                        WrapperConnected?.Invoke(this);
                        await RecvMessageLoopAsync(m_serverStream, m_tokenSource);
                        m_bConnected = false;
                        WrapperClosed?.Invoke(this);

                    }
                    catch (Exception e)
                    {
                        m_bConnected = false;
                        LogErrorAction?.Invoke($"server pipe error: {e.Message}");
                        // The one-second pause keeps a failing pipe setup from spinning in a tight
                        // loop.
                        await Task.Delay(1000);
                    }
                }
            });
        }

        public bool IsConnected()
        {
            return m_bConnected;
        }

        public void SendAsync(Wup.Jce.JceStruct req, ELCrossMsg.SecPackType uri)
        {
            var crossMsg = new ELCrossMsg.CrossMsg();
            crossMsg.iUri = (int)uri;
            var data = WupHelper.RespToBytes(req);
            crossMsg.vData = data.ToList();
            // Writing to an unbounded channel accepts the message at once, so the returned task
            // isn't awaited.
            m_channelSends.Writer.WriteAsync(crossMsg);
        }

        private async void SendMessageLoop()
        {
            await foreach (var msg in m_channelSends.Reader.ReadAllAsync())
            {
                try
                {
                    // Messages dequeued while no client is connected are discarded, not kept for
                    // later.
                    if (m_bConnected && m_serverStream != null && m_serverStream.CanWrite)
                    {
                        var data = WupHelper.RespToBytes(msg);
                        // The rented buffer may be larger than requested, so only data.Length + 4
                        // bytes are written, e.g. a 100-byte payload goes out as 00 00 00 64
                        // followed by 100 bytes, 104 in all.
                        byte[] sharedBuffer = System.Buffers.ArrayPool<byte>.Shared.Rent(data.Length + 4);

                        try
                        {
                            System.Buffers.Binary.BinaryPrimitives.WriteInt32BigEndian(new Span<byte>(sharedBuffer, 0, 4), data.Length);
                            Buffer.BlockCopy(data, 0, sharedBuffer, 4, data.Length);
                            await m_serverStream?.WriteAsync(sharedBuffer, 0, data.Length + 4);
                        }
                        finally
                        {
                            System.Buffers.ArrayPool<byte>.Shared.Return(sharedBuffer);
                        }
                    }
                }
                catch (Exception e)
                {
                }

            }
        }

        private async Task RecvMessageLoopAsync(NamedPipeServerStream pipeStream, CancellationTokenSource sourceToken)
        {
            
            try
            {
                using (var _ = pipeStream)
                {
                    byte[] lenBuffer = new byte[4];
                    byte[] buffer = new byte[1024 * 1024 * 5];

                    while (true)
                    {
                        // A header read that returns fewer than 4 bytes, including 0 when the
                        // client closed, ends the session.
                        if (await pipeStream.ReadAsync(lenBuffer, 0, 4, sourceToken.Token) != 4)
                        {
                            break;
                        }

                        int iDataLen = System.Buffers.Binary.BinaryPrimitives.ReadInt32BigEndian(new Span<byte>(lenBuffer, 0, 4));
                        // A length above 5 MiB ends the session instead of allocating for it.
                        if (iDataLen > 1024 * 1024 * 5)
                        {
                            LogErrorAction?.Invoke($"server pipe read data too big! size:{iDataLen}");
                            break;
                        }

                        if (iDataLen > buffer.Length)
                        {
                            buffer = new byte[iDataLen];
                        }

                        int iLen = 0;
                        // Pipe reads can return only part of a frame, so this repeats until the
                        // whole payload is in; a 0 return means a disconnect, and the partial
                        // frame is never dispatched.
                        while (iDataLen > iLen)
                        {
                            int iRead = await pipeStream.ReadAsync(buffer, iLen, iDataLen - iLen, sourceToken.Token);
                            if (iRead == 0)
                            {
                                return;
                            }
                            iLen += iRead;
                        }

                        // The buffer is reused between frames, so only its first iDataLen bytes
                        // are decoded.
                        var crossMsg = WupHelper.ByteToResp2<ELCrossMsg.CrossMsg>(buffer, iDataLen);
                        InvokeCrossMsg?.Invoke(crossMsg);
                    }
                }
            }
            catch (Exception e)
            {
                // An exception only ends this session; Start then clears the flag, raises
                // WrapperClosed and listens again.
                Console.WriteLine(e.Message);
            }
        }

    }
}
