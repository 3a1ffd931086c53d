using System;
using CefSharp;

namespace SynoTec.MiniProgram.CefSharpBrower
{
    /// <summary>
    /// Hands the browser's creation and the pages' popup requests to the view: a page that opens a
    /// window is not given one, its url goes to telmetoOnCall.
    /// </summary>
    public class CefLifeSpanHandler : ILifeSpanHandler
    {
        public event Action<string> telmetoOnCall;
        public event Action<int> OnAfterCreatedCall;

        public void OnAfterCreated(IWebBrowser chromiumWebBrowser, IBrowser browser)
        {
            OnAfterCreatedCall?.Invoke(0);
        }

        public bool OnBeforePopup(IWebBrowser chromiumWebBrowser, IBrowser browser, string targetUrl)
        {
            telmetoOnCall?.Invoke(targetUrl);
            return true;
        }
    }

    /// <summary>
    /// Passes the page's cursor (a Windows cursor type) to the view.
    /// </summary>
    public class CefDisplayHandler : IDisplayHandler
    {
        public event Action<int> CursorChangeEvnet;

        public bool OnCursorChange(IWebBrowser chromiumWebBrowser, IBrowser browser, IntPtr cursor, int type)
        {
            CursorChangeEvnet?.Invoke(type);
            return false;
        }
    }

    /// <summary>
    /// Tells the view when the render process ends.
    /// </summary>
    public class RequestHandler : IRequestHandler
    {
        public event EventHandler<CefTerminationStatus> RenderProcessTerminated;

        public void OnRenderProcessTerminated(IWebBrowser chromiumWebBrowser, IBrowser browser, CefTerminationStatus status)
        {
            RenderProcessTerminated?.Invoke(this, status);
        }
    }

    /// <summary>
    /// The mini programs show no context menu.
    /// </summary>
    public class CefNullMenuHandler : IContextMenuHandler
    {
    }
}
