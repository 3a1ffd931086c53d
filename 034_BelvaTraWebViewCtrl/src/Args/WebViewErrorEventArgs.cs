/*
 * Routed event data describing a failure: its WebViewErrorType category, a readable message, and
 * the caught exception, which may be null.
 */
using System;
using System.Windows;
using BelvaTra.WebViewCtrl.Enum;

namespace BelvaTra.WebViewCtrl.Args
{
    public class WebViewErrorEventArgs : RoutedEventArgs
    {
        public WebViewErrorEventArgs(RoutedEvent routedEvent, object source) : base(routedEvent, source)
        {
        }

        public WebViewErrorType ErrorType { get; set; }
        public string ErrorMessage { get; set; }
        public Exception Exception { get; set; }
    }
}
