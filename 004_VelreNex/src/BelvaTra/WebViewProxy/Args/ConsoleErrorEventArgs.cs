/*
 * WPF routed event arguments carrying one error message string, ErrorMsg, which is null until set.
 */
using System.Windows;

namespace BelvaTra.WebViewProxy.Args
{
    public class ConsoleErrorEventArgs : RoutedEventArgs 
    {
        public ConsoleErrorEventArgs(RoutedEvent routedEvent, object source) : base(routedEvent, source)
        {
        }
        public string ErrorMsg { get; set; }
    }
}
