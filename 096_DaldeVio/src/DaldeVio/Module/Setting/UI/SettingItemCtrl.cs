/*
 * A WPF button that adds dependency properties for a normal and hover icon, icon size, hover
 * brushes and label font size. It points default style lookup at its own type, so its look comes
 * from a style keyed by this class. The class itself reads none of these properties. They take
 * effect only through a style or template that binds to them.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace DaldeVio.Module.Setting.UI
{
    public class SettingItemCtrl : Button
    {
        static SettingItemCtrl()
        {
            // Overriding the default style key makes WPF look up an implicit style keyed by
            // SettingItemCtrl instead of Button. Without it, the control would render as a plain
            // button and ignore its extra properties.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SettingItemCtrl),
                new FrameworkPropertyMetadata(typeof(SettingItemCtrl)));
        }

        /// <summary>
        /// None of these registrations supply metadata, so an unset image or brush property reads
        /// as null.
        /// </summary>
        public static readonly DependencyProperty IconProperty =
            DependencyProperty.Register(nameof(Icon), typeof(BitmapImage), typeof(SettingItemCtrl));

        public static readonly DependencyProperty IconHoverProperty =
            DependencyProperty.Register(nameof(IconHover), typeof(BitmapImage), typeof(SettingItemCtrl));

        /// <summary>
        /// An unset double property here, such as IconWidth, IconHeight or LabelFontSize, reads as
        /// 0.0.
        /// </summary>
        public static readonly DependencyProperty IconWidthProperty =
            DependencyProperty.Register(nameof(IconWidth), typeof(double), typeof(SettingItemCtrl));

        public static readonly DependencyProperty IconHeightProperty =
            DependencyProperty.Register(nameof(IconHeight), typeof(double), typeof(SettingItemCtrl));

        public static readonly DependencyProperty HoverBackgroundProperty =
            DependencyProperty.Register(nameof(HoverBackground), typeof(SolidColorBrush), typeof(SettingItemCtrl));

        public static readonly DependencyProperty HoverForegroundProperty =
            DependencyProperty.Register(nameof(HoverForeground), typeof(SolidColorBrush), typeof(SettingItemCtrl));

        public static readonly DependencyProperty LabelFontSizeProperty =
            DependencyProperty.Register(nameof(LabelFontSize), typeof(double), typeof(SettingItemCtrl));

        /// <summary>
        /// These wrappers only forward to GetValue and SetValue. XAML bindings and styles set the
        /// dependency property directly, so any logic added inside a wrapper would not run for
        /// them.
        /// </summary>
        public BitmapImage Icon
        {
            get => (BitmapImage)GetValue(IconProperty);
            set => SetValue(IconProperty, value);
        }

        public BitmapImage IconHover
        {
            get => (BitmapImage)GetValue(IconHoverProperty);
            set => SetValue(IconHoverProperty, value);
        }

        public double IconWidth
        {
            get => (double)GetValue(IconWidthProperty);
            set => SetValue(IconWidthProperty, value);
        }

        public double IconHeight
        {
            get => (double)GetValue(IconHeightProperty);
            set => SetValue(IconHeightProperty, value);
        }

        public SolidColorBrush HoverBackground
        {
            get => (SolidColorBrush)GetValue(HoverBackgroundProperty);
            set => SetValue(HoverBackgroundProperty, value);
        }

        public SolidColorBrush HoverForeground
        {
            get => (SolidColorBrush)GetValue(HoverForegroundProperty);
            set => SetValue(HoverForegroundProperty, value);
        }

        public double LabelFontSize
        {
            get => (double)GetValue(LabelFontSizeProperty);
            set => SetValue(LabelFontSizeProperty, value);
        }
    }
}
