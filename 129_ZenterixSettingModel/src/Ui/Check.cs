/*
 * A CheckBox subclass that adds four image slots (unchecked and checked, each with a hover
 * variant) and two tooltip strings as dependency properties, so a style or template can bind to
 * them. The static constructor points the control at a default style keyed by its own type.
 * Nothing in this class reads the values itself.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace Zenterix.SettingModel.Ui
{
    public class Check : CheckBox
    {
        /// <summary>
        /// The properties are registered without metadata, so each image and tooltip defaults to
        /// null until XAML or code sets it.
        /// </summary>
        public static readonly DependencyProperty IconProperty = DependencyProperty.Register(
        "Icon", typeof(BitmapImage), typeof(Check));

        public static readonly DependencyProperty HoverIconProperty = DependencyProperty.Register(
     "HoverIcon", typeof(BitmapImage), typeof(Check));

        public static readonly DependencyProperty CheckIconProperty = DependencyProperty.Register(
    "CheckIcon", typeof(BitmapImage), typeof(Check));

        public static readonly DependencyProperty CheckHoverIconProperty = DependencyProperty.Register(
   "CheckHoverIcon", typeof(BitmapImage), typeof(Check));

        public static readonly DependencyProperty UnCheckToolTipProperty = DependencyProperty.Register(
   "UnCheckToolTip", typeof(string), typeof(Check));

        public static readonly DependencyProperty CheckToolTipProperty = DependencyProperty.Register(
   "CheckToolTip", typeof(string), typeof(Check));

        static Check()
        { //默认样式
            // Without this override WPF would keep using the CheckBox style, and a template that
            // uses these properties would not be applied by default.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(Check),new FrameworkPropertyMetadata(typeof(Check)));
        }
        /// <summary>
        /// The CLR wrappers only forward to GetValue and SetValue, so bindings and styles that
        /// write the dependency property directly skip these setters.
        /// </summary>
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

        public BitmapImage CheckIcon
        {
            get => (BitmapImage)GetValue(CheckIconProperty);
            set => SetValue(CheckIconProperty, value);
        }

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
