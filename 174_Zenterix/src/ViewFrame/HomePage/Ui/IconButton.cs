/*
 * A Button subclass carrying three bindable images for the normal, hover and pressed states. The
 * static constructor points WPF at a default style keyed by this type. The class itself never
 * switches between the images, so choosing one on hover or press is left to that style.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace Zenterix.ViewFrame.HomePage.Ui
{
    public class IconButton : Button
    {
        /// <summary>
        /// All three icons accept only a BitmapImage and default to null when unset.
        /// </summary>
        public static readonly DependencyProperty IconProperty =
            DependencyProperty.Register("Icon", typeof(BitmapImage), typeof(IconButton));

        public static readonly DependencyProperty HoverIconProperty =
            DependencyProperty.Register("HoverIcon", typeof(BitmapImage), typeof(IconButton));

        public static readonly DependencyProperty PushIconProperty =
            DependencyProperty.Register("PushIcon", typeof(BitmapImage), typeof(IconButton));

        /// <summary>
        /// Without this override the button would use Button's style and ignore all three icons.
        /// </summary>
        static IconButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(IconButton),
                new FrameworkPropertyMetadata(typeof(IconButton)));
        }

        public BitmapImage Icon
        {
            set { SetValue(IconProperty, value); }
            get { return (BitmapImage)GetValue(IconProperty); }
        }

        public BitmapImage HoverIcon
        {
            set { SetValue(HoverIconProperty, value); }
            get { return (BitmapImage)GetValue(HoverIconProperty); }
        }

        public BitmapImage PushIcon
        {
            set { SetValue(PushIconProperty, value); }
            get { return (BitmapImage)GetValue(PushIconProperty); }
        }
    }
}
