/*
 * A Button holding a subscribed flag, a count text and two images, one for each state of the flag.
 * It derives from Button rather than ToggleButton, so clicking never flips IsSubscribed; the
 * caller or a binding has to set it.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Windows.Controls.Primitives;

namespace Zenterix.LiveInfoContainer.Ui
{
    public class SubscribeCheck : Button
    {
        public static readonly DependencyProperty IsSubscribedProperty =
            DependencyProperty.Register("IsSubscribed", typeof(bool), typeof(SubscribeCheck));

        public static readonly DependencyProperty IconProperty =
            DependencyProperty.Register("Icon", typeof(BitmapImage), typeof(SubscribeCheck));

        /// <summary>
        /// This class never chooses between Icon and CheckIcon itself.
        /// </summary>
        public static readonly DependencyProperty CheckIconProperty =
            DependencyProperty.Register("CheckIcon", typeof(BitmapImage), typeof(SubscribeCheck));

        public static readonly DependencyProperty sCountProperty =
            DependencyProperty.Register("sCount", typeof(string), typeof(SubscribeCheck));

        static SubscribeCheck()
        {
            // Makes WPF apply the style keyed by SubscribeCheck instead of Button's default.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SubscribeCheck), new FrameworkPropertyMetadata(typeof(SubscribeCheck)));
        }

        public bool IsSubscribed
        {
            get { return (bool)GetValue(IsSubscribedProperty); }
            set { SetValue(IsSubscribedProperty, value); }
        }

        public BitmapImage Icon
        {
            get { return (BitmapImage)GetValue(IconProperty); }
            set { SetValue(IconProperty, value); }
        }

        public BitmapImage CheckIcon
        {
            get { return (BitmapImage)GetValue(CheckIconProperty); }
            set { SetValue(CheckIconProperty, value); }
        }

        public string sCount
        {
            // Reads null until assigned; no default value is registered.
            get { return (string)GetValue(sCountProperty); }
            set { SetValue(sCountProperty, value); }
        }
    }
}
