/*
 * Button subclass that exposes three image dependency properties, Icon, HoverIcon and PushIcon,
 * for its style to show in the normal, hover and pressed states. The static constructor points the
 * default style key at IconButton so WPF looks up a theme style keyed by this type. The properties
 * are typed as BitmapImage, so other ImageSource kinds cannot be assigned.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace Zenterix.WatchFrame.EmojiView.Ui
{
    public class IconButton : Button
    {
        /// <summary>
        /// Registered without metadata, so each icon is null until XAML or code sets it.
        /// </summary>
        public static readonly DependencyProperty IconProperty = DependencyProperty.Register("Icon",
            typeof(BitmapImage), typeof(IconButton));

        public static readonly DependencyProperty HoverIconProperty = DependencyProperty.Register("HoverIcon",
           typeof(BitmapImage), typeof(IconButton));

        public static readonly DependencyProperty PushIconProperty = DependencyProperty.Register("PushIcon",
           typeof(BitmapImage), typeof(IconButton));

        static IconButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(IconButton),
                 new FrameworkPropertyMetadata(typeof(IconButton)));
        }

        /// <summary>
        /// These wrappers only forward to the dependency properties; bindings bypass them.
        /// </summary>
        public BitmapImage Icon
        {
            get { return (BitmapImage)this.GetValue(IconProperty); }
            set { this.SetValue(IconProperty, value); }
        }
        public BitmapImage HoverIcon
        {
            get { return (BitmapImage)this.GetValue(HoverIconProperty); }
            set { this.SetValue(HoverIconProperty, value); }
        }
        public BitmapImage PushIcon
        {
            get { return (BitmapImage)this.GetValue(PushIconProperty); }
            set { this.SetValue(PushIconProperty, value); }
        }
    }
}
