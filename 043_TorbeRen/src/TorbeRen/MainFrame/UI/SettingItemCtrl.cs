/*
 * Defines a Button subclass whose extra dependency properties hold a main icon, a second icon with
 * its own size and visibility, and a hover brush, for a control template to bind to. The static
 * constructor points WPF at a default style keyed by this type. The class itself only stores these
 * values and does not draw them.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Windows.Media;


namespace TorbeRen.MainFrame.UI
{
    public  class SettingItemCtrl : Button
    {
        /// <summary>
        /// Registered with no metadata, so the defaults come from the types. Both BitmapImage icons
        /// and the hover brush default to null, and the four size properties default to 0.
        /// ThirdIconVisibility defaults to Visible, the first Visibility value.
        /// </summary>
        public static readonly DependencyProperty IconProperty =
            DependencyProperty.Register("Icon", typeof(BitmapImage), typeof(SettingItemCtrl));
        public static readonly DependencyProperty IconWidthProperty =
            DependencyProperty.Register("IconWidth", typeof(int), typeof(SettingItemCtrl));
        public static readonly DependencyProperty IconHeightProperty =
            DependencyProperty.Register("IconHeight", typeof(int), typeof(SettingItemCtrl));
        public static readonly DependencyProperty ThirdIconProperty =
            DependencyProperty.Register("ThirdIcon", typeof(BitmapImage), typeof(SettingItemCtrl));
        public static readonly DependencyProperty ThirdIconWidthProperty =
            DependencyProperty.Register("ThirdIconWidth", typeof(int), typeof(SettingItemCtrl));
        public static readonly DependencyProperty ThirdIconHeightProperty =
            DependencyProperty.Register("ThirdIconHeight", typeof(int), typeof(SettingItemCtrl));
        public static readonly DependencyProperty ThirdIconVisibilityProperty =
           DependencyProperty.Register("ThirdIconVisibility", typeof(Visibility), typeof(SettingItemCtrl));
        public static readonly DependencyProperty HoverBackgroundProperty =
            DependencyProperty.Register("HoverBackground", typeof(SolidColorBrush), typeof(SettingItemCtrl));

        static SettingItemCtrl()
        {
            // Without this override the control would pick up the plain Button style, which does
            // not use the properties below.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SettingItemCtrl), new FrameworkPropertyMetadata(typeof(SettingItemCtrl)));
        }

        public BitmapImage Icon
        {
            // Each wrapper only casts GetValue, so an unset size property reads 0 and an unset
            // icon reads null.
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
            // Reads Visible unless a caller sets Collapsed or Hidden, because no other default is
            // registered.
            get { return (Visibility)GetValue(ThirdIconVisibilityProperty); }
            set { SetValue(ThirdIconVisibilityProperty, value); }
        }
        public SolidColorBrush HoverBackground
        {
            get { return (SolidColorBrush)GetValue(HoverBackgroundProperty); }
            set { SetValue(HoverBackgroundProperty, value); }
        }
    }
}
