/*
 * A Button subclass that carries normal, hover, pushed and gift images plus a send-count text for
 * its template to display. The static constructor registers the five dependency properties before
 * any instance exists. It also overrides DefaultStyleKey so WPF looks for a style keyed by
 * SendGiftButton instead of the Button style. The class only stores these values; nothing in it
 * switches images on mouse state, which is left to whatever style is applied.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace Zenterix.WatchFrame.ChargeStationView.Ui
{
    /// <summary>
    /// 赠送道具按钮 自定义视图
    /// </summary>
    public class SendGiftButton : Button
    {
        public static readonly DependencyProperty IconProperty;

        public static readonly DependencyProperty HoverIconProperty;

        public static readonly DependencyProperty PushIconProperty;

        public static readonly DependencyProperty GiftIconProperty;

        public static readonly DependencyProperty SendCountProperty;

        static SendGiftButton()
        {
            // Registered without metadata, so each image property and SendCount default to null
            // until set or bound.
            SendGiftButton.IconProperty = DependencyProperty.Register(
                "Icon", typeof(BitmapImage), typeof(SendGiftButton));
            SendGiftButton.HoverIconProperty = DependencyProperty.Register(
                "HoverIcon", typeof(BitmapImage), typeof(SendGiftButton));
            SendGiftButton.PushIconProperty = DependencyProperty.Register(
                "PushIcon", typeof(BitmapImage), typeof(SendGiftButton));
            SendGiftButton.GiftIconProperty = DependencyProperty.Register(
                "GiftIcon", typeof(BitmapImage), typeof(SendGiftButton));
            SendGiftButton.SendCountProperty = DependencyProperty.Register(
                "SendCount", typeof(string), typeof(SendGiftButton));

            // Without this override the control would take Button's default style and ignore these
            // properties; with it, a style keyed by this type must be supplied.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(SendGiftButton), new FrameworkPropertyMetadata(typeof(SendGiftButton)));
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

        public BitmapImage GiftIcon
        {
            get { return (BitmapImage)GetValue(GiftIconProperty); }
            set { SetValue(GiftIconProperty, value); }
        }

        /// <summary>
        /// SendCount is typed as string, so the template shows whatever text is assigned, with no
        /// numeric formatting.
        /// </summary>
        public string SendCount
        {
            get { return (string)GetValue(SendCountProperty); }
            set { SetValue(SendCountProperty, value); }
        }

    }
}
