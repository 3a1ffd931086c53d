/*
 * WPF routed event arguments carrying a single int named cursor, which is zero until the raiser
 * sets it.
 */
using System.Windows;

namespace BelvaTra.WebViewProxy.Args
{
    public class WebViewRpcCursorChangedArgs : RoutedEventArgs
    {
        public WebViewRpcCursorChangedArgs( RoutedEvent routedEvent , object source ) : base( routedEvent , source )
        {
        }

        public int cursor { get; set; }
    }
}
