/*
 * Extends CheckBox with bitmap dependency properties for four looks (unchecked, unchecked-hover,
 * checked and checked-hover) and a tooltip string for each checked state, all for a style template
 * to bind to. The static constructor keys the default style to IconCheck, so that style is used
 * instead of CheckBox's. The class itself has no logic that picks an icon or tooltip from
 * IsChecked or hover state; it only stores the values.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace Zenterix.MiniVideo.Ui
{
    public class IconCheck : CheckBox
    {
        public static readonly DependencyProperty IconProperty =
       DependencyProperty.Register("Icon", typeof(BitmapImage), typeof(IconCheck));

        public static readonly DependencyProperty HoverIconProperty =
            DependencyProperty.Register("HoverIcon", typeof(BitmapImage), typeof(IconCheck));

        public static readonly DependencyProperty CheckIconProperty =
          DependencyProperty.Register("CheckIcon", typeof(BitmapImage), typeof(IconCheck));

        public static readonly DependencyProperty CheckHoverIconProperty =
            DependencyProperty.Register("CheckHoverIcon", typeof(BitmapImage), typeof(IconCheck));

        /// <summary>
        /// The tooltip properties are plain strings registered without a default, so an unset one
        /// reads as null.
        /// </summary>
        public static readonly DependencyProperty UnCheckToolTipProperty =
         DependencyProperty.Register("UnCheckToolTip", typeof(string), typeof(IconCheck));

        public static readonly DependencyProperty CheckToolTipProperty =
         DependencyProperty.Register("CheckToolTip", typeof(string), typeof(IconCheck));

        /// <summary>
        /// This is the same style-key override as in IconButton. Without it WPF would use
        /// CheckBox's default style, and these properties would have no effect on the look.
        /// </summary>
        static IconCheck()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(IconCheck),
                    new FrameworkPropertyMetadata(typeof(IconCheck)));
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

        public BitmapImage CheckIcon
        {
            get { return (BitmapImage)GetValue(CheckIconProperty); }
            set { SetValue(CheckIconProperty, value); }
        }

        public BitmapImage CheckHoverIcon
        {
            get { return (BitmapImage)GetValue(CheckHoverIconProperty); }
            set { SetValue(CheckHoverIconProperty, value); }
        }

        public string UnCheckToolTip
        {
            get { return (string)GetValue(UnCheckToolTipProperty); }
            set { SetValue(UnCheckToolTipProperty, value); }
        }
        public string CheckToolTip
        {
            get { return (string)GetValue(CheckToolTipProperty); }
            set { SetValue(CheckToolTipProperty, value); }
        }
    }
}
