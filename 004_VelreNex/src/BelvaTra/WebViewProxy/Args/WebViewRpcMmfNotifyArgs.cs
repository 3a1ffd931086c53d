/*
 * WPF routed event arguments carrying an mmfGuid string and an int notifyType, which are null and
 * zero until assigned.
 */
using System.Windows;

namespace BelvaTra.WebViewProxy.Args
{
    public class WebViewRpcMmfNotifyArgs : RoutedEventArgs
    {
        public WebViewRpcMmfNotifyArgs( RoutedEvent routedEvent , object source ) : base( routedEvent , source )
        {
        }

        public string mmfGuid { get; set; }
        public int notifyType { get; set; }
    }
}
