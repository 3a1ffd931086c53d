/*
 * A CheckBox subclass that adds four image slots, for the normal, hover, checked and checked-hover
 * looks, and two tooltip strings. All of them are dependency properties, so styles, triggers and
 * bindings can set them. Beyond registering them, the class only directs WPF to a default style
 * keyed to this type.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace BelvaTra.MsgBox.Ui
{
    public class ZenterixCheckBox : CheckBox
    {
        /// <summary>
        /// Registered without metadata, so each of these properties starts as null until XAML or
        /// code sets it.
        /// </summary>
        public static readonly DependencyProperty IconProperty = 
            DependencyProperty.Register("Icon", typeof(BitmapImage), typeof(ZenterixCheckBox));
        public static readonly DependencyProperty HoverIconProperty =
            DependencyProperty.Register("HoverIcon", typeof(BitmapImage), typeof(ZenterixCheckBox));
        public static readonly DependencyProperty CheckIconProperty =
            DependencyProperty.Register("CheckIcon", typeof(BitmapImage), typeof(ZenterixCheckBox));
        public static readonly DependencyProperty CheckHoverIconProperty =
            DependencyProperty.Register("CheckHoverIcon", typeof(BitmapImage), typeof(ZenterixCheckBox));
        public static readonly DependencyProperty UnCheckToolTipProperty =
            DependencyProperty.Register("UnCheckToolTip", typeof(string), typeof(ZenterixCheckBox));
        public static readonly DependencyProperty CheckToolTipProperty =
            DependencyProperty.Register("CheckToolTip", typeof(string), typeof(ZenterixCheckBox));

        /// <summary>
        /// These wrappers only forward to GetValue and SetValue. XAML and bindings set the
        /// dependency property directly, so code added to a wrapper would not run for them.
        /// </summary>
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

        /// <summary>
        /// Overriding DefaultStyleKey makes WPF look for a theme style keyed to ZenterixCheckBox
        /// instead of CheckBox's. Without it, the control would take the plain CheckBox look.
        /// </summary>
        static ZenterixCheckBox()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ZenterixCheckBox), new FrameworkPropertyMetadata(typeof(ZenterixCheckBox)));
        }
    }
}
