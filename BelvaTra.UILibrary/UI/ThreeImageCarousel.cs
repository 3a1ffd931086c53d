using System.Windows;

namespace BelvaTra.UILibrary.UI
{
    public class ThreeImageCarouselArgs : RoutedEventArgs
    {
        public int index;

        public ThreeImageCarouselArgs(RoutedEvent routedEvent, object source, int index) : base(routedEvent, source)
        {
            this.index = index;
        }
    }

    /// <summary>
    /// The banner carousel under the name this library's callers use: the full one of 104, built
    /// here from its own file, with its template in this library's Generic.xaml.
    /// </summary>
    public class ThreeImageCarousel : Zenterix.HomePageEx2.UI.ThreeImageCarousel
    {
    }
}
