/*
 * A CheckBox that stores four images (plain, hover, checked and checked-hover) and two tooltip
 * texts for the unchecked and checked states, all as dependency properties. The static constructor
 * registers them and redirects the default style lookup to a HyCheckBox style. Picking which image
 * or text to show for the current state is left to that style's template.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Zenterix.RoomExtra.GambleView.Ui
{
    public class HyCheckBox : CheckBox
    {
        /// <summary>
        /// These fields are assigned in the static constructor rather than inline. Each registered
        /// name must match its CLR wrapper, for example Icon for IconProperty, or XAML setters and
        /// bindings will not find the property.
        /// </summary>
        public static readonly DependencyProperty IconProperty;
        public static readonly DependencyProperty HoverIconProperty;
        public static readonly DependencyProperty CheckIconProperty;
        public static readonly DependencyProperty CheckHoverIconProperty;

        /// <summary>
        /// The tooltip properties are plain strings. Nothing in this class copies either one into
        /// the control's ToolTip property.
        /// </summary>
        public static readonly DependencyProperty UnCheckToolTipProperty;
        public static readonly DependencyProperty CheckToolTipProperty;

        /// <summary>
        /// All six are registered with no metadata, so each starts null and no change callback
        /// runs. The final call makes WPF look for a style keyed on HyCheckBox.
        /// </summary>
        static HyCheckBox()
        {
            IconProperty = DependencyProperty.Register("Icon", typeof(System.Windows.Media.Imaging.BitmapImage), typeof(HyCheckBox));
            HoverIconProperty = DependencyProperty.Register("HoverIcon", typeof(System.Windows.Media.Imaging.BitmapImage), typeof(HyCheckBox));
            CheckIconProperty = DependencyProperty.Register("CheckIcon", typeof(System.Windows.Media.Imaging.BitmapImage), typeof(HyCheckBox));
            CheckHoverIconProperty = DependencyProperty.Register("CheckHoverIcon", typeof(System.Windows.Media.Imaging.BitmapImage), typeof(HyCheckBox));

            UnCheckToolTipProperty = DependencyProperty.Register("UnCheckToolTip", typeof(string), typeof(HyCheckBox));
            CheckToolTipProperty = DependencyProperty.Register("CheckToolTip", typeof(string), typeof(HyCheckBox));

            DefaultStyleKeyProperty.OverrideMetadata(typeof(HyCheckBox), new FrameworkPropertyMetadata(typeof(HyCheckBox)));
        }

        /// <summary>
        /// XAML and bindings write through SetValue directly and skip this wrapper, so any logic
        /// added here would not run for them.
        /// </summary>
        public System.Windows.Media.Imaging.BitmapImage Icon
        {
            get { return (System.Windows.Media.Imaging.BitmapImage)GetValue(IconProperty); }
            set { SetValue(IconProperty, value); }
        }

        public System.Windows.Media.Imaging.BitmapImage HoverIcon
        {
            get { return (System.Windows.Media.Imaging.BitmapImage)GetValue(HoverIconProperty); }
            set { SetValue(HoverIconProperty, value); }
        }

        public System.Windows.Media.Imaging.BitmapImage CheckIcon
        {
            get { return (System.Windows.Media.Imaging.BitmapImage)GetValue(CheckIconProperty); }
            set { SetValue(CheckIconProperty, value); }
        }

        public System.Windows.Media.Imaging.BitmapImage CheckHoverIcon
        {
            get { return (System.Windows.Media.Imaging.BitmapImage)GetValue(CheckHoverIconProperty); }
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
