/*
 * Defines a Button that carries four images as dependency properties, one each for the normal,
 * hover, pressed and disabled looks, so styles and bindings can set them. The class only stores
 * the images and never picks among them. The static constructor overrides the default style key,
 * so WPF looks for a style keyed by IconButton instead of reusing Button's.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace Zenterix.TitleLayout.Ui
{
    public class IconButton : Button
    {
        /// <summary>
        /// Registered without metadata, so each image defaults to null and a change runs no
        /// callback; the CLR wrappers below only forward to GetValue and SetValue.
        /// </summary>
        public static readonly DependencyProperty IconProperty =
            DependencyProperty.Register("Icon", typeof(BitmapImage),typeof(IconButton));

        public static readonly DependencyProperty HoverIconProperty =
            DependencyProperty.Register("HoverIcon", typeof(BitmapImage),typeof(IconButton));

        public static readonly DependencyProperty PushIconProperty =
            DependencyProperty.Register("PushIcon", typeof(BitmapImage),typeof(IconButton));

        public static readonly DependencyProperty DisableIconProperty =
            DependencyProperty.Register("DisableIcon", typeof(BitmapImage), typeof(IconButton));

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

        public BitmapImage DisableIcon
        {
            set { SetValue(DisableIconProperty, value); }
            get { return (BitmapImage)GetValue(DisableIconProperty); }
        }

        static IconButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(IconButton),
                new FrameworkPropertyMetadata(typeof(IconButton)));
        }

    }
}
