/*
 * Drives a browser that lives in its own native window. CreateBrowser creates the web window and
 * records both the view and its window handle. Input from WebViewWindowHost is forwarded to the
 * view, and show requests toggle its visibility. A window closing callback asks the host whether
 * closing is allowed and destroys the window when it is. The window handle found at creation is
 * reused both by that callback and when the created event is reported.
 */
using System;
using BelvaTra.WebView.Core;
using System.Diagnostics;

namespace BelvaTra.WebView.UI
{
    public class WebViewWindowBrowser : WebViewBaseBrowser
    {
        #region Fields & Properties
        /// <summary>
        /// Kept in a field so the delegate stays reachable while the native side holds its function
        /// pointer.
        /// </summary>
        private wkeWindowClosingCallback _wkeWindowClosingCallback;

        protected WebViewWindowHost _browserWindowHost;


        /// <summary>
        /// Zero until CreateBrowser succeeds. The closing callback and FireOnAfterCreatedEvent both
        /// read it.
        /// </summary>
        private IntPtr _wkeWindow = IntPtr.Zero;
        #endregion


        #region Constructors
        public WebViewWindowBrowser()
        {
            _browserHost = new WebViewWindowHost();
            _browserWindowHost = _browserHost as WebViewWindowHost;
        }
        #endregion


        #region Overrides
        protected override bool InitBrowserHost()
        {
            bool result = base.InitBrowserHost();

            // Same pairing as the input events: added after the base setup and removed again in
            // UninitBrowserHost.
            _browserWindowHost.OnShowWindow += OnHandleShowWindow;
            _browserWindowHost.OnFireMouseWheelEventToMb += OnHandleFireMouseWheelEventToMb;
            _browserWindowHost.OnFireMouseEventToMb += OnHandleFireMouseEventToMb;
            _browserWindowHost.OnFireKeyUpEventToMb += OnHandleFireKeyUpEventToMb;
            _browserWindowHost.OnFireKeyDownEventToMb += OnHandleFireKeyDownEventToMb;
            _browserWindowHost.OnFireKeyPressEventToMb += OnHandleFireKeyPressEventToMb;

            return result;
        }

        protected override void UninitBrowserHost()
        {
            base.UninitBrowserHost();

            _browserWindowHost.OnShowWindow -= OnHandleShowWindow;
            _browserWindowHost.OnFireMouseWheelEventToMb -= OnHandleFireMouseWheelEventToMb;
            _browserWindowHost.OnFireMouseEventToMb -= OnHandleFireMouseEventToMb;
            _browserWindowHost.OnFireKeyUpEventToMb -= OnHandleFireKeyUpEventToMb;
            _browserWindowHost.OnFireKeyDownEventToMb -= OnHandleFireKeyDownEventToMb;
            _browserWindowHost.OnFireKeyPressEventToMb -= OnHandleFireKeyPressEventToMb;
        }

        /// <summary>
        /// Does nothing before a view exists; failures from the native call are logged instead of
        /// thrown.
        /// </summary>
        private void OnHandleShowWindow(object sender, bool windowVisible)
        {
            Logging.Info("Enter", 3);
            try
            {
                if (_wkeWebView != IntPtr.Zero)
                {
                    MBApi.wkeShowWindow(_wkeWebView, windowVisible);
                }
            }
            catch (Exception ex)
            {
                Logging.Exception("OnHandleShowWindow exception : " + ex.Message, 3);
                Trace.WriteLine($"[Kor] WebViewWindowBrowser OnHandleShowWindow：{ex.Message}");
            }

            Logging.Info("Leave", 3);
        }

        protected override void InitBrowserEventCallback()
        {
            base.InitBrowserEventCallback();

            // The host fills WindowClosingEventArgs to decide, and the native window is destroyed
            // here only when WindowCloseAllowed is set; the callback returns true in both cases.
            _wkeWindowClosingCallback = (webWindow, args) =>
            {
                WindowClosingEventArgs handleArgs = new WindowClosingEventArgs();
                _browserWindowHost.OnHandleWindowClosingEvent(handleArgs);
                if (handleArgs.WindowCloseAllowed)
                {
                    Help.DestroyWindow(_wkeWindow);
                }

                return true;
            };

            MBApi.wkeOnWindowClosing(_wkeWebView, _wkeWindowClosingCallback, IntPtr.Zero);
        }

