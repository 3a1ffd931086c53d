using Zenterix.IPC.WebView.Rpc;

namespace Zenterix.WebView.Js
{
    /// <summary>
    /// A script object the client exposes through the pipe (ExposeJsObject); its calls go back over
    /// the messenger it is made with.
    /// </summary>
    internal class RpcJsExternalObject : JsExternalObject
    {
        private readonly Messenger _messenger;

        public RpcJsExternalObject(Messenger messenger)
        {
            _messenger = messenger;
        }
    }
}
