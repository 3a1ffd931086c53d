/*
 * A Button subclass that stores four BitmapImage slots, Icon, HoverIcon, PushIcon and DisableIcon,
 * as dependency properties so a style keyed by this type can bind to them. The class itself never
 * switches between them; that is left to whatever template uses them.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace Zenterix.NavContainer.Ui
{
    public class IconButton : Button
    {
        public static readonly DependencyProperty IconProperty;
        public static readonly DependencyProperty HoverIconProperty;
        public static readonly DependencyProperty PushIconProperty;
        public static readonly DependencyProperty DisableIconProperty;

        /// <summary>
        /// Runs once before the type is first used. Each property is registered with no metadata,
        /// so every icon defaults to null, and the DefaultStyleKey override sends WPF to a style
        /// keyed by IconButton rather than to Button's.
        /// </summary>
        static IconButton()
        {
            IconButton.IconProperty = DependencyProperty.Register("Icon", typeof(BitmapImage), typeof(IconButton));
            IconButton.HoverIconProperty = DependencyProperty.Register("HoverIcon", typeof(BitmapImage), typeof(IconButton));
            IconButton.PushIconProperty = DependencyProperty.Register("PushIcon", typeof(BitmapImage), typeof(IconButton));
            IconButton.DisableIconProperty = DependencyProperty.Register("DisableIcon", typeof(BitmapImage), typeof(IconButton));
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(IconButton), new FrameworkPropertyMetadata(typeof(IconButton)));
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

        public BitmapImage DisableIcon
        {
            get { return (BitmapImage)GetValue(DisableIconProperty); }
            set { SetValue(DisableIconProperty, value); }
        }
    }
}
