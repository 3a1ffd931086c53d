/*
 * Routed event data carrying a raw byte buffer together with its width and height, for handlers to
 * read.
 */
using System.Windows;

namespace BelvaTra.WebViewCtrl.Args
{
    public class PaintBitUpdatedEventArgs : RoutedEventArgs
    {
        public PaintBitUpdatedEventArgs(RoutedEvent routedEvent, object source) : base(routedEvent, source)
        {
        }

        public byte[] Buffer { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
    }
}
