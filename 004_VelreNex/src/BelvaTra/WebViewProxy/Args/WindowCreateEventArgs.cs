/*
 * WPF routed event arguments carrying a native window handle, WebViewWindowHandle, which is
 * IntPtr.Zero until set.
 */
using System;
using System.Windows;

namespace BelvaTra.WebViewProxy.Args
{
    public class WindowCreateEventArgs : RoutedEventArgs
    {
        public WindowCreateEventArgs(RoutedEvent routedEvent, object source) : base(routedEvent, source)
        {
        }

        public IntPtr WebViewWindowHandle { get; set; }
    }
}
