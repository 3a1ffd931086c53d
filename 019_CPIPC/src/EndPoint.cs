/*
 * Runs one end of a named-pipe link that exchanges length-prefixed messages. Start first tries to
 * become the only server for the name and, failing that, connects as a client. Both paths end in
 * an asynchronous read loop in which OnReadHeader and OnReadBody each post the next read. A frame
 * is a four-byte length from BitConverter followed by that many body bytes. The first body must be
 * a hello carrying the shared secret; only after it does ProcessStream raise ConnectedEvent, then
 * ReadDataEvent for later bodies. A zero-byte read or a bad length closes the link and, if chosen,
 * restarts it.
 */
using System;
using System.IO.Pipes;
using System.Diagnostics;
using System.Text;
using Wup;

namespace CP.IPC
{
    public class EndPoint
    {
        // Pipe stream buffer size
        public static int BUFFER_SIZE = 8192;
        // Message secret
        public static int SECRET = 0xF1E0;
        // Message header size
        public static int HEADER_SIZE = sizeof(int);

        // The pipe stream
        protected PipeStream pipe_;
        /// <summary>
        /// Set only when this end became the server; it lets OnPipeConnected run and makes
        /// ProcessStream answer the peer's hello, so the client never replies and the hello
        /// exchange ends after two messages.
        /// </summary>
        protected bool waitForConnect = false;
        private readonly string pipeName_;
        /// <summary>
        /// When true, a closed pipe or a bad length makes the read callbacks call Start again with
        /// the same name.
        /// </summary>
        private readonly bool autoRestartWhileClose_;

        #region events
        public event EventHandler<PipeEventArgs> ReadDataEvent;
        public event EventHandler<PipeConnectedEventArgs> ConnectedEvent;
        public event EventHandler<EventArgs> CloseEvent;
        #endregion

        #region methods
        /// <summary>
        /// A null or empty name is replaced by three dot-separated random numbers of three, six and
        /// four digits, such as 123.456789.1234; nothing is opened until Start.
        /// </summary>
        public EndPoint(string pipeName, bool autoReStart = false)
        {
            try
            {
                if (string.IsNullOrEmpty(pipeName))
                {
                    Random rnd = new Random((int)DateTime.Now.Ticks);
                    pipeName = string.Format("{0}.{1}.{2}",
                        rnd.Next(100, 999),
                        rnd.Next(100000, 999999),
                        rnd.Next(1000, 9999));
                }

                pipeName_ = pipeName;
                autoRestartWhileClose_ = autoReStart;
            }
            catch (Exception e)
            {
                BelvaTra.Log.Logging.Impl.Exception("create pipe end point failed==>" + e.Message);
            }
        }

