/*
 * A Button subclass that carries four bitmap slots (normal, hover, pressed and disabled icons) as
 * dependency properties for styles and bindings to read. The static constructor registers them and
 * points DefaultStyleKey at IconButton, so a style keyed to this type supplies the look. The class
 * itself holds no drawing or state logic.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace Zenterix.WatchFrame.TreasureMap.UI
{
    public class IconButton : Button
    {
        public static readonly DependencyProperty IconProperty;
        public static readonly DependencyProperty HoverIconProperty;
        public static readonly DependencyProperty PushIconProperty;
        public static readonly DependencyProperty DisIconProperty;
        static IconButton()
        {
            IconProperty = DependencyProperty.Register("Icon", typeof(BitmapImage), typeof(IconButton));
            HoverIconProperty = DependencyProperty.Register("HoverIcon", typeof(BitmapImage), typeof(IconButton));
            PushIconProperty = DependencyProperty.Register("PushIcon", typeof(BitmapImage), typeof(IconButton));
            DisIconProperty = DependencyProperty.Register("DisIcon", typeof(BitmapImage), typeof(IconButton));
            DefaultStyleKeyProperty.OverrideMetadata(typeof(IconButton), new FrameworkPropertyMetadata(typeof(IconButton)));

        }
        /// <summary>
        /// Icon, HoverIcon and PushIcon have CLR wrappers. DisIcon is reachable only through
        /// DisIconProperty with GetValue, SetValue or a binding.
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
        public BitmapImage PushIcon
        {
            get { return (BitmapImage)GetValue(PushIconProperty); }
            set { SetValue(PushIconProperty, value); }
        }
    }

}
