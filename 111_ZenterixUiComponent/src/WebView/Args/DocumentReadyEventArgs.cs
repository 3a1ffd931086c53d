/*
 * Arguments for WebViewWindow's DocumentReady event, carrying the URL the helper process reported
 * as loaded.
 */
using System.Windows;
using Wup.Jce;

namespace Zenterix.UiComponent.WebView.Args
{
    public class DocumentReadyEventArgs : RoutedEventArgs
    {
        public DocumentReadyEventArgs(RoutedEvent routedEvent, object source) : base(routedEvent, source)
        {
        }

        public string Url { get; set; }
    }
}
