/*
 * Arguments for NavigateToUrl. A handler that sets CancelNavigate to true has it copied back to
 * the helper's navigation request.
 */
using System.Windows;
using Wup.Jce;

namespace Zenterix.UiComponent.WebView.Args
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
