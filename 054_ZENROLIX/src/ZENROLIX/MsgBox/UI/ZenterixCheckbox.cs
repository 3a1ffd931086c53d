/*
 * CheckBox subclass that adds image and tooltip dependency properties for its checked, unchecked
 * and hover states, for a style template to bind to. The static constructor overrides
 * DefaultStyleKey so that WPF looks up a default style keyed by ZenterixCheckbox rather than the
 * stock CheckBox style. Without such a style in the theme resources the control renders with no
 * template. Nothing in the class reads these properties itself, so the style or its triggers
 * decide which icon and tooltip appear.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
namespace ZENROLIX.MsgBox.UI
{
    public class ZenterixCheckbox : CheckBox
    {
        #region 注册依赖项
        public BitmapImage Icon
        {
            get { return (BitmapImage)GetValue(IconProperty); }
            set { this.SetValue(IconProperty, value); }
        }
        /// <summary>
        /// Registered without metadata, so the default value is null and setting it has no effect
        /// on layout unless a template uses it.
        /// </summary>
        public static readonly DependencyProperty IconProperty = DependencyProperty.Register("Icon", typeof(BitmapImage), typeof(ZenterixCheckbox));

        public BitmapImage HoverIcon
        {
            get { return (BitmapImage)GetValue(HoverIconProperty); }
            set { this.SetValue(HoverIconProperty, value); }
        }
        public static readonly DependencyProperty HoverIconProperty = DependencyProperty.Register("HoverIcon", typeof(BitmapImage), typeof(ZenterixCheckbox));

        public BitmapImage CheckIcon
        {
            get { return (BitmapImage)GetValue(CheckIconProperty); }
            set { this.SetValue(CheckIconProperty, value); }
        }
        public static readonly DependencyProperty CheckIconProperty = DependencyProperty.Register("CheckIcon", typeof(BitmapImage), typeof(ZenterixCheckbox));


        public BitmapImage CheckHoverIcon
        {
            get { return (BitmapImage)GetValue(CheckHoverIconProperty); }
            set { this.SetValue(CheckHoverIconProperty, value); }
        }
        public static readonly DependencyProperty CheckHoverIconProperty = DependencyProperty.Register("CheckHoverIcon", typeof(BitmapImage), typeof(ZenterixCheckbox));

        public string UnCheckToolTip
        {
            get { return (string)GetValue(UnCheckToolTipProperty); }
            set { this.SetValue(UnCheckToolTipProperty, value); }
        }
        /// <summary>
        /// Nothing in this class switches ToolTip between UnCheckToolTip and CheckToolTip; only a
        /// style or trigger that reads them can.
        /// </summary>
        public static readonly DependencyProperty UnCheckToolTipProperty = DependencyProperty.Register("UnCheckToolTip", typeof(string), typeof(ZenterixCheckbox));

        public string CheckToolTip
        {
            get { return (string)GetValue(CheckToolTipProperty); }
            set { this.SetValue(CheckToolTipProperty, value); }
        }
        public static readonly DependencyProperty CheckToolTipProperty = DependencyProperty.Register("CheckToolTip", typeof(string), typeof(ZenterixCheckbox));
        #endregion

        static ZenterixCheckbox()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ZenterixCheckbox), new FrameworkPropertyMetadata(typeof(ZenterixCheckbox)));
        }
    }
}
