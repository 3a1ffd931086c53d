/*
 * Connects two local processes over one named pipe and exchanges length-prefixed binary frames
 * between them. Start first tries to own the pipe as its single server instance and, if that
 * fails, connects to it as a client, so whichever side starts first becomes the server. Both sides
 * then loop on asynchronous reads: OnReadHeader gets a 4-byte length, OnReadBody collects that
 * many bytes, and ProcessStream handles the frame before the next header read is posted. The first
 * frame on a connection must be a HelloMessage carrying Secret; only after it is accepted are
 * frames passed to ReadDataEvent.
 */
using System;
using System.IO.Pipes;
using Wup.Jce;

namespace Zenterix.CloudGame.Shared.IPC
{
    public class EndPoint
    {
        /// <summary>
        /// Size of the pipe buffers and the largest chunk asked for per body read, so a longer
        /// frame arrives over several reads.
        /// </summary>
        public static int BufferSize = 8192;
        /// <summary>
        /// Both peers put this value in their HelloMessage and expect it back; a mismatch closes
        /// and restarts the endpoint.
        /// </summary>
        public static int Secret = 61920;
        /// <summary>
        /// Width of the length prefix, matching the 4 bytes of an Int32 from BitConverter.
        /// </summary>
        public static int HeaderSize = 4;

        public event EventHandler<PipeEventArgs> ReadDataEvent;

        public event EventHandler<PipeConnectedEventArgs> ConnectedEvent;

        public event EventHandler<EventArgs> CloseEvent;

		protected PipeStream PipeStream;

		/// <summary>
		/// Set only on the server path; it lets OnPipeConnected proceed and makes ProcessStream
		/// answer the client's hello.
		/// </summary>
		protected bool WaitForConnect;

		private readonly string _pipeName;

		/// <summary>
		/// When set, a zero-length read or a non-positive frame length closes the endpoint and then
		/// calls Start again.
		/// </summary>
		private readonly bool _autoRestartWhileClose;

		public string PipeName => _pipeName;

		/// <summary>
		/// True only after a valid hello has been handled, not merely when the pipe is open.
		/// </summary>
		public bool IsConnected { get; protected set; }

        public bool IsClosed { get; protected set; } = true;

