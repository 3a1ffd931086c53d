/*
 * WPF routed event arguments carrying a Url and a CancelNavigate flag that handlers may set; the
 * flag starts false.
 */
using System.Windows;

namespace BelvaTra.WebViewProxy.Args
{
    public class NavigateToUrlEventArgs : RoutedEventArgs
    {
        public NavigateToUrlEventArgs(RoutedEvent routedEvent, object source) : base(routedEvent, source)
        {
        }

        public string  Url               { get; set; }
        public bool    CancelNavigate    { get; set; }
    }
}
