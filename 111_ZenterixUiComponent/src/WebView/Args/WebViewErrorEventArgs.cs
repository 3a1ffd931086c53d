/*
 * Arguments for WebViewError: the failure kind, a message that may be empty, and the caught
 * exception, which is null when no exception caused the failure.
 */
using System;
using System.Windows;
using Zenterix.UiComponent.WebView.Enum;

namespace Zenterix.UiComponent.WebView.Args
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
