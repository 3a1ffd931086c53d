/*
 * Routed event data that carries a URL string alongside the standard routed event and source.
 */
using System.Windows;

namespace BelvaTra.WebViewCtrl.Args
{
    public class DocumentReadyEventArgs : RoutedEventArgs
    {
        public DocumentReadyEventArgs(RoutedEvent routedEvent, object source) : base(routedEvent, source)
        {
        }

        public string Url { get; set; }
    }
}
