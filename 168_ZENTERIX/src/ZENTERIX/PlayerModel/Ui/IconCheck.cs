using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;


namespace Zenterix.PlayerModel.Ui
{
    /// <summary>
    /// IconCheckBox.
    /// </summary>
    /// <seealso cref="System.Windows.Controls.CheckBox" />
    public class IconCheck : CheckBox
    {


        /// DependencyProperty as the backing store for Icon.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty IconProperty =
            DependencyProperty.Register("Icon", typeof(BitmapImage), typeof(IconCheck));

        /// DependencyProperty as the backing store for HoverIcon.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty HoverIconProperty =
            DependencyProperty.Register("HoverIcon", typeof(BitmapImage), typeof(IconCheck));

        /// DependencyProperty as the backing store for CheckIcon.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty CheckIconProperty =
            DependencyProperty.Register("CheckIcon", typeof(BitmapImage), typeof(IconCheck));

        /// DependencyProperty as the backing store for CheckHoverIcon.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty CheckHoverIconProperty =
            DependencyProperty.Register("CheckHoverIcon", typeof(BitmapImage), typeof(IconCheck));

        /// <summary>
        /// Nothing in this class reads this. Any tooltip switch by check state has to come from the
        /// control's style.
        /// </summary>
        public static readonly DependencyProperty UnCheckToolTipProperty =
            DependencyProperty.Register("UnCheckToolTip", typeof(string), typeof(IconCheck));

        /// <summary>
        /// Checked-state counterpart of UnCheckToolTip, also unused by this class itself.
        /// </summary>
        public static readonly DependencyProperty CheckToolTipProperty =
            DependencyProperty.Register("CheckToolTip", typeof(string), typeof(IconCheck));

        /// <summary>
        /// Initializes the <see cref="IconCheck"/> class.
        /// </summary>
        static IconCheck()
        {
            // Makes WPF look up a default style keyed on IconCheck instead of CheckBox. Without it
            // the four icons are never shown.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(IconCheck),
                new FrameworkPropertyMetadata(typeof(IconCheck)));
        }
        /// <summary>
        /// 普通图标
        /// </summary>
        /// <value>The icon.</value>
        public BitmapImage Icon
        {
            // None of the icon properties registers a default, so an unset icon reads as null.
            get => (BitmapImage)GetValue(IconProperty);
            set => SetValue(IconProperty, value);
        }

        /// <summary>
        /// 悬停图标
        /// </summary>
        /// <value>The hover icon.</value>
        public BitmapImage HoverIcon
        {
            get => (BitmapImage)GetValue(HoverIconProperty);
            set => SetValue(HoverIconProperty, value);
        }
        /// <summary>
        /// 选中图标
        /// </summary>
        /// <value>The check icon.</value>
        public BitmapImage CheckIcon
        {
            get => (BitmapImage)GetValue(CheckIconProperty);
            set => SetValue(CheckIconProperty, value);
        }
        /// <summary>
        /// 选中悬停图标
        /// </summary>
        /// <value>The check hover icon.</value>
        public BitmapImage CheckHoverIcon
        {
            get => (BitmapImage)GetValue(CheckHoverIconProperty);
            set => SetValue(CheckHoverIconProperty, value);
        }
        public string UnCheckToolTip
        {
            get => (string)GetValue(UnCheckToolTipProperty);
            set => SetValue(UnCheckToolTipProperty, value);
        }
        public string CheckToolTip
        {
            get => (string)GetValue(CheckToolTipProperty);
            set => SetValue(CheckToolTipProperty, value);
        }
    }
}
