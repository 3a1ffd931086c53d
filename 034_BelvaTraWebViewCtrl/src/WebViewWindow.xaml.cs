/*
 * Web view whose browser renders in a separate native window hosted inside WPF. The constructor
 * installs a window proxy in the base class. When the browser reports its window handle, the
 * handle is wrapped in a host element, shown, and then passed on to the base. By default the
 * browser is created on Loaded and destroyed on Unloaded; setting ActiveControlLifespan to true
 * skips both, so creation and teardown must be triggered elsewhere.
 */
using System;
using System.Windows;
using BelvaTra.Log;
using BelvaTra.WebViewCtrl.Enum;

namespace BelvaTra.WebViewCtrl
{
    public class WebViewWindow : WebViewBase
    {
        private WebViewWindowProxy _windowBrowserProxy;

        public bool ActiveControlLifespan
        {
            get => (bool) GetValue(ActiveControlLifespanProperty);
            set => SetValue(ActiveControlLifespanProperty, value);
        }

        public static readonly DependencyProperty ActiveControlLifespanProperty = DependencyProperty.Register(
            "ActiveControlLifespan", typeof(bool), typeof(WebViewWindow), new PropertyMetadata(default(bool)));

        public WebViewWindow()
        {
            _browserProxy = new WebViewWindowProxy();
            // Typed reference to the same proxy object, kept so ShowBrowserWindow can reach the
            // window-specific method.
            _windowBrowserProxy = _browserProxy as WebViewWindowProxy;
            Loaded += OnLoaded;
            Unloaded += OnUnloaded;
        }

        protected override void OnHandleAfterCreated(object sender, int windowHandleVal)
        {
            try
            {
                // The handle arrives as an int and is widened to IntPtr for the host element.
                IntPtr webViewWindowHandle = new IntPtr(windowHandleVal);
                Child = new WebViewHostWin(webViewWindowHandle);
                ShowBrowserWindow(true);
                
                // Base handling runs only after the host is attached and shown, so if either step
                // throws, it is skipped and a GuiFailure is reported instead.
                base.OnHandleAfterCreated(sender, windowHandleVal);
            }
            catch (Exception exception)
            {
                OnHandleError(WebViewErrorType.GuiFailure, "连接窗口失败", exception);
            }
        }


        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            Logging.Impl.Info("Enter");
            
            System.Diagnostics.Trace.WriteLine("[Dev] WebViewWindow Loaded");
            
            // When ActiveControlLifespan is false, the browser lives only while the control is in
            // the visual tree and is rebuilt if the control is loaded again.
            if (false == ActiveControlLifespan)
            {
                Create();
            }
        }

        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            Logging.Impl.Info("Enter");
            
            System.Diagnostics.Trace.WriteLine("[Dev] WebViewWindow OnUnloaded");
            
            if (false == ActiveControlLifespan)
            {
                Destroy();
            }
        }

        public void ShowBrowserWindow(bool bWindowVisible)
        { 
            // The proxy is set in the constructor, so this works even before the browser window
            // exists; what it does then depends on the proxy.
            _windowBrowserProxy.ShowBrowserWindow(bWindowVisible);
        }
    }
}
