/*
 * A WPF button that exposes two icon slots and a hover brush as dependency properties, so a
 * control template can bind to them. The first slot has a bitmap, width and height. The second
 * slot adds a visibility. The class draws nothing itself: the static constructor redirects the
 * default style key, so the control's look comes from a style keyed to this type.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;


namespace Zenterix.SettingModel.Ui
{
    public class SettingItemCtrl : Button
    {
        /// <summary>
        /// Registered without metadata, so Icon defaults to null and IconWidth and IconHeight
        /// default to 0 until set. No change callbacks exist.
        /// </summary>
        public static readonly DependencyProperty IconProperty = DependencyProperty.Register("Icon", typeof(BitmapImage), typeof(SettingItemCtrl));
        public static readonly DependencyProperty IconWidthProperty = DependencyProperty.Register("IconWidth", typeof(int), typeof(SettingItemCtrl));
        public static readonly DependencyProperty IconHeightProperty = DependencyProperty.Register("IconHeight", typeof(int), typeof(SettingItemCtrl));
        /// <summary>
        /// These wrappers only forward to GetValue and SetValue. XAML and bindings go to the
        /// property system directly, so logic added in a wrapper would not run for them.
        /// </summary>
        public BitmapImage Icon
        {
            get { return (BitmapImage)GetValue(IconProperty); }
            set { SetValue(IconProperty, value); }
        }

        public int IconWidth
        {
            get { return (int)GetValue(IconWidthProperty); }
            set { SetValue(IconWidthProperty, value); }
        }

        public int IconHeight
        {
            get { return (int)GetValue(IconHeightProperty); }
            set { SetValue(IconHeightProperty, value); }
        }

        public static readonly DependencyProperty ThirdIconProperty = DependencyProperty.Register("ThirdIcon", typeof(BitmapImage), typeof(SettingItemCtrl));
        public static readonly DependencyProperty ThirdIconWidthProperty = DependencyProperty.Register("ThirdIconWidth", typeof(int), typeof(SettingItemCtrl));
        public static readonly DependencyProperty ThirdIconHeightProperty = DependencyProperty.Register("ThirdIconHeight", typeof(int), typeof(SettingItemCtrl));
        /// <summary>
        /// With no metadata, this defaults to Visible, the enum's zero value. The third icon
        /// therefore shows unless it is set to Hidden or Collapsed.
        /// </summary>
        public static readonly DependencyProperty ThirdIconVisibilityProperty = DependencyProperty.Register("ThirdIconVisibility", typeof(Visibility), typeof(SettingItemCtrl));

        public BitmapImage ThirdIcon
        {
            get { return (BitmapImage)GetValue(ThirdIconProperty); }
            set { SetValue(ThirdIconProperty, value); }
        }

        public int ThirdIconWidth
        {
            get { return (int)GetValue(ThirdIconWidthProperty); }
            set { SetValue(ThirdIconWidthProperty, value); }
        }

        public int ThirdIconHeight
        {
            get { return (int)GetValue(ThirdIconHeightProperty); }
            set { SetValue(ThirdIconHeightProperty, value); }
        }

        public Visibility ThirdIconVisibility
        {
            get { return (Visibility)GetValue(ThirdIconVisibilityProperty); }
            set { SetValue(ThirdIconVisibilityProperty, value); }
        }

        /// <summary>
        /// Defaults to null until a brush is assigned.
        /// </summary>
        public static readonly DependencyProperty HoverBackgroundProperty = DependencyProperty.Register("HoverBackground", typeof(SolidColorBrush), typeof(SettingItemCtrl));

        public SolidColorBrush HoverBackground
        {
            get { return (SolidColorBrush)GetValue(HoverBackgroundProperty); }
            set { SetValue(HoverBackgroundProperty, value); }
        }

        static SettingItemCtrl()
        {
            // Without this override, the control would use the Button style and ignore these
            // properties.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SettingItemCtrl), new FrameworkPropertyMetadata(typeof(SettingItemCtrl)));
        }
    }
}
