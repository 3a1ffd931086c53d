/*
 * WPF routed event arguments carrying a single Url string, which is null until the raiser sets it.
 */
using System.Windows;

namespace BelvaTra.WebViewProxy.Args
{
    public class DocumentReadyEventArgs : RoutedEventArgs
    {
        public DocumentReadyEventArgs(RoutedEvent routedEvent, object source) : base(routedEvent, source)
        {
        }

        public string Url { get; set; }
    }
}
