/*
 * Button subclass that adds three BitmapImage dependency properties, Icon, HoverIcon and PushIcon,
 * and sets its default style key to its own type. The static constructor's OverrideMetadata makes
 * WPF look up a default style keyed by IconButton instead of Button, so the images appear only if
 * that style's template binds these properties. None of the three has a default value, so each
 * reads null until set.
 */
using System.Windows.Controls;
using System.Windows;
using System.Windows.Media.Imaging;

namespace Zenterix.WatchFrame.RankingView.Ui
{
    public class IconButton : Button
    {
        public static readonly DependencyProperty IconProperty = DependencyProperty.Register("Icon", typeof(BitmapImage), typeof(IconButton));

        public BitmapImage Icon
        {
            get { return (BitmapImage)GetValue(IconProperty); }
            set { SetValue(IconProperty, value); }
        }

        public static readonly DependencyProperty HoverIconProperty = DependencyProperty.Register("HoverIcon", typeof(BitmapImage), typeof(IconButton));

        public BitmapImage HoverIcon
        {
            get { return (BitmapImage)GetValue(HoverIconProperty); }
            set { SetValue(HoverIconProperty, value); }
        }

        public static readonly DependencyProperty PushIconProperty = DependencyProperty.Register("PushIcon", typeof(BitmapImage), typeof(IconButton));

        public BitmapImage PushIcon
        {
            get { return (BitmapImage)GetValue(PushIconProperty); }
            set { SetValue(PushIconProperty, value); }
        }

        static IconButton()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(IconButton), new FrameworkPropertyMetadata(typeof(IconButton)));
        }
    }
}
