/*
 * Defines a Button that carries three BitmapImage dependency properties for its normal, hover and
 * pressed icons. It points its default style key at its own type, so WPF looks for a style keyed
 * to IconButton instead of using Button's. The class has no logic to switch icons, so any change
 * of icon with mouse state has to come from that style.
 */
using System.Web;
using System.Windows;
using System.Windows.Media.Imaging;
using System.Windows.Controls;

namespace Zenterix.MatchContainer.UI
{
    public class IconButton : Button
    {
        /// <summary>
        /// These are registered without metadata, so each icon is null until it is set and no
        /// change callback runs.
        /// </summary>
        public static readonly DependencyProperty IconProperty =
        DependencyProperty.Register("Icon", typeof(BitmapImage), typeof(IconButton));

        public static readonly DependencyProperty HoverIconProperty =
        DependencyProperty.Register("HoverIcon", typeof(BitmapImage), typeof(IconButton));

        public static readonly DependencyProperty PushIconProperty =
        DependencyProperty.Register("PushIcon", typeof(BitmapImage), typeof(IconButton));

        static IconButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(IconButton), new FrameworkPropertyMetadata(typeof(IconButton)));
        }

        public BitmapImage Icon
        {
            get { return (BitmapImage)this.GetValue(IconProperty); }
            set { this.SetValue(IconProperty, value); }
        }

        public BitmapImage HoverIcon
        {
            get { return (BitmapImage)this.GetValue(HoverIconProperty); }
            set { this.SetValue(HoverIconProperty, value); }
        }

        public BitmapImage PushIcon
        {
            get { return (BitmapImage)this.GetValue(PushIconProperty); }
            set { this.SetValue(PushIconProperty, value); }
        }

    }
}
