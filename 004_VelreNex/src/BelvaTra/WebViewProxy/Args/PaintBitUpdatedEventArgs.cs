/*
 * WPF routed event arguments carrying a byte Buffer with its Width and Height; the array reference
 * is stored as given.
 */
using System.Windows;

namespace BelvaTra.WebViewProxy.Args
{
    public class PaintBitUpdatedEventArgs : RoutedEventArgs
    {
        public PaintBitUpdatedEventArgs(RoutedEvent routedEvent, object source) : base(routedEvent, source)
        {
        }

        public byte[   ] Buffer       { get; set; }
        public int       Width        { get; set; }
        public int       Height       { get; set; }
    }
}
