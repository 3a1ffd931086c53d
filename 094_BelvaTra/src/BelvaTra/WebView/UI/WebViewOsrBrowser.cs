/*
 * Drives a browser view that renders off screen. It creates a view bound to a parent handle
 * instead of its own window, forwards mouse and keyboard input from WebViewOsrHost into the native
 * view, and hands painted pixels back to the host. InitBrowserHost and UninitBrowserHost add and
 * remove the input subscriptions after the base work. Each input handler drops events while
 * _wkeWebView is still IntPtr.Zero, which holds until CreateBrowser succeeds. The paint callback
 * cuts the dirty rectangle out of the full frame and passes it to the host along with its
 * position.
 */
using System;
using System.Runtime.InteropServices;
using System.Diagnostics;

using BelvaTra.WebView.Core;

using EvneVik.WebView.Args;


namespace BelvaTra.WebView.UI
{
    public class WebViewOsrBrowser : WebViewBaseBrowser
    {
        #region Fields & Properties
        /// <summary>
        /// Same object as the base _browserHost, kept with its concrete type so the off-screen
        /// events and methods are reachable without casting.
        /// </summary>
        protected WebViewOsrHost _browserOsrHost;

        /// <summary>
        /// Last cursor reported to the host; starts as Pointer so the first different cursor seen
        /// on a mouse move is reported.
        /// </summary>
        private wkeCursorInfo _cursorCache;

        /// <summary>
        /// Holding the delegate in a field keeps it reachable for as long as this browser is, since
        /// the native side keeps only a function pointer that the garbage collector does not track.
        /// </summary>
        private wkePaintBitUpdatedCallback _wkePaintBitUpdatedCallback = null;
        #endregion


        #region Constructors
        public WebViewOsrBrowser()
        {
            _browserHost = (new WebViewOsrHost());
            _browserOsrHost = _browserHost as WebViewOsrHost;
            _cursorCache = wkeCursorInfo.Pointer;
        }
        #endregion


        #region Overrides
        protected override bool InitBrowserHost()
        {
            bool result = base.InitBrowserHost();

            // Subscribed after the base setup, in the same set that UninitBrowserHost removes
            // again.
            _browserOsrHost.OnFireMouseWheelEventToMb += OnHandleFireMouseWheelEventToMb;
            _browserOsrHost.OnFireMouseEventToMb += OnHandleFireMouseEventToMb;
            _browserOsrHost.OnFireKeyUpEventToMb += OnHandleFireKeyUpEventToMb;
            _browserOsrHost.OnFireKeyDownEventToMb += OnHandleFireKeyDownEventToMb;
            _browserOsrHost.OnFireKeyPressEventToMb += OnHandleFireKeyPressEventToMb;

            return result;
        }

        protected override void UninitBrowserHost()
        {
            base.UninitBrowserHost();

            _browserOsrHost.OnFireMouseWheelEventToMb -= OnHandleFireMouseWheelEventToMb;
            _browserOsrHost.OnFireMouseEventToMb -= OnHandleFireMouseEventToMb;
            _browserOsrHost.OnFireKeyUpEventToMb -= OnHandleFireKeyUpEventToMb;
            _browserOsrHost.OnFireKeyDownEventToMb -= OnHandleFireKeyDownEventToMb;
            _browserOsrHost.OnFireKeyPressEventToMb -= OnHandleFireKeyPressEventToMb;
        }

        private void OnHandleFireMouseWheelEventToMb(object sender, EvneVik.WebView.Args.FireMouseWheelEventToMbArgs args)
        {
            if (_wkeWebView == IntPtr.Zero)
            {
                return;
            }
            MBApi.wkeFireMouseWheelEvent(_wkeWebView, args.X, args.Y, args.Delta, args.Flags);
        }

