/*
 * Arguments for WindowCreate, carrying the native handle of the helper window now hosted as the
 * control's child.
 */
using System;
using System.Windows;
using Wup.Jce;

namespace Zenterix.UiComponent.WebView.Args
{
    public class WindowCreateEventArgs : RoutedEventArgs
    {
        public WindowCreateEventArgs(RoutedEvent routedEvent, object source) : base(routedEvent, source)
        {
        }

        public IntPtr WebViewWindowHandle { get; set; }
    }
}
