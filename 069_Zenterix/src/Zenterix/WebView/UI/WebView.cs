using System;
using System.Runtime.InteropServices;
using System.Windows.Threading;
using BelvaTra.WebView.Core;

namespace Zenterix.WebView.UI
{
    /// <summary>
    /// One miniblink view (Handle) and the events its callbacks raise; the windows build on it.
    /// The callbacks are kept in fields so the engine's pointers to them stay valid.
    /// </summary>
    public class WebView : DispatcherObject
    {
        public IntPtr Handle { get; private set; }

        /// <summary>The native window of the view.</summary>
        public IntPtr HostHandle => MBApi.wkeGetWindowHandle(Handle);

        public event EventHandler<TitleChangeEventArgs> OnTitleChange;
        public event EventHandler<CreateViewEventArgs> OnCreateView;
        public event EventHandler<NavigateEventArgs> OnNavigate;
        public event EventHandler<WindowDestroyEventArgs> OnWindowDestroy;
        public event EventHandler<DocumentReadyEventArgs> OnDocumentReady;

        private wkeTitleChangedCallback _titleChanged;
        private wkeCreateViewCallback _createView;
        private wkeNavigationCallback _navigation;
        private wkeWindowDestroyCallback _windowDestroy;
        private wkeDocumentReady2Callback _documentReady;

        public void SetView(IntPtr webView)
        {
            Handle = webView;

            _titleChanged = (view, param, title) => OnTitleChange?.Invoke(this, new TitleChangeEventArgs(title) { Handle = view });
            _createView = (view, param, type, url, features) =>
            {
                var args = new CreateViewEventArgs(view, type, url, features);
                OnCreateView?.Invoke(this, args);
                return args.NewWebViewHandle;
            };
            // The engine goes on with a navigation when the callback answers non-zero.
            _navigation = (view, param, type, url) =>
            {
                var args = new NavigateEventArgs(type, url);
                OnNavigate?.Invoke(this, args);
                return (byte) (args.Cancel ? 0 : 1);
            };
            _windowDestroy = (window, param) =>
            {
                OnWindowDestroy?.Invoke(this, new WindowDestroyEventArgs(window));
                return true;
            };
            _documentReady = (view, param, frame) => OnDocumentReady?.Invoke(this, new DocumentReadyEventArgs(GetURL(), frame));

            MBApi.wkeOnTitleChanged(webView, _titleChanged, IntPtr.Zero);
            MBApi.wkeOnCreateView(webView, _createView, IntPtr.Zero);
            MBApi.wkeOnNavigation(webView, _navigation, IntPtr.Zero);
            MBApi.wkeOnWindowDestroy(webView, _windowDestroy, IntPtr.Zero);
            MBApi.wkeOnDocumentReady2(webView, _documentReady, IntPtr.Zero);
        }

        /// <summary>The script state of the view's main frame.</summary>
        public IntPtr GlobalExec()
        {
            return MBApi.wkeGlobalExec(Handle);
        }

        public JsValue RunJS(string script)
        {
            return new JsValue(MBApi.wkeRunJSW(Handle, script));
        }

        /// <summary>The engine gives the address as UTF-8; empty before the first load.</summary>
        public string GetURL()
        {
            return Marshal.PtrToStringUTF8(MBApi.wkeGetURL(Handle)) ?? "";
        }

        public void LoadURL(string url)
        {
            MBApi.wkeLoadURLW(Handle, url);
        }
    }
}
