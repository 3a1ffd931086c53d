/*
 * Extends Button with three bitmap dependency properties, a normal, a hover and a pressed icon,
 * for a style template to bind to. The static constructor points the default style key at
 * IconButton, so WPF looks up a style keyed to this type instead of Button's.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace Zenterix.MiniVideo.Ui
{
    public class IconButton : Button
    {
        public static readonly DependencyProperty IconProperty =
    DependencyProperty.Register("Icon", typeof(BitmapImage), typeof(IconButton));

        public static readonly DependencyProperty HoverIconProperty =
            DependencyProperty.Register("HoverIcon", typeof(BitmapImage), typeof(IconButton));

        public static readonly DependencyProperty PushIconProperty =
            DependencyProperty.Register("PushIcon", typeof(BitmapImage), typeof(IconButton));

        /// <summary>
        /// Without this override WPF would apply Button's default style, which takes no notice of
        /// the icon properties. No metadata or change callbacks are registered, so each icon is
        /// null until it is set.
        /// </summary>
        static IconButton()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(IconButton),
                    new FrameworkPropertyMetadata(typeof(IconButton)));
        }

        public BitmapImage Icon
        {
            get { return (BitmapImage)GetValue(IconProperty); }
            set { SetValue(IconProperty, value); }
        }

        public BitmapImage HoverIcon
        {
            get { return (BitmapImage)GetValue(HoverIconProperty); }
            set { SetValue(HoverIconProperty, value); }
        }


        public BitmapImage PushIcon
        {
            get { return (BitmapImage)GetValue(PushIconProperty); }
            set { SetValue(PushIconProperty, value); }
        }
    }
}
