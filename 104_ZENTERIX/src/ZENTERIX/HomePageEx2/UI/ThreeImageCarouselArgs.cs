using System.Windows;

namespace Zenterix.HomePageEx2.UI
{
    /// <summary>
    /// Click of the carousel, index the banner shown in the middle. It derives from the library's
    /// args, so handlers that take either name read the same index.
    /// </summary>
    public class ThreeImageCarouselArgs : BelvaTra.UILibrary.UI.ThreeImageCarouselArgs
    {
        public ThreeImageCarouselArgs(RoutedEvent routedEvent, object source) : base(routedEvent, source, -1)
        {
        }
    }
}