        /// <summary>
        /// Returns true once a server is waiting or a client has connected; any exception gives
        /// false.
        /// </summary>
        public bool Start()
        {
            try
            {
                return CreatePipeStream(pipeName_);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Marks the link down before closing the stream and raising CloseEvent with a null sender;
        /// pipe_ keeps the closed stream until Start replaces it, and flush pushes buffered writes
        /// out first.
        /// </summary>
        public void Close(bool flush =false)
        {
            try
            {
                IsConnected = false;
                IsClosed = true;

                if (flush)
                {
                    pipe_?.Flush();
                }
                

                pipe_?.Close();

                CloseEvent?.Invoke(null, new EventArgs());
            }
            catch(Exception e)
            {
                BelvaTra.Log.Logging.Impl.Exception("close pipe failed ==>" + e.Message);
            }
        }

        bool CreatePipeStream(string pipeName)
        {
            try
            {
                // Server first: the name allows one server instance, so when another process
                // already serves it the constructor throws, this returns false and the endpoint
                // connects to that server as a client instead.
                if (!CreateServerPipe(pipeName))
                    return CreateClientPipe(pipeName);
                return true;
            }
            catch (Exception e)
            {
                BelvaTra.Log.Logging.Impl.Error("create pipe stream failed ==>" + e.Message);
                return false;
            }
        }

        /// <summary>
        /// Builds an asynchronous two-way byte-mode server and returns at once; OnPipeConnected
        /// completes the connection later on a callback thread.
        /// </summary>
        bool CreateServerPipe(string pipeName)
        {
            try
            {
                // Max 1 instance
                NamedPipeServerStream np = new NamedPipeServerStream(pipeName,
                    PipeDirection.InOut, 1, PipeTransmissionMode.Byte, PipeOptions.Asynchronous,
                    BUFFER_SIZE, BUFFER_SIZE);
                // Off Windows .NET sets a server pipe's handle only once a client connects.
                if (np == null || (OperatingSystem.IsWindows() && np.SafePipeHandle.IsInvalid))
                {
                    return false;
                }

                // Set before BeginWaitForConnection, because the callback may run at once and
                // checks this flag.
                waitForConnect = true;
                // Wait for connection in another thread
                np.BeginWaitForConnection(new AsyncCallback(OnPipeConnected), new AsyncState { Pipe = np });

                pipe_ = np;

                IsClosed = false;

                return true;

            }
            catch (Exception e)
            {
                BelvaTra.Log.Logging.Impl.Error("Create named pipe server failed==>" + e.Message);
                return false;
            }

        }

        /// <summary>
        /// Connect has no timeout, so this blocks until a server for the name exists. The client
        /// speaks first: it sends its hello and starts the read loop itself, since no connection
        /// callback does that for it.
        /// </summary>
        bool CreateClientPipe(string pipeName)
        {
            try
            {
                // Create a new client that connects to the server pipe
                NamedPipeClientStream np = new NamedPipeClientStream(".", pipeName,
                        PipeDirection.InOut, PipeOptions.Asynchronous);

                // Connect to the named pipe server
                if (np == null)
                {
                    return false;
                }

                np.Connect();

                pipe_ = np;

                IsClosed = false;

                // Send hello message
                SendHelloMessage(true);

                // True means only that the pipe is open; IsConnected turns true later, when the
                // server's hello arrives.
                return pipe_.IsConnected;

            }
            catch (Exception e)
            {
                BelvaTra.Log.Logging.Impl.Error("create named pipe client failed==>" + e.Message);
                return false;
            }

        }

        /// <summary>
        /// Runs once a client reaches the server pipe: it ends the wait and posts the first header
        /// read; a non-server end does nothing.
        /// </summary>
        void OnPipeConnected(IAsyncResult ar)
        {
            try
            {
                if (waitForConnect)
                {
                    // Async responite to connection result
                    AsyncState state = (AsyncState)ar.AsyncState;

                    // Finish waiting
                    ((NamedPipeServerStream)state.Pipe).EndWaitForConnection(ar);

                    // Read header
                    Byte[] b = new byte[EndPoint.HEADER_SIZE];

                    state.Pipe.BeginRead(b, 0, EndPoint.HEADER_SIZE, new AsyncCallback(OnReadHeader),
                    new AsyncState { Pipe = state.Pipe, Buffer = b, Len = EndPoint.HEADER_SIZE });
                }
            }
            catch (Exception e)
            {
                BelvaTra.Log.Logging.Impl.Exception("OnPipeConnected failed==>" + e.Message);
            }
        }

        /// <summary>
        /// Collects the four-byte length prefix, which may arrive over several reads. Example: if
        /// the first read returns 1 byte, Len drops from 4 to 3 and the next read fills offsets 1
        /// to 3 of the same buffer.
        /// </summary>
        void OnReadHeader(IAsyncResult ar)
        {
            try
            {
                AsyncState state = (AsyncState)ar.AsyncState;
                int bytesRead = state.Pipe.EndRead(ar);

                // A read of zero bytes means the peer closed its end.
                if (bytesRead == 0)
                {
                    BelvaTra.Log.Logging.Impl.Info("The pipe has been closed");
                    Close(false);
                    if (autoRestartWhileClose_)
                    {
                        Start();
                    }
                    return;
                }

                if (bytesRead == state.Len)
                {
                    // Read remain body
                    int remainLen = BitConverter.ToInt32(state.Buffer, 0);

                    // A zero or negative length is not a valid frame, so the link is dropped;
                    // AsyncSend drops empty bodies, so its frames always carry a positive length.
                    if (remainLen <= 0)
                    {
                        Close(false);
                        if (autoRestartWhileClose_)
                        {
                            Start();
                        }
                        return;
                    }

                    // The body buffer grows as data arrives, starting with at most one pipe buffer
                    Byte[] body = new byte[Math.Min(remainLen, BUFFER_SIZE)];

                    // Len holds the whole body length while the buffer holds only the first chunk;
                    // OnReadBody grows the buffer as it fills.
                    state.Pipe.BeginRead(body, 0, body.Length, new AsyncCallback(OnReadBody),
                        new AsyncState { Pipe = state.Pipe, Buffer = body, Len = remainLen, Offset = 0 });

                    return;
                }
                else
                {
                    state.Len -= bytesRead;

                    state.Pipe.BeginRead(state.Buffer, state.Buffer.Length - state.Len, state.Len, new AsyncCallback(OnReadHeader), state);
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Fills the body until Len reaches zero. Example for 20000 bytes: the buffer starts at
        /// 8192; once full, Offset is 8192 and Len 11808, so it grows to 8192 + min(11808, 8192) =
        /// 16384; once that fills, Len is 3616 and it grows to 20000, exactly the body length.
        /// Handlers run before the next header read is posted, so a slow handler holds up all
        /// further reads.
        /// </summary>
        void OnReadBody(IAsyncResult ar)
        {
            try
            {
                AsyncState state = (AsyncState)ar.AsyncState;
                int bytesRead = state.Pipe.EndRead(ar);

                if (0 == bytesRead)
                {
                    BelvaTra.Log.Logging.Impl.Info("The pipe has been closed");
                    Close(false);
                    if (autoRestartWhileClose_)
                    {
                        Start();
                    }
                    return;
                }

                state.Len -= bytesRead;
                state.Offset += bytesRead;

                if (state.Len == 0)
                {
                    // Read full body
                    ProcessStream(state.Buffer);

                    // Read next header
                    Byte[] b = new byte[EndPoint.HEADER_SIZE];
                    state.Pipe.BeginRead(b, 0, EndPoint.HEADER_SIZE, new AsyncCallback(OnReadHeader),
                            new AsyncState { Pipe = state.Pipe, Buffer = b, Len = EndPoint.HEADER_SIZE});

                    return;
                }
                else
                {
                    // Grows only after a read has filled the buffer, otherwise the next read uses
                    // the space left; each step is at most the bytes still missing, so the size
                    // never passes the announced length.
                    if (state.Offset == state.Buffer.Length)
                    {
                        Byte[] grown = state.Buffer;
                        Array.Resize(ref grown, state.Offset + Math.Min(state.Len, Math.Max(state.Offset, BUFFER_SIZE)));
                        state.Buffer = grown;
                    }
                    state.Pipe.BeginRead(state.Buffer, state.Offset, state.Buffer.Length - state.Offset, new AsyncCallback(OnReadBody), state);
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Until the handshake is done, every body is parsed as a hello message; afterwards each
        /// body goes whole to ReadDataEvent with a null sender, on the read callback's thread.
        /// </summary>
        void ProcessStream(Byte[] body)
        {
            try
            {
                if (!IsConnected)
                {
                    // First package must be hello message
                    Wup.Jce.JceInputStream stream = new Wup.Jce.JceInputStream(body);
                    HelloMessage helloMessage = new HelloMessage();
                    helloMessage.ReadFrom(stream);

                    if (helloMessage != null && (helloMessage.secret == SECRET))
                    {
                        BelvaTra.Log.Logging.Impl.Info($"Process peer id {helloMessage.pid} connected");

                        // Only the server replies, completing the exchange of client hello then
                        // server hello.
                        if (waitForConnect)
                        {
                            SendHelloMessage();
                        }

                        IsConnected = true;

                        ConnectedEvent?.Invoke(null, new PipeConnectedEventArgs(helloMessage.pid));
                    }
                    else
                    {
                        BelvaTra.Log.Logging.Impl.Error("Could not receive hello message.");
                        // A failed handshake restarts the endpoint whether or not auto restart was
                        // chosen.
                        Close(false);
                        Start();
                    }
                    return;
                }
                else if (IsConnected)
                {
                    ReadDataEvent?.Invoke(null, new PipeEventArgs(body, body.Length));
                }
            }
            catch (Exception e)
            {
                BelvaTra.Log.Logging.Impl.Exception("process stream failed ==>" + e.Message);
            }
        }

        /// <summary>
        /// Frames a copy of the body behind its length and starts an asynchronous write, returning
        /// before the data is sent; a null or empty body, or no pipe yet, sends nothing. Example: a
        /// 300-byte body becomes 304 bytes, the first four holding 300.
        /// </summary>
        public void AsyncSend(Byte[] body)
        {
            try
            {
                if (null == body || body.Length == 0)
                {
                    return;
                }
                Byte[] b = new Byte[body.Length + HEADER_SIZE];

                // GetBytes of an int yields exactly four bytes, all copied as the header.
                Array.Copy(BitConverter.GetBytes(body.Length), 0, b, 0, HEADER_SIZE);
                Array.Copy(body, 0, b, HEADER_SIZE, body.Length);
                if (pipe_ != null)
                    pipe_.BeginWrite(b, 0, b.Length, 
                        new AsyncCallback(OnSendPacket), pipe_);
            }
            catch(Exception e)
            {
                BelvaTra.Log.Logging.Impl.Exception("async send failed==>" + e.Message);
            }
        }

        /// <summary>
        /// Completes the write begun in AsyncSend, which passes the pipe as the state object; write
        /// errors are dropped here.
        /// </summary>
        void OnSendPacket(IAsyncResult ar)
        {
            try
            {
                if(ar.AsyncState is PipeStream ps)
                    ps.EndWrite(ar);
            }
            catch
            {

            }
        }

        /// <summary>
        /// Sends this process's id with SECRET. With postRecvOpt it also posts the first header
        /// read, which only the client path needs, since the server's loop starts in
        /// OnPipeConnected.
        /// </summary>
        void SendHelloMessage(bool postRecvOpt=false)
        {
            try
            {
                byte[] helloMessage = WupHelper.RespToBytes(new HelloMessage
                {
                    pid = Process.GetCurrentProcess().Id,
                    secret = SECRET
                });

                AsyncSend(helloMessage);

                if (postRecvOpt)
                {
                    Byte[] b = new byte[EndPoint.HEADER_SIZE];

                    pipe_.BeginRead(b, 0, EndPoint.HEADER_SIZE, new AsyncCallback(OnReadHeader),
                        new AsyncState { Pipe = pipe_, Buffer = b, Len = EndPoint.HEADER_SIZE });
                }
            }
            catch (Exception e)
            {
                BelvaTra.Log.Logging.Impl.Exception("send hello message failed==>" + e.Message);
            }
        }
        #endregion
        #region property
        /// <summary>
        /// True only once a valid hello has been received, not merely when the pipe connects.
        /// </summary>
        public bool IsConnected { get; protected set; } = false;
        /// <summary>
        /// Starts true and turns false only when a server or client pipe has been created.
        /// </summary>
        public bool IsClosed { get; protected set; } = true;
        #endregion
    }
}
