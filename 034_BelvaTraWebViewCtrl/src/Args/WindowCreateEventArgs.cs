/*
 * Routed event data that hands handlers the browser's native window handle as an IntPtr.
 */
using System;
using System.Windows;

namespace BelvaTra.WebViewCtrl.Args
{
    public class WindowCreateEventArgs : RoutedEventArgs
    {
        public WindowCreateEventArgs(RoutedEvent routedEvent, object source) : base(routedEvent, source)
        {
        }

        // ReSharper disable once InconsistentNaming
        public IntPtr WebViewWindowHandle { get; set; }
    }
}
