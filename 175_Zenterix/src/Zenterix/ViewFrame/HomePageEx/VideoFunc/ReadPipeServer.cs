/*
 * Server end of the pipe the player writes to. CreatePipe opens the base name plus "1", and a pool
 * thread waits for one client, raises EventConnected, then reads length-prefixed frames in a loop
 * into a single shared 4096-byte buffer. Each complete frame body is copied into its own event
 * args and raised through EventReadEvent on a separate pool thread, so the buffer can be reused at
 * once. A short header read, a length out of range or a closed pipe raises EventError with the
 * pipe's name and ends the loop.
 */
using System;
using System.IO.Pipes;
using QuaneRex;
using Wup;
using Zenterix.MessageBus;
using Zenterix.MessageBus.CmdLog;
using System.Threading;

namespace Zenterix.ViewFrame.HomePageEx.VideoFunc
{
    class ReadPipeServer
    {
        internal string sPipeName { get; set; } = "636450012312287974_2610811718788501_2018";

        /// <summary>
        /// Holds the 4-byte length header at bytes 0 to 3 and the body after it; its size is the
        /// largest frame length allowed.
        /// </summary>
        byte[] _recvBuf = new byte[4096];

        private NamedPipeServerStream _pipe = null;

        public event EventHandler<PipeReadEventArgs> EventReadEvent = null;
        public event EventHandler EventConnected = null;
        public event EventHandler<PipeErrorEventArgs> EventError = null;



        /// <summary>
        /// The pipe is released when this object is finalized.
        /// </summary>
        ~ReadPipeServer()
        {
            try
            {
                _pipe?.Dispose();
            }
            catch (Exception e)
            {
            }
        }

        internal void CreatePipe(string sName)
        {
            try
            {
                // One server instance with in and out buffer sizes of 1; the "1" suffix keeps this
                // pipe apart from the write pipe, which shares the base name.
                sPipeName = sName;
                //创建pipe               
                _pipe = new NamedPipeServerStream(sPipeName + "1", PipeDirection.InOut, 1, PipeTransmissionMode.Byte, PipeOptions.Asynchronous, 1, 1);

                if (_pipe != null)
                {
                    StartPipeListon();
                    //创建后自动等待连接，连接后会触发连接事件
                }

            }
            catch (Exception e)
            {
            }
        }

        private void StartPipeListon()
        {
            try
            {
                ThreadPool.QueueUserWorkItem((state) =>
                {
                    try
                    {
                        _pipe.WaitForConnection();

                        EventConnected?.Invoke(this, null);

                        while (true)
                        {
                            Array.Clear(_recvBuf, 0, _recvBuf.Length);
                            // The header read is not retried: anything other than exactly 4 bytes,
                            // including 0 when the player closes the pipe, is treated as a broken
                            // pipe.
                            if (_pipe.Read(_recvBuf, 0, 4) != 4)
                            {
                                PipeErrorEventArgs error = new PipeErrorEventArgs();
                                error.sPipeName = this.sPipeName;

                                EventError?.Invoke(this, error);
                                break;
                            }

                            // The length counts the 4 header bytes as well, matching
                            // WritePipeServer's framing, so 4 means an empty body and anything
                            // over the buffer size is rejected.
                            int iLen = BitConverter.ToInt32(_recvBuf, 0);
                            if (iLen < 4 || iLen > 4096)
                            {
                                PipeErrorEventArgs error = new PipeErrorEventArgs();
                                error.sPipeName = this.sPipeName;

                                EventError?.Invoke(this, error);
                                break;
                            }

                            int iReadLen = 0;
                            // Example: iLen 20 needs 16 body bytes; reading continues at offset 4
                            // + iReadLen until all 16 have arrived, however the pipe splits them.
                            while (iReadLen < iLen - 4)
                            {
                                int iRead = _pipe.Read(_recvBuf, 4 + iReadLen, iLen - iReadLen - 4);
                                if (iRead <= 0)
                                {
                                    PipeErrorEventArgs error = new PipeErrorEventArgs();
                                    error.sPipeName = this.sPipeName;

                                    EventError?.Invoke(this, error);
                                    // Returning here also ends the listening thread, the same as
                                    // the breaks above.
                                    return;
                                }
                                iReadLen += iRead;
                            }

                            // PipeReadEventArgs copies the body now, before the next pass clears
                            // _recvBuf; handlers for successive frames run on separate pool
                            // threads and may overlap.
                            ThreadPool.QueueUserWorkItem((objTh) =>
                            {
                                try
                                {
                                    var event2 = objTh as PipeReadEventArgs;
                                    EventReadEvent?.Invoke(this, event2);
                                }
                                catch (Exception e)
                                {

                                }
                            }, new PipeReadEventArgs(ref _recvBuf, iReadLen));
                        }
                    }
                    catch (Exception e)
                    {
                    }
                }, _pipe);
            }
            catch (Exception e)
            {
            }
        }
    }
}
