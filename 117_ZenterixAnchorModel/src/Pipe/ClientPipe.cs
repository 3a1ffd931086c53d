/*
 * Connects to a named pipe as a client over an asynchronous duplex stream and reuses BasicPipe's
 * framing. Connect blocks until the server accepts, then starts the reading thread and then raises
 * PipeConnectEvent. If connecting fails, the exception is swallowed and no event is raised.
 */
using System;
using System.IO.Pipes;

namespace Zenterix.AnchorModel.Pipe
{
    public class ClientPipe : BasicPipe
    {
        private NamedPipeClientStream _mPipe;

        public ClientPipe(string sServerName, string sPipeName)
        {
            _mPipe = new NamedPipeClientStream(sServerName, sPipeName, PipeDirection.InOut, PipeOptions.Asynchronous);
            SetPipeStream(_mPipe, sPipeName);
        }

        public event EventHandler<EventArgs> PipeConnectEvent;

        public void Connect()
        {
            try {

                _mPipe.Connect();
                StartPipeReading();
                PipeConnectEvent?.Invoke(this, new EventArgs());
            } catch (Exception) {
                //ignore
            }
        }

        /// <summary>
        /// A client pipe always reports id 0.
        /// </summary>
        internal override int PipeId()
        {
            return 0;
        }
    }
}
