/*
 * Button subclass that exposes three BitmapImage dependency properties, Icon, HoverIcon and
 * PushIcon, for a style or template to bind; the class itself never reads them.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace Zenterix.WatchFrame.GiftWorldBanner.Ui
{
    public class IconButton : Button
    {
        public static readonly DependencyProperty IconProperty;
        public static readonly DependencyProperty HoverIconProperty;
        public static readonly DependencyProperty PushIconProperty;

        /// <summary>
        /// Registering the properties once in the static constructor makes them bindable and
        /// stylable. Overriding DefaultStyleKey makes WPF look up a default style keyed on
        /// IconButton instead of Button, so that style has to supply the template that shows the
        /// images.
        /// </summary>
        static IconButton()
        {
            IconProperty = DependencyProperty.Register("Icon", typeof(BitmapImage), typeof(IconButton));
            HoverIconProperty = DependencyProperty.Register("HoverIcon", typeof(BitmapImage), typeof(IconButton));
            PushIconProperty = DependencyProperty.Register("PushIcon", typeof(BitmapImage), typeof(IconButton));
            DefaultStyleKeyProperty.OverrideMetadata(typeof(IconButton), new FrameworkPropertyMetadata(typeof(IconButton)));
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
