/*
 * Button subclass that adds five dependency properties, four images and a count string, for its
 * template to bind to. The static constructor points the default style key at this type, so the
 * theme style registered for SendGiftButton replaces the plain Button look. None of the properties
 * has metadata, so each starts as null with no change callback.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace Zenterix.RoomExtra.ExpressLottery.Ui
{
    public class SendGiftButton : Button
    {
        /// <summary>
        /// Typed as BitmapImage, so only a BitmapImage can be assigned; other ImageSource types are
        /// rejected by the property system.
        /// </summary>
        public static readonly DependencyProperty IconProperty =
          DependencyProperty.Register("Icon", typeof(BitmapImage), typeof(SendGiftButton));

        public static readonly DependencyProperty HoverIconProperty =
               DependencyProperty.Register("HoverIcon", typeof(BitmapImage), typeof(SendGiftButton));

        public static readonly DependencyProperty PushIconProperty =
            DependencyProperty.Register("PushIcon", typeof(BitmapImage), typeof(SendGiftButton));

        public static readonly DependencyProperty GiftIconProperty =
            DependencyProperty.Register("GiftIcon", typeof(BitmapImage), typeof(SendGiftButton));

        /// <summary>
        /// Held as a string, so the template shows the count exactly as given and does no numeric
        /// formatting.
        /// </summary>
        public static readonly DependencyProperty SendCountProperty =
            DependencyProperty.Register("SendCount", typeof(string), typeof(SendGiftButton));

        /// <summary>
        /// Without this override the control would take the default Button style and ignore the
        /// properties above.
        /// </summary>
        static SendGiftButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SendGiftButton),
    new FrameworkPropertyMetadata(typeof(SendGiftButton)));
        }

        public BitmapImage Icon
        {
            get => (BitmapImage)GetValue(IconProperty);
            set => SetValue(IconProperty, value);
        }

        public BitmapImage HoverIcon
        {
            get => (BitmapImage)GetValue(HoverIconProperty);
            set => SetValue(HoverIconProperty, value);
        }

        public BitmapImage PushIcon
        {
            get => (BitmapImage)GetValue(PushIconProperty);
            set => SetValue(PushIconProperty, value);
        }

        public BitmapImage GiftIcon
        {
            get => (BitmapImage)GetValue(GiftIconProperty);
            set => SetValue(GiftIconProperty, value);
        }

        public string SendCount
        {
            get => (string)GetValue(SendCountProperty);
            set => SetValue(SendCountProperty, value);
        }
    }
}
