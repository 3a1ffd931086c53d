/*
 * A button that exposes three bitmaps (normal, hover and pressed) as dependency properties for its
 * template to swap between. The static constructor points the default style key at `ImageButton`,
 * so WPF looks up a theme style keyed by this type instead of reusing `Button`'s. Without that
 * style the images would have nothing to display them.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace Zenterix.WatchFrame.MiniProgram.UI
{
    public class ImageButton : Button
    {
        /// <summary>
        /// All three images default to null, so a template gets no bitmap for any state that is
        /// left unset.
        /// </summary>
        public static readonly DependencyProperty NormalImageProperty = DependencyProperty.Register("NormalImage", typeof(BitmapImage), typeof(ImageButton), new PropertyMetadata(null));
        public static readonly DependencyProperty HoverImageProperty = DependencyProperty.Register("HoverImage", typeof(BitmapImage), typeof(ImageButton), new PropertyMetadata(null));
        public static readonly DependencyProperty PressedImageProperty = DependencyProperty.Register("PressedImage", typeof(BitmapImage), typeof(ImageButton), new PropertyMetadata(null));

        static ImageButton()
        {
            // Overriding the key for this type only makes `ImageButton` instances pick up their
            // own default style.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof (ImageButton), new FrameworkPropertyMetadata(typeof (ImageButton)));
        }

        public BitmapImage NormalImage
        {
            get { return (BitmapImage) GetValue(NormalImageProperty); }
            set { SetValue(NormalImageProperty, value); }
        }

        public BitmapImage HoverImage
        {
            get { return (BitmapImage) GetValue(HoverImageProperty); }
            set { SetValue(HoverImageProperty, value); }
        }

        public BitmapImage PressedImage
        {
            get { return (BitmapImage)GetValue(PressedImageProperty); }
            set { SetValue(PressedImageProperty, value); }
        }
    }
}
