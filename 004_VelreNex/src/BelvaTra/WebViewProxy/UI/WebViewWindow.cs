/*
 * A WebViewBase variant that shows the browser as a native window hosted inside this element.
 * After creation the proxy reports the window handle, which is wrapped in a WebViewHostWin, set as
 * Child and then shown. By default Loaded calls Create and Unloaded calls Destroy. Setting
 * ActiveControlLifespan to true leaves both calls to the owner. Mouse clicks go to the proxy as
 * Win32 button messages; key events go through FireKeyDownEvent and FireKeyUpEvent.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using SynoTec;
using BelvaTra.WebViewProxy.Args;
using BelvaTra.WebViewProxy.Enum;
using EvneVik.WebView.Args;

namespace BelvaTra.WebViewProxy.UI
{
    public class WebViewWindow:WebViewBase
    {
        /// <summary>
        /// Defaults to false, which ties the browser's lifetime to Loaded and Unloaded.
        /// </summary>
        public readonly static DependencyProperty ActiveControlLifespanProperty =
               DependencyProperty.Register("ActiveControlLifespan", typeof(bool), typeof(WebViewWindow), new PropertyMetadata(false));

        public bool ActiveControlLifespan
        {
            get { return (bool)GetValue(ActiveControlLifespanProperty); }
            set { SetValue(ActiveControlLifespanProperty, value); }
        }

        /// <summary>
        /// Typed view of the base proxy, used for showing the window and for input.
        /// </summary>
        private readonly WebViewWindowProxy _windowBrowserProxy;
        public WebViewWindow()
        {
            _browserProxy = new WebViewWindowProxy();
            _windowBrowserProxy = _browserProxy as WebViewWindowProxy;

            Loaded += OnLoaded;
            Unloaded += OnUnloaded;
        }
        
        protected override void OnHandleAfterCreated(object sender, int windowHandleVal)
        {
            try
            {                
                // The proxy reports the handle as an int, which is widened to IntPtr for hosting.
                IntPtr windowHandle = new IntPtr(windowHandleVal);
                Child = new WebViewHostWin(windowHandle); //注意！先添加窗口子节点并初始化窗口位置，然后才能设置窗口显示
                ShowBrowserWindow(true);

                // The base handler runs only after the host child exists and the window has been
                // shown.
                base.OnHandleAfterCreated(sender, windowHandleVal);
            }
            catch (Exception e)
            {
                // Any hosting failure is reported as a GuiFailure through OnHandleError rather
                // than thrown.
                OnHandleError(WebViewErrorType.GuiFailure, "连接窗口失败", e);
            }
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            Logging.Info("Enter");
            Trace.WriteLine("[Jdoe] WebViewWindow Loaded");

            // With ActiveControlLifespan true, the owner must call Create itself.
            if (!ActiveControlLifespan)
                Create();
        }

        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            Logging.Info("Enter");
            Trace.WriteLine("[Jdoe] WebViewWindow OnUnloaded");

            // With ActiveControlLifespan true, the owner must call Destroy itself.
            if (!ActiveControlLifespan)
                Destroy();
        }

        public void ShowBrowserWindow(bool bWindowVisible)
        {
            _windowBrowserProxy.ShowBrowserWindow(bWindowVisible);
        }

        /// <summary>
        /// Focus() moves keyboard focus to this element first. 0x0201 is WM_LBUTTONDOWN, and
        /// modifiterKey goes into Flags. Coordinates are cast to int, so (10.7, 5.2) becomes (10,
        /// 5).
        /// </summary>
        public void SendLeftButtonDown(Point p, uint flag,uint modifiterKey = 0)
        {
            Focus();
            _windowBrowserProxy.FireMouseEvent(new FireMouseEventToMbArgs { Message = 0x0201, X = (int)p.X, Y = (int)p.Y, Flags =modifiterKey});
        }
        public void SendLeftButtonUp(Point p, uint flag, uint modifiterKey = 0)
        {
            Focus();
            // 0x0202 is WM_LBUTTONUP.
            _windowBrowserProxy.FireMouseEvent(new FireMouseEventToMbArgs { Message = 0x0202, X = (int)p.X, Y = (int)p.Y, Flags = modifiterKey });
        }
        public void SendRightButtonDown(Point p, uint flag, uint modifiterKey = 0)
        {
            Focus();
            // 0x0204 is WM_RBUTTONDOWN.
            _windowBrowserProxy.FireMouseEvent(new FireMouseEventToMbArgs { Message = 0x0204, X = (int)p.X, Y = (int)p.Y, Flags = modifiterKey});
        }
        public void SendRightButtonUp(Point p, uint flag, uint modifiterKey = 0)
        {
            Focus();
            // 0x0205 is WM_RBUTTONUP.
            _windowBrowserProxy.FireMouseEvent(new FireMouseEventToMbArgs { Message = 0x0205, X = (int)p.X, Y = (int)p.Y, Flags = modifiterKey});
        }

        public void SendKeyDownEvent(int virtualKey, uint flags,bool systemKey, uint modifiterKey= 0)
        {
            try
            {
                // Sends modifiterKey as Flags and SystemKey as false; any exception is logged, not
                // rethrown.
                _windowBrowserProxy.FireKeyDownEvent(new FireKeyEventToMbArgs { VirtualKey = (uint)virtualKey, Flags =modifiterKey, SystemKey = false });
            }
            catch (Exception e)
            {
                LogHelper.LogError("exception=>"+e.ToString());
            }
            
        }
        public void SendKeyUpEvent(int virtualKey, uint flags, bool systemKey, uint modifiterKey = 0)
        {
            try
            {

                // Same packing as SendKeyDownEvent: modifiterKey as Flags, SystemKey false,
                // exceptions logged.
                _windowBrowserProxy.FireKeyUpEvent(new FireKeyEventToMbArgs { VirtualKey = (uint)virtualKey, Flags =modifiterKey, SystemKey = false });
            }
            catch (Exception e)
            {
                LogHelper.LogError("exception=>" + e.ToString());
            }
        }
    }
}
