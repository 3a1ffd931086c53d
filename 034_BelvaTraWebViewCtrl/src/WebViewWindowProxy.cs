using Zenterix.IPC.WebView.Enums;
using Zenterix.IPC.WebView.Rpc;

namespace BelvaTra.WebViewCtrl
{
    /// <summary>
    /// Windowed variant: the renderer shows its own child window under the host window.
    /// </summary>
    public class WebViewWindowProxy : WebViewBaseProxy
    {
        /// <summary>
        /// Dropped while not connected; the visibility is not replayed later.
        /// </summary>
        public void ShowBrowserWindow(bool bWindowVisible)
        {
            if (_messenger.IsConnected)
            {
                _messenger.PostMessage(EventMessage.OfSimpleMessage(MessageType.ShowWindow, bWindowVisible));
            }
        }
    }
}