        protected override bool CreateBrowser(IntPtr hWndParent, int width, int height, wkeWindowType window_type)
        {
            try
            {
                // window_type is passed to the native call as an int, and the window is placed at
                // 0,0 with the requested size.
                var webView = MBApi.wkeCreateWebWindow((int)window_type, hWndParent, 0, 0, width, height);
                if (webView == IntPtr.Zero)
                {
                    Logging.Error("Create WebWindow Failed!", 3);
                    return false;
                }

                _debugConfigSetter.SetWebView(webView);
                _wkeWebView = webView;
                // The native window handle is fetched right away so later steps can use it without
                // asking the view again.
                _wkeWindow = MBApi.wkeGetWindowHandle(webView);
                // The new window is shown at once instead of waiting for a show request from the
                // host.
                MBApi.wkeShowWindow(_wkeWebView, true);

                return true;
            }
            catch (Exception ex)
            {
                Trace.WriteLine("[Kor] CreateWebViewWindow exception : " + ex.Message);
                Logging.Exception("CreateWebViewWindow exception : " + ex.Message, 3);
            }

            return false;
        }

        protected override void FireOnAfterCreatedEvent()
        {
            // ToInt32 narrows the handle to an int; in a 64-bit process it throws
            // OverflowException when the value does not fit.
            _browserWindowHost.OnAfterCreatedEvent(_wkeWindow.ToInt32());
        }


        private void OnHandleFireMouseWheelEventToMb(object sender, EvneVik.WebView.Args.FireMouseWheelEventToMbArgs args)
        {
            if (_wkeWebView == IntPtr.Zero)
            {
                return;
            }
            MBApi.wkeFireMouseWheelEvent(_wkeWebView, args.X, args.Y, args.Delta, args.Flags);
        }


        private wkeCursorInfo CursorInfoType
        {
            get
            {
                return MBApi.wkeGetCursorInfoType(_wkeWebView);
            }
            set
            {
                MBApi.wkeSetCursorInfoType(_wkeWebView, value);
            }
        }

        /// <summary>
        /// Unlike the off-screen browser, the mouse event is only forwarded and no cursor change is
        /// reported afterwards.
        /// </summary>
        private void OnHandleFireMouseEventToMb(object sender, EvneVik.WebView.Args.FireMouseEventToMbArgs args)
        {
            if (_wkeWebView == IntPtr.Zero)
            {
                return;
            }
            
            MBApi.wkeFireMouseEvent(_wkeWebView, args.Message, args.X, args.Y, args.Flags);
        }

        private void OnHandleFireKeyUpEventToMb(object sender, EvneVik.WebView.Args.FireKeyEventToMbArgs args)
        {
            if (_wkeWebView == IntPtr.Zero)
            {
                return;
            }

            MBApi.wkeFireKeyUpEvent(_wkeWebView, args.VirtualKey, args.Flags, args.SystemKey);
        }

        private void OnHandleFireKeyDownEventToMb(object sender, EvneVik.WebView.Args.FireKeyEventToMbArgs args)
        {
            if (_wkeWebView == IntPtr.Zero)
            {
                return;
            }
            MBApi.wkeFireKeyDownEvent(_wkeWebView, args.VirtualKey, args.Flags, args.SystemKey);
        }

        private void OnHandleFireKeyPressEventToMb(object sender, EvneVik.WebView.Args.FireKeyPressEventToMbArgs args)
        {
            if (_wkeWebView == IntPtr.Zero)
            {
                return;
            }
            // Each element of Code is sent as its own key press with the same flags and system key
            // setting.
            for (int i = 0; i < args.Code.Length; i++)
            {
                MBApi.wkeFireKeyPressEvent(_wkeWebView, args.Code[i], args.Flags, args.SystemKey);
            }
        }
        #endregion
    }
}
