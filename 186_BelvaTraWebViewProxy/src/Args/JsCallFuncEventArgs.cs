/*
 * Routed event data that carries a URL string.
 */
using System.Windows;

namespace BelvaTra.WebViewProxy.Args
{
    public class JsCallFuncEventArgs : RoutedEventArgs
    {
        public JsCallFuncEventArgs(RoutedEvent routedEvent, object source) : base(routedEvent, source)
        {
        }

        /// <summary>
        /// The constructor does not set this, so assign it after creating the object.
        /// </summary>
        public string Url { get; set; }
    }
}
