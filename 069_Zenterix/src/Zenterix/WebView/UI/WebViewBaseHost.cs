using System;
using System.Windows.Threading;
using Zenterix.IPC.WebView.Pipe;
using Zenterix.IPC.WebView.Rpc;
using Logging = BelvaTra.Log.Logging;

namespace Zenterix.WebView.UI
{
    /// <summary>
    /// The view's end of the pipe to the process that shows it: the hosts add their messages to
    /// the messenger in InitMessenger.
    /// </summary>
    public abstract class WebViewBaseHost : DispatcherObject
    {
        protected readonly Messenger _messenger = new Messenger();

        protected string _communicatorId = "";

        private ClientPipe _pipe;

        public virtual bool Init(string communicatorId)
        {
            try
            {
                _communicatorId = communicatorId;
                InitMessenger();
                return true;
            }
            catch (Exception e)
            {
                Logging.Impl.Exception($"Init exception : {e.Message}");
                return false;
            }
        }

        public virtual void Uninit()
        {
            _pipe?.ClosePipe();
            _messenger.Shutdown();
        }

        // The pipe is named after the communicator, as the off-screen frames' mapping is.
        protected virtual void InitMessenger()
        {
            _pipe = new ClientPipe(".", $"{_communicatorId}_pipe");
            _pipe.EventPipeClosed += (s, e) => DoHandlePipeClosed();
            _messenger.Pipe = _pipe;
            _pipe.Connect();
        }

        protected virtual void DoHandlePipeClosed()
        {
            Logging.Impl.Info($"Pipe Closed. communicator=>{_communicatorId}");
        }
    }
}
