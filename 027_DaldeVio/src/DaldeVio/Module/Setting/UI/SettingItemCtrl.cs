/*
 * A Button subclass that carries extra icon, hover-colour and label-size values for a settings
 * menu entry as dependency properties, so XAML and styles can bind or set them. None of the
 * registrations supplies metadata, so unset double values read as 0.0 and unset image or brush
 * values read as null. The CLR properties only wrap GetValue and SetValue, which means a binding
 * or style setter that bypasses them still takes effect. The static constructor ties the control's
 * look to a style keyed by this type rather than Button's.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace DaldeVio.Module.Setting.UI
{
    public class SettingItemCtrl : Button
    {
        /// <summary>
        /// With no metadata, an Icon that no style or XAML sets stays null.
        /// </summary>
        public static readonly DependencyProperty IconProperty = DependencyProperty.Register("Icon",
            typeof(BitmapImage), typeof(SettingItemCtrl));

        public static readonly DependencyProperty IconHoverProperty = DependencyProperty.Register("IconHover",
            typeof(BitmapImage), typeof(SettingItemCtrl));

        /// <summary>
        /// Width and height have no default, so an entry that sets neither reads 0.0 for both.
        /// </summary>
        public static readonly DependencyProperty IconWidthProperty = DependencyProperty.Register("IconWidth",
            typeof(double), typeof(SettingItemCtrl));

        public static readonly DependencyProperty IconHeightProperty = DependencyProperty.Register("IconHeight",
            typeof(double), typeof(SettingItemCtrl));

        public static readonly DependencyProperty HoverBackgroundProperty = DependencyProperty.Register(
            "HoverBackground", typeof(SolidColorBrush), typeof(SettingItemCtrl));

        public static readonly DependencyProperty HoverForegroundProperty = DependencyProperty.Register(
            "HoverForeground", typeof(SolidColorBrush), typeof(SettingItemCtrl));

        public static readonly DependencyProperty LabelFontSizeProperty =
            DependencyProperty.Register("LabelFontSize", typeof(double), typeof(SettingItemCtrl));

        /// <summary>
        /// Overriding DefaultStyleKey makes WPF look up an implicit theme style keyed by
        /// SettingItemCtrl instead of Button's; without such a style the control has no template to
        /// render.
        /// </summary>
        static SettingItemCtrl()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SettingItemCtrl),
                new FrameworkPropertyMetadata(typeof(SettingItemCtrl)));
        }

        public BitmapImage Icon
        {
            get => (BitmapImage) GetValue(IconProperty);
            set => SetValue(IconProperty, value);
        }

        public BitmapImage IconHover
        {
            get => (BitmapImage) GetValue(IconHoverProperty);
            set => SetValue(IconHoverProperty, value);
        }

        public double IconWidth
        {
            get => (double) GetValue(IconWidthProperty);
            set => SetValue(IconWidthProperty, value);
        }

        public double IconHeight
        {
            get => (double) GetValue(IconHeightProperty);
            set => SetValue(IconHeightProperty, value);
        }

        public SolidColorBrush HoverBackground
        {
            get => (SolidColorBrush) GetValue(HoverBackgroundProperty);
            set => SetValue(HoverBackgroundProperty, value);
        }

        public SolidColorBrush HoverForeground
        {
            get => (SolidColorBrush) GetValue(HoverForegroundProperty);
            set => SetValue(HoverForegroundProperty, value);
        }

        public double LabelFontSize
        {
            get => (double) GetValue(LabelFontSizeProperty);
            set => SetValue(LabelFontSizeProperty, value);
        }
    }
}
