/*
 * Serves one client over a named pipe and splits the incoming byte stream into length-prefixed
 * frames. CreatePipe sizes the shared receive buffer, opens the pipe under the given name with "1"
 * appended, and starts a thread-pool worker. That worker waits for a client, raises
 * EventConnected, then repeatedly reads a 4-byte length followed by the rest of the frame. Each
 * complete frame is handed to another pool item that raises EventReadEvent. A framing or read
 * failure raises EventError and ends the loop.
 */
using System;
using System.IO.Pipes;
using System.Threading;
using Zenterix.MessageBus.CmdLog;
using static Zenterix.MessageBus.CommImpl;

namespace Zenterix.AnchorFrame.Func
{
    class ReadPipeServer
    {
        /// <summary>
        /// Monitor the name of the surface
        /// </summary>
        internal string sPipeName { get; set; } = "636450012312287974_2610811718788501";
        /// <summary>
        /// Largest accepted frame length, counting its 4-byte prefix; the receive buffer is
        /// allocated 20 bytes larger than this.
        /// </summary>
        private static int iBufferMaxSize = 24576;

        /// <summary>
        /// Connection pipe
        /// </summary>
        private NamedPipeServerStream _pipe = null;
        /// <summary>
        /// Storage data buffer
        /// </summary>
        private byte[] _recvBuf;
        /// <summary>
        /// Received data event
        /// </summary>
        public event EventHandler<PipeReadEventArgs> EventReadEvent;
        /// <summary>
        /// Connected
        /// </summary>
        public event EventHandler EventConnected;
        /// <summary>
        /// Error
        /// </summary>
        public event EventHandler<PipeErrorEventArgs> EventError;

