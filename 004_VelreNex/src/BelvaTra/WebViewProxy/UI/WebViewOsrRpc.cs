/*
 * A WebViewBase variant that creates a WebViewOsrRpcProxy as its browser proxy and works with it
 * in two directions. The proxy's cursor and shared-memory callbacks become bubbling routed events,
 * raised through Helper.InvokeOnUIAsync. Mouse, wheel, key, key-press and resize input goes the
 * other way, packed into args objects and forwarded to the proxy. Create and Destroy wrap the base
 * versions with logging. Create reports success only when base.Create returns true and nothing
 * throws.
 */
using System;
using System.Diagnostics;
using System.Windows;
using SynoTec;
using BelvaTra;
using BelvaTra.UI;
using BelvaTra.WebViewProxy;
using BelvaTra.WebViewProxy.Args;
using BelvaTra.WebViewProxy.Enum;
using BelvaTra.WebViewProxy.UI;
using EvneVik.WebView.Args;
using Debug = System.Diagnostics.Debug;

namespace BelvaTra.WebViewProxy.UI
{
    public class WebViewOsrRpc:WebViewBase
    {
        /// <summary>
        /// Bubbling routed event carrying WebViewRpcCursorChangedArgs; subscribers attach through
        /// the OnCursorChanged wrapper below.
        /// </summary>
        public static RoutedEvent OnCursorChangedEvent = EventManager.RegisterRoutedEvent("OnCursorChanged",RoutingStrategy.Bubble,typeof(EventHandler<WebViewRpcCursorChangedArgs>), typeof(WebViewOsrRpc));
        public event RoutedEventHandler OnCursorChanged
        {
            add { AddHandler(OnCursorChangedEvent, (Delegate) value); }
            remove { RemoveHandler(OnCursorChangedEvent, value); }
        }

        /// <summary>
        /// Bubbling routed event for shared-memory notices; notifyType 1 comes from the init
        /// callback and 2 from the uninit callback.
        /// </summary>
        public static RoutedEvent OnMmfNotifyEvent = EventManager.RegisterRoutedEvent("OnMmfNotify",RoutingStrategy.Bubble,typeof(EventHandler<WebViewRpcMmfNotifyArgs>), typeof(WebViewOsrRpc));
        public event RoutedEventHandler OnMmfNotify
        {
            add { AddHandler(OnMmfNotifyEvent, (Delegate)value); }
            remove { RemoveHandler(OnMmfNotifyEvent, value); }
        }

        private WebViewOsrRpcProxy _osrBrowserProxy;

        public WebViewOsrRpc()
        {
            bindSzie = false;

            // The proxy is created here, before Create, so the callbacks are wired before the base
            // class starts it; _osrBrowserProxy keeps a typed reference for the input methods.
            _browserProxy = new WebViewOsrRpcProxy();
            _osrBrowserProxy = _browserProxy as WebViewOsrRpcProxy;
            _osrBrowserProxy.OnCursorChanged += OnHandleCursorChanged;
            _osrBrowserProxy.OnInitMmf += OnHandleInitMmf;
            _osrBrowserProxy.OnUninitMMF += OnHandleUninitMMF;
        }

        public override bool Create()
        {
            Logging.Info("Enter");
            Trace.WriteLine("[Jdoe] WebViewOsrRpc Create");

            bool ret = false;
            try
            {
                // InitOsrControl runs only after the base create succeeded.
                if (base.Create())
                {
                    InitOsrControl();
                    ret = true;
                }
            }
            catch (Exception e)
            {
                // An exception is logged and Create returns false.
                Logging.Exception("Create exception : " + e.Message);
                Trace.WriteLine("[Jdoe] WebViewOsrRpc Create：" + e.Message);
            }
            Logging.Info("Leave");

            return ret;
        }

        public override bool Destroy()
        {
            Logging.Info("Enter");
            Trace.WriteLine("[Jdoe] WebViewOsrRpc Destroy");

            // Returns true whatever the base result, after base teardown and UninitOsrControl in
            // that order.
            base.Destroy();

            UninitOsrControl();

            Logging.Info("Leave");

            return true;
        }
        
        private void InitOsrControl()
        {

        }

        private void UninitOsrControl()
        {

        }

        private void OnHandleCursorChanged(object sender, int cursor)
        {
            // The args are filled on the calling thread; only RaiseEvent is deferred to the UI
            // dispatch.
            WebViewRpcCursorChangedArgs cursorChangedArgs = new WebViewRpcCursorChangedArgs(OnCursorChangedEvent, this);
            cursorChangedArgs.cursor = cursor;

            Helper.InvokeOnUIAsync(() =>
            {
                RaiseEvent(cursorChangedArgs);
            });
        }
        /// <summary>
        /// Like the cursor handler, this raises the event through the dispatcher since the proxy
        /// may call back off the UI thread.
        /// </summary>
        private void OnHandleInitMmf(object sender, string mmf)
        {
            WebViewRpcMmfNotifyArgs mmfNotifyArgs = new WebViewRpcMmfNotifyArgs(OnMmfNotifyEvent, this);
            // The mapping name from the proxy is passed through unchanged as mmfGuid.
            mmfNotifyArgs.mmfGuid = mmf;
            mmfNotifyArgs.notifyType = 1;
            Helper.InvokeOnUIAsync(() =>
            {
                RaiseEvent(mmfNotifyArgs);
            });
        }
        private void OnHandleUninitMMF(object sender, string mmf)
        {
            // Same path as OnHandleInitMmf, with notifyType 2 marking teardown of the shared
            // memory.
            WebViewRpcMmfNotifyArgs mmfNotifyArgs = new WebViewRpcMmfNotifyArgs(OnMmfNotifyEvent, this);
            mmfNotifyArgs.mmfGuid = mmf;
            mmfNotifyArgs.notifyType = 2;
            Helper.InvokeOnUIAsync(() =>
            {
                RaiseEvent(mmfNotifyArgs);
            });
        }

        public void SendMouseEvent(uint message, int x, int y, uint flag)
        {
            // Each input method uses ?. on the typed proxy, so a call does nothing if the proxy is
            // not a WebViewOsrRpcProxy.
            _osrBrowserProxy?.FireMouseEvent(new FireMouseEventToMbArgs { Message = message, X = x, Y = y, Flags = flag });
        }
        public void SendMouseWheelEvent(int x,int y, int delta, uint flag)
        {
            _osrBrowserProxy?.FireMouseWheelEvent(new FireMouseWheelEventToMbArgs { X = x, Y = y, Delta = delta, Flags = flag });
        }
        public void SendKeyDownEvent(int virtualKey, uint flags, bool systemKey)
        {
            _osrBrowserProxy?.FireKeyDownEvent(new FireKeyEventToMbArgs { VirtualKey = (uint)virtualKey, Flags = flags, SystemKey = systemKey });
        }
        public void SendKeyUpEvent(int virtualKey, uint flags, bool systemKey)
        {
            _osrBrowserProxy?.FireKeyUpEvent(new FireKeyEventToMbArgs { VirtualKey = (uint)virtualKey, Flags = flags, SystemKey = systemKey });
        }
        public void SendPressEvent(string code, uint flags, bool systemKey)
        {
            _osrBrowserProxy?.FireKeyPressEvent(new FireKeyPressEventToMbArgs {Code = code, Flags = flags, SystemKey = systemKey });
        }

        public void SendResize(int width, int height)
        {
            // Goes through the base field _browserProxy rather than the typed reference.
            _browserProxy.FireResizeEvent(new FireResizeToMbArgs {Width = width, Height = height });
        }
    }
}
