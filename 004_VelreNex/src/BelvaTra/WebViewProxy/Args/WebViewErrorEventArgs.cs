/*
 * WPF routed event arguments describing a failure by its WebViewErrorType category, an
 * ErrorMessage string and an optional Exception, each settable by the raiser.
 */
using System;
using System.Windows;
using BelvaTra.WebViewProxy.Enum;

namespace BelvaTra.WebViewProxy.Args
{
    public class WebViewErrorEventArgs : RoutedEventArgs
    {
        public WebViewErrorEventArgs(RoutedEvent routedEvent, object source) : base(routedEvent, source)
        {
        }

        public WebViewErrorType ErrorType     { get; set; }
        public string ErrorMessage  { get; set; }
        public Exception Exception     { get; set; }
    }
}