        /// <summary>
        /// Any exception during setup is swallowed, so a failure here leaves no listener and raises
        /// no event.
        /// </summary>
        internal void CreatePipe(String sName)
        {
            try
            {
                this.sPipeName = sName;
                //数据缓存区
                _recvBuf = new byte[ReadPipeServer.iBufferMaxSize + 20];
                //根据通道名称创建该通道
                _pipe = new NamedPipeServerStream(this.sPipeName + "1", PipeDirection.InOut, 1, PipeTransmissionMode.Byte, PipeOptions.Asynchronous, 1, 1);
                // A constructor either returns an object or throws, so the listener starts
                // whenever the pipe was created.
                if (_pipe != null)
                {
                    //Start to create a pipeline to listen to a thread
                    this.StartPipeListon();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Does nothing when called before CreatePipe, because _pipe is still null; exceptions from
        /// closing are ignored.
        /// </summary>
        public void close()
        {
            try
            {
                if (_pipe != null)
                {
                    _pipe.Close();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Runs the whole receive session on a thread-pool thread, so CreatePipe returns without
        /// blocking; _pipe is passed as state, but the delegate reads the field instead.
        /// </summary>
        private void StartPipeListon()
        {
            try
            {
                ThreadPool.QueueUserWorkItem(new WaitCallback(
                    delegate (Object state)
                    {
                        try
                        {
                            // Blocks until a client connects; only this one connection is served,
                            // since nothing waits again after the loop ends.
                            _pipe.WaitForConnection();
                            this.EventConnected?.Invoke(this, null);

                            // Each pass reads one frame; the loop exits on a bad prefix, a bad
                            // length, a closed pipe or an exception.
                            while (true)
                            {
                                //Clear the content of the data recovery buffer area
                                Array.Clear(_recvBuf, 0, _recvBuf.Length);

                                //Read the length of the data
                                int iLenRecv = _pipe.Read(_recvBuf, 0, 4);
                                // A short read, including 0 when the client has gone, is reported
                                // as error type 0 with the byte count received.
                                if (iLenRecv != 4)
                                {
                                    //PIPE connection is wrong, notification out
                                    PipeErrorEventArgs ee = new PipeErrorEventArgs();
                                    ee.sPipeName = this.sPipeName;
                                    ee.iErrorType = 0;
                                    ee.iDataLength = iLenRecv;

                                    this.EventError?.Invoke(this, ee);

                                    string sErr = "read error, iLenRecv: " + iLenRecv.ToString();
                                    TafLog oLog = new TafLog(sErr, false);
                                    Impl.PostMessage(oLog);
                                    break;
                                }

                                // The prefix is an Int32 in machine byte order that counts the
                                // whole frame including itself; for example, a value of 12 means 8
                                // payload bytes follow.
                                int iBufLen = BitConverter.ToInt32(_recvBuf, 0);
                                // A length below 4 cannot cover its own prefix, and one above the
                                // maximum would overrun the buffer, so both are reported as error
                                // type 1.
                                if (iBufLen < 4 || iBufLen > ReadPipeServer.iBufferMaxSize)
                                {
                                    //PIPE connection is wrong, notification out
                                    PipeErrorEventArgs ee = new PipeErrorEventArgs();
                                    ee.sPipeName = this.sPipeName;
                                    ee.iErrorType = 1;
                                    ee.iDataLength = iBufLen;

                                    this.EventError?.Invoke(this, ee);

                                    string sErr = "read error, iBufLen: " + iBufLen.ToString();
                                    TafLog oLog = new TafLog(sErr, false);
                                    Impl.PostMessage(oLog);
                                    break;
                                }

                                // Frames above 8192 bytes are only logged and are still processed
                                // normally.
                                if (iBufLen > 8192)
                                {
                                    string strMsg = string.Format("收到比较大的数据包，长度：{0}", iBufLen);
                                    TafLog oLog = new TafLog(strMsg, false);
                                    Impl.PostMessage(oLog);
                                }

                                // iRecving counts payload bytes already read after the prefix. The
                                // loop is needed because one Read may return part of a frame; for
                                // example, a 1000-byte frame needs 996 bytes and may arrive as 600
                                // then 396.
                                int iRecving = 0;
                                while ((iBufLen - 4) > iRecving)
                                {
                                    int iRead = _pipe.Read(_recvBuf, 4 + iRecving, (iBufLen - iRecving - 4));
                                    // A non-positive read in mid-frame reports error type 0 and
                                    // leaves the worker without logging, dropping the partial
                                    // frame.
                                    if (iRead <= 0)
                                    {
                                        PipeErrorEventArgs ee = new PipeErrorEventArgs();
                                        ee.sPipeName = this.sPipeName;
                                        ee.iErrorType = 0;
                                        ee.iDataLength = iRead;

                                        this.EventError?.Invoke(this, ee);
                                        return;
                                    }
                                    iRecving += iRead;
                                }
                                
                                // Delivery is queued as a separate pool item so that slow handlers
                                // do not stall reading. The args receive _recvBuf, whose payload
                                // starts at offset 4, and the payload length iRecving.
                                ThreadPool.QueueUserWorkItem(new WaitCallback(
                                    delegate (Object objTh)
                                    {
                                        try
                                        {
                                            PipeReadEventArgs ee = objTh as PipeReadEventArgs;
                                            this.EventReadEvent?.Invoke(this, ee);
                                        }
                                        catch (Exception ex)
                                        {
                                            // Handler exceptions are caught and logged here so
                                            // they do not escape on a pool thread.
                                            TafLog oLog = new TafLog(ex.Message, true);
                                            Impl.PostMessage(oLog);
                                        }

                                        return;
                                    }), new PipeReadEventArgs(ref _recvBuf, iRecving));
                            }
                        }
                        catch (Exception ex)
                        {
                            // Any exception while waiting or reading is logged and ends the
                            // session.
                            TafLog oLog = new TafLog(ex.Message, true);
                            Impl.PostMessage(oLog);
                        }

                        return;
                    }), _pipe);
            }
            catch (Exception ex)
            {
                // This catch only covers failure to queue the worker; errors inside the worker are
                // handled by its own catch.
                TafLog oLog = new TafLog(ex.Message, true);
                Impl.PostMessage(oLog);
            }
        }
    }
}