        private void OnHandleFireMouseEventToMb(object sender, EvneVik.WebView.Args.FireMouseEventToMbArgs args)
        {
            if (_wkeWebView == IntPtr.Zero)
            {
                return;
            }
             
            MBApi.wkeFireMouseEvent(_wkeWebView, args.Message, args.X, args.Y, args.Flags);
            // After each mouse move the native cursor type is read, and the host is told only when
            // it differs from the cached one, so a run of moves over the same element produces a
            // single change.
            if(args.Message == (uint)wkeNativeMouseMessage.MouseMove)
            {
                wkeCursorInfo tmp = CursorInfoType;
                if (_cursorCache != tmp)
                {
                    _cursorCache = tmp;
                    _browserOsrHost.OnChangeCursor(tmp);
                }
            }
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

            // Each element of Code is fired as its own key press with the same flags, so a
            // two-character Code gives two native calls.
            for (int i = 0; i < args.Code.Length; i++)
            {                
                MBApi.wkeFireKeyPressEvent(_wkeWebView, args.Code[i], args.Flags, args.SystemKey);
            }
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


        protected override void InitBrowserEventCallback()
        {
            base.InitBrowserEventCallback();

            // Any exception in the callback is caught and logged so that nothing propagates back
            // into the native caller.
            _wkePaintBitUpdatedCallback = (webView, param, buf, rectPtr, width, height) =>
            {
                try
                {
                    Logging.Info("Kernel paint update", 3);

                    if (buf == IntPtr.Zero)
                    {
                        return;
                    }

                    // The dirty rectangle arrives as a pointer and is copied into a managed
                    // wkeRect before use.
                    wkeRect rect = (wkeRect)Marshal.PtrToStructure(rectPtr, typeof(wkeRect));
                    // Four bytes per pixel; the whole frame is assumed to be width by height
                    // pixels at that size.
                    const int comp = 4;

                    byte[] wholePic = new byte[width * height * comp];

                    Marshal.Copy(buf, wholePic, 0, width * height * comp);

                    byte[] screenPic = null;

                    // When the dirty rectangle covers the full size, the frame copy is handed on
                    // as is instead of being cut again.
                    if (rect.w == width && rect.h == height)
                    {
                        screenPic = wholePic;
                    }
                    else
                    {
                        screenPic = new byte[rect.w * rect.h * comp];
                        // Pixel offset of the rectangle's top-left corner in the full frame. With
                        // width 100 and rect x=10, y=5 it is 510; row 1 then starts at pixel 610,
                        // and pixel 510 begins at byte 2040.
                        int dirtyPic_start_xpos = (rect.y * width + rect.x);

                        int index = 0;

                        for(int y = 0; y < rect.h; ++y)
                        {
                            for(int x = 0; x < rect.w; ++x)
                            {
                                // Moving down one row adds a full frame width, while x walks along
                                // the row inside the rectangle; the four channel bytes are then
                                // copied in order.
                                int wholePic_index = (dirtyPic_start_xpos + width * y + x) * comp;

                                for (int z = 0; z < comp; ++z)
                                {
                                    screenPic[index++] = wholePic[wholePic_index + z];
                                }
                            }
                        }
                    }

                    if(screenPic != null)
                    {
                        // The host receives the cut-out pixels together with the full frame size
                        // and the rectangle's position and size, which it needs to place them.
                        _browserOsrHost.OnPaintBitUpdated(new PaintBitUpdatedArgs(screenPic, width, height, rect.x, rect.y, rect.w, rect.h));
                    }
                }
                catch (Exception ex)
                {
                    Trace.WriteLine("[Kor] m_wkePaintBitUpdatedCallback exception : " + ex.Message);
                    Logging.Exception("m_wkePaintBitUpdatedCallback exception : " + ex.Message, 3);
                }
            };


            MBApi.wkeOnPaintBitUpdated(_wkeWebView, _wkePaintBitUpdatedCallback, IntPtr.Zero);
        }

        protected override bool CreateBrowser(IntPtr hWndParent, int width, int height, wkeWindowType window_type)
        {
            bool result = false;

            try
            {
                IntPtr webView = MBApi.wkeCreateWebView();
                if (webView == IntPtr.Zero)
                {
                    Logging.Error("Create WebView Failed!", 3);
                    return result;
                }

                // The parent handle is given to the view as its handle instead of creating a
                // window for it.
                IntPtr osrGdiHandle = hWndParent;
                MBApi.wkeSetHandle(webView, osrGdiHandle);
                MBApi.wkeSetTransparent(webView, true);
                MBApi.wkeSetDragEnable(webView, false);
                MBApi.wkeSetDragDropEnable(webView, false);

                Logging.Warning($"wkeResize width={width} height={height}", 3);
                MBApi.wkeResize(webView, width, height);

                // Debug settings are applied before _wkeWebView is set, so input handlers only
                // start forwarding once the view is fully configured.
                _debugConfigSetter.SetWebView(webView);
                _wkeWebView = webView;

                result = true;
            }
            catch (Exception ex)
            {
                Trace.WriteLine("[Kor] CreateWebView exception : " + ex.Message);
                Logging.Exception("CreateWebView exception : " + ex.Message, 3);
            }

            return result;
        }
        #endregion
    }
}