        public EndPoint(string pipeName, bool autoReStart = false)
        {
            try
            {
                // A null or empty name becomes a random dotted name such as 123.456789.1234; a
                // peer can learn it only through PipeName.
                if (string.IsNullOrEmpty(pipeName))
                {
                    var random = new Random((int)DateTime.Now.Ticks);
                    pipeName = $"{random.Next(100, 999)}.{random.Next(100000, 999999)}.{random.Next(1000, 9999)}";
                }

                _pipeName = pipeName;
                _autoRestartWhileClose = autoReStart;
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Returns false instead of throwing when neither a server nor a client pipe could be
        /// opened.
        /// </summary>
        public bool Start()
        {
            try
            {
                return CreatePipeStream(_pipeName);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// The flags are cleared before the stream is closed, and CloseEvent is raised with a null
        /// sender even when no stream exists.
        /// </summary>
        public void Close(bool flush = false)
        {
            try
            {
                IsConnected = false;
                IsClosed = true;
                if (flush)
                {
                    PipeStream?.Flush();
                }
                PipeStream?.Close();
                CloseEvent?.Invoke(null, new EventArgs());
            }
            catch (Exception)
            {

            }
        }

        private bool CreatePipeStream(string pipeName)
        {
            try
            {
                // Server first: with only one instance allowed, creating a second server on a
                // taken name throws, and this side falls back to connecting as client.
                return CreateServerPipe(pipeName) || CreateClientPipe(pipeName);
            }
            catch (Exception)
            {
                return false;
            }
        }

        private bool CreateServerPipe(string pipeName)
        {
            try
            {
                // One instance, byte mode, asynchronous so that the connection wait and the reads
                // complete on callbacks.
                var pipeStream = new NamedPipeServerStream(pipeName, PipeDirection.InOut, 1, PipeTransmissionMode.Byte, PipeOptions.Asynchronous, BufferSize, BufferSize);
                if (pipeStream.SafePipeHandle.IsInvalid)
                {
                    return false;
                }
                WaitForConnect = true;
                // The stream travels in the async state so the callback ends the wait on this
                // exact instance.
                pipeStream.BeginWaitForConnection(OnPipeConnected, new AsyncState { Pipe = pipeStream });
                PipeStream = pipeStream;
                IsClosed = false;
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private bool CreateClientPipe(string pipeName)
        {
            try
            {
                var pipeStream = new NamedPipeClientStream(".", pipeName, PipeDirection.InOut, PipeOptions.Asynchronous);
                // Connect with no timeout blocks until a server with this name exists.
                pipeStream.Connect();
                PipeStream = pipeStream;
                IsClosed = false;
                // The client speaks first: it sends its hello and posts its first header read,
                // then waits for the server's hello in reply.
                SendHelloMessage(true);
                // This is the stream's own connection state; the hello-based IsConnected is still
                // false here.
                return PipeStream.IsConnected;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private void OnPipeConnected(IAsyncResult ar)
        {
            try
            {
                // Completions are ignored unless this endpoint set up a server wait.
                if (!WaitForConnect)
                {
                    return;
                }

                AsyncState state = (AsyncState)ar.AsyncState;
                if (state == null)
                {
                    return;
                }
                NamedPipeServerStream serverPipe = (NamedPipeServerStream)state.Pipe;
                serverPipe.EndWaitForConnection(ar);
                byte[] buffer = new byte[HeaderSize];
                // The server starts its read loop here, and the first frame it expects is the
                // client's hello.
                state.Pipe.BeginRead(buffer, 0, HeaderSize, OnReadHeader, new AsyncState { Pipe = state.Pipe, Buffer = buffer, Len = HeaderSize });
            }
            catch (Exception)
            {

            }
        }

        private void OnReadHeader(IAsyncResult ar)
        {
            try
            {
                AsyncState state = (AsyncState)ar.AsyncState;
                if (state == null)
                {
                    return;
                }
                int len = state.Pipe.EndRead(ar);
                // A read of zero bytes means the peer closed its end.
                if (len == 0)
                {
                    Close();
                    if (_autoRestartWhileClose)
                    {
                        Start();
                    }
                    return;
                }
                if (len == state.Len)
                {
                    // The length is read in this machine's byte order, the same order
                    // BitConverter.GetBytes uses in AsyncSend on the other local process.
                    var bodyLen = BitConverter.ToInt32(state.Buffer, 0);
                    // AsyncSend never sends an empty body, so a zero or negative length is treated
                    // as a broken stream.
                    if (bodyLen <= 0)
                    {
                        Close();
                        if (_autoRestartWhileClose)
                        {
                            Start();
                        }
                        return;
                    }
                    // The buffer starts at most BufferSize long and grows as chunks arrive, while
                    // Len keeps the full count still to come.
                    byte[] bodyData = new byte[Math.Min(bodyLen, BufferSize)];
                    state.Pipe.BeginRead(bodyData, 0, bodyData.Length, OnReadBody, new AsyncState { Pipe = state.Pipe, Buffer = bodyData, Len = bodyLen });
                }
                else
                {
                    // Partial header: reading 1 of 4 bytes leaves Len at 3, so the next read fills
                    // offset 1 onward with 3 bytes of the same buffer.
                    state.Len -= len;
                    state.Pipe.BeginRead(state.Buffer, state.Buffer.Length - state.Len, state.Len, OnReadHeader, state);
                }
            }
            catch
            {

            }
        }

        private void OnReadBody(IAsyncResult ar)
        {
            try
            {
                AsyncState state = (AsyncState)ar.AsyncState;
                if (state == null)
                {
                    return;
                }
                int len = state.Pipe.EndRead(ar);
                if (len == 0)
                {
                    Close();
                    if (_autoRestartWhileClose)
                    {
                        Start();
                    }
                    return;
                }
                // Each body read asked for min(Len, BufferSize) bytes at the end of the buffer, so
                // the buffer length minus that request plus len gives the bytes held so far.
                int pending = Math.Min(state.Len, BufferSize);
                int received = state.Buffer.Length - pending + len;
                state.Len -= len;
                if (state.Len <= 0)
                {
                    // The buffer is exactly the body length here, because the last resize was to
                    // received plus the remaining count.
                    ProcessStream(state.Buffer);
                    byte[] buffer = new byte[HeaderSize];
                    state.Pipe.BeginRead(buffer, 0, HeaderSize, OnReadHeader, new AsyncState { Pipe = state.Pipe, Buffer = buffer, Len = HeaderSize });
                }
                else
                {
                    int next = Math.Min(state.Len, BufferSize);
                    byte[] bodyData = state.Buffer;
                    // With a 20000-byte body and BufferSize 8192, reads of 8192, 8192 and 3616
                    // bytes give received 8192 and then 16384, and the buffer grows to 16384 and
                    // then 20000.
                    Array.Resize(ref bodyData, received + next);
                    state.Buffer = bodyData;
                    state.Pipe.BeginRead(state.Buffer, received, next, OnReadBody, state);
                }
            }
            catch
            {

            }
        }

        private void ProcessStream(byte[] body)
        {
            try
            {
                // Before the handshake, every frame is parsed as a HelloMessage.
                if (!IsConnected)
                {
                    JceInputStream bs = new JceInputStream(body);
                    HelloMessage hello = new HelloMessage();
                    hello.ReadFrom(bs);
                    if (hello.secret == Secret)
                    {
                        // Only the server replies, so the client's hello is answered once and the
                        // client sends nothing back on receiving the server's hello.
                        if (WaitForConnect)
                        {
                            SendHelloMessage(false);
                        }
                        IsConnected = true;
                        // The pid comes from the peer's hello; the sender is null.
                        ConnectedEvent?.Invoke(null, new PipeConnectedEventArgs(hello.pid));
                    }
                    else
                    {
                        // A wrong secret closes and starts again whatever the auto-restart
                        // setting.
                        Close();
                        Start();
                    }
                    return;
                }
                // Len is always the whole body length.
                ReadDataEvent?.Invoke(null, new PipeEventArgs(body, body.Length));
            }
            catch (Exception)
            {

            }
        }

        public void AsyncSend(byte[] body)
        {
            try
            {
                // Empty bodies are dropped, because the receiver treats a zero length as a broken
                // stream.
                if (body == null || body.Length == 0)
                {
                    return;
                }
                byte[] bodyLen = BitConverter.GetBytes(body.Length);
                byte[] buffer = new byte[body.Length + HeaderSize];
                Array.Copy(bodyLen, 0, buffer, 0, HeaderSize);
                Array.Copy(body, 0, buffer, HeaderSize, body.Length);
                // The stream is passed as state so OnSendPacket ends the write on the stream that
                // began it; with no stream the data is dropped without notice.
                PipeStream?.BeginWrite(buffer, 0, buffer.Length, OnSendPacket, PipeStream);
            }
            catch (Exception)
            {

            }
        }

        private void OnSendPacket(IAsyncResult ar)
        {
            try
            {
                ((PipeStream)ar.AsyncState)?.EndWrite(ar);
            }
            catch
            {

            }
        }

        private void SendHelloMessage(bool postRecvOpt = false)
        {
            try
            {
                var curPid = System.Diagnostics.Process.GetCurrentProcess().Id;
                var hello = new HelloMessage
                {
                    pid = curPid,
                    secret = Secret
                };
                byte[] buffer = Wup.WupHelper.RespToBytes<HelloMessage>(hello);
                AsyncSend(buffer);
                // Only the client path asks for this read; the server's loop already starts from
                // OnPipeConnected.
                if (postRecvOpt)
                {
                    byte[] recvBuffer = new byte[HeaderSize];
                    PipeStream.BeginRead(recvBuffer, 0, HeaderSize, OnReadHeader, new AsyncState { Pipe = PipeStream, Buffer = recvBuffer, Len = HeaderSize });
                }
            }
            catch (Exception)
            {

            }
        }

    }
}
