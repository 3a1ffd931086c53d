/*
 * CheckBox that stores four images, covering the unchecked and checked states each with a hover
 * variant, plus one tooltip string per state. Like the sibling controls it only holds values.
 * Swapping images or tooltips by IsChecked and mouse-over is left to the template or triggers
 * bound to these properties. The static constructor redirects the default style lookup to
 * HyCheckBox.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace Zenterix.WatchFrame.GambleView.Ui
{
    public class HyCheckBox : CheckBox
    {
        public BitmapImage Icon
        {
            get { return (BitmapImage)GetValue(IconProperty); }
            set { SetValue(IconProperty, value); }
        }

        /// <summary>
        /// Every image property here is registered without metadata, so an unset image reads as
        /// null and the template must cope with a missing source.
        /// </summary>
        public static readonly DependencyProperty IconProperty =
            DependencyProperty.Register("Icon", typeof(BitmapImage), typeof(HyCheckBox));

        public BitmapImage HoverIcon
        {
            get { return (BitmapImage)GetValue(HoverIconProperty); }
            set { SetValue(HoverIconProperty, value); }
        }

        public static readonly DependencyProperty HoverIconProperty =
            DependencyProperty.Register("HoverIcon", typeof(BitmapImage), typeof(HyCheckBox));

        public BitmapImage CheckIcon
        {
            get { return (BitmapImage)GetValue(CheckIconProperty); }
            set { SetValue(CheckIconProperty, value); }
        }

        public static readonly DependencyProperty CheckIconProperty =
            DependencyProperty.Register("CheckIcon", typeof(BitmapImage), typeof(HyCheckBox));

        public BitmapImage CheckHoverIcon
        {
            get { return (BitmapImage)GetValue(CheckHoverIconProperty); }
            set { SetValue(CheckHoverIconProperty, value); }
        }

        public static readonly DependencyProperty CheckHoverIconProperty =
            DependencyProperty.Register("CheckHoverIcon", typeof(BitmapImage), typeof(HyCheckBox));

        #region 两种状态提示语
        /// <summary>
        /// Nothing in this class copies these strings into ToolTip, so choosing one by IsChecked
        /// happens in the style.
        /// </summary>
        public string UnCheckToolTip
        {
            get { return (string)GetValue(UnCheckToolTipProperty); }
            set { SetValue(UnCheckToolTipProperty, value); }
        }

        /// <summary>
        /// Registered with typeof(string) and no metadata, so an unset tooltip reads as null rather
        /// than an empty string.
        /// </summary>
        public static readonly DependencyProperty UnCheckToolTipProperty =
            DependencyProperty.Register("UnCheckToolTip", typeof(string), typeof(HyCheckBox));

        public string CheckToolTip
        {
            get { return (string)GetValue(CheckToolTipProperty); }
            set { SetValue(CheckToolTipProperty, value); }
        }

        public static readonly DependencyProperty CheckToolTipProperty =
            DependencyProperty.Register("CheckToolTip", typeof(string), typeof(HyCheckBox));
        #endregion

        static HyCheckBox()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(HyCheckBox), new FrameworkPropertyMetadata(typeof(HyCheckBox)));
        }
    }
}
