/*
 * WPF routed event arguments carrying one Error string, which is null until the raiser sets it.
 */
using System.Windows;

namespace BelvaTra.WebViewProxy.Args
{
    public class LoadingErrorEventArgs : RoutedEventArgs
    {
        public LoadingErrorEventArgs(RoutedEvent routedEvent, object source) : base(routedEvent, source)
        {
        }

        public string Error { get; set; }
    }
}
