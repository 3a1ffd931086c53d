/*
 * Creates a named pipe server in message mode with the maximum allowed number of instances and
 * starts an asynchronous wait for a client in the constructor. When a client connects,
 * GotPipeConnection completes the wait, raises PipeConnectEvent and then starts BasicPipe's
 * reading thread. That is the opposite order to the client side. The id passed in is what PipeId
 * reports.
 */
using System;
using System.IO.Pipes;

namespace Zenterix.AnchorModel.Pipe
{
    public class ServerPipe : BasicPipe
    {
        private NamedPipeServerStream _mPipe;
        private readonly int _mNPipeId;

        public ServerPipe(string sPipeName, int nPipeId) {
            _mNPipeId = nPipeId;
            _mPipe = new NamedPipeServerStream(sPipeName, PipeDirection.InOut, -1, PipeTransmissionMode.Message, PipeOptions.Asynchronous);
            SetPipeStream(_mPipe, sPipeName);
            // The instance is passed as the async state so the callback can reach it; a null state
            // makes the callback do nothing.
            _mPipe.BeginWaitForConnection(ar => {
                var pipe = ar.AsyncState as ServerPipe;
                pipe?.GotPipeConnection(ar);
            }, this);
        }

        public event EventHandler<EventArgs> PipeConnectEvent;

        private void GotPipeConnection(IAsyncResult ar) {
            try {
                // Completes the pending wait; if it throws, for example after the pipe was closed,
                // the exception is swallowed and neither the event nor reading starts.
                _mPipe?.EndWaitForConnection(ar);
                PipeConnectEvent?.Invoke(this, new EventArgs());
                StartPipeReading();
            } catch (Exception) {
                //ignore
            }
        }

        internal override int PipeId()
        {
            return _mNPipeId;
        }
    }
}
