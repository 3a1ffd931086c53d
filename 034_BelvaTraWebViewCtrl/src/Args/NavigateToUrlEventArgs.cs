/*
 * Routed event data carrying a target URL plus a CancelNavigate flag that handlers can set to
 * true.
 */
using System.Windows;

namespace BelvaTra.WebViewCtrl.Args
{
    public class NavigateToUrlEventArgs : RoutedEventArgs
    {
        public NavigateToUrlEventArgs(RoutedEvent routedEvent, object source) : base(routedEvent, source)
        {
        }

        public string Url { get; set; }
        public bool CancelNavigate { get; set; }
    }
}
