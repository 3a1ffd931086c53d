/*
 * A CheckBox subclass that adds bindable icon and tooltip values for each checked state. The
 * static constructor makes WPF look up a default style keyed to this type rather than CheckBox's,
 * so the control's look comes from that style. The six dependency properties only store values,
 * all defaulting to null. Nothing in this class reads them, so they take effect only through a
 * style or template that binds to them.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace BelvaTra.MsgBoxAgent.UI
{
    public class ZenterixCheckbox : CheckBox
    {
        static ZenterixCheckbox()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ZenterixCheckbox), new FrameworkPropertyMetadata(typeof(ZenterixCheckbox)));
        }

        /// <summary>
        /// Registered without metadata, so the default is null and a change invokes no callback.
        /// </summary>
        public static readonly DependencyProperty IconProperty = DependencyProperty.Register("Icon", typeof(BitmapImage), typeof(ZenterixCheckbox));
        public BitmapImage Icon
        {
            get { return (BitmapImage)GetValue(IconProperty); }
            set { SetValue(IconProperty, value); }
        }
        public static readonly DependencyProperty HoverIconProperty = DependencyProperty.Register("HoverIcon", typeof(BitmapImage), typeof(ZenterixCheckbox));
        public BitmapImage HoverIcon
        {
            get { return (BitmapImage)GetValue(HoverIconProperty); }
            set { SetValue(HoverIconProperty, value); }
        }
        public static readonly DependencyProperty CheckIconProperty = DependencyProperty.Register("CheckIcon", typeof(BitmapImage), typeof(ZenterixCheckbox));
        public BitmapImage CheckIcon
        {
            get { return (BitmapImage)GetValue(CheckIconProperty); }
            set { SetValue(CheckIconProperty, value); }
        }
        public static readonly DependencyProperty CheckHoverIconProperty = DependencyProperty.Register("CheckHoverIcon", typeof(BitmapImage), typeof(ZenterixCheckbox));
        public BitmapImage CheckHoverIcon
        {
            get { return (BitmapImage)GetValue(CheckHoverIconProperty); }
            set { SetValue(CheckHoverIconProperty, value); }
        }

        /// <summary>
        /// The tooltip strings, like the icons, are not applied by this class, and setting them
        /// changes nothing unless a style uses them.
        /// </summary>
        public static readonly DependencyProperty UnCheckToolTipProperty = DependencyProperty.Register("UnCheckToolTip", typeof(string), typeof(ZenterixCheckbox));
        public string UnCheckToolTip
        {
            get { return (string)GetValue(UnCheckToolTipProperty); }
            set { SetValue(UnCheckToolTipProperty, value); }
        }
        public static readonly DependencyProperty CheckToolTipProperty = DependencyProperty.Register("CheckToolTip", typeof(string), typeof(ZenterixCheckbox));
        public string CheckToolTip
        {
            get { return (string)GetValue(CheckToolTipProperty); }
            set { SetValue(CheckToolTipProperty, value); }
        }
    }
}
