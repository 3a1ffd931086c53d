using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;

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
    /// Row of three images; a click on one raises Click with that image's index in the list.
    /// </summary>
    public class ThreeImageCarousel : StackPanel
    {
        public static readonly RoutedEvent ClickEvent =
            EventManager.RegisterRoutedEvent("Click", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ThreeImageCarousel));

        public event RoutedEventHandler Click
        {
            add { AddHandler(ClickEvent, value); }
            remove { RemoveHandler(ClickEvent, value); }
        }

        public ThreeImageCarousel()
        {
            Orientation = Orientation.Horizontal;
        }

        public void AddImageList(List<string> urls)
        {
            Children.Clear();
            for (int i = 0; i < urls.Count && i < 3; i++)
            {
                int index = i;
                var image = new Image { Source = new BitmapImage(new System.Uri(urls[i], System.UriKind.RelativeOrAbsolute)), Cursor = Cursors.Hand };
                image.MouseLeftButtonUp += (s, e) => RaiseEvent(new ThreeImageCarouselArgs(ClickEvent, this, index));
                Children.Add(image);
            }
        }
    }
}
