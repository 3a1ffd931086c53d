/*
 * A WPF Button subclass that adds three bitmap dependency properties: a normal icon, an image for
 * mouse hover and an image for the pressed state. The static constructor sets the default style
 * key to this type, so the theme style keyed by IconButton supplies the template. The properties
 * only hold the images; which one is shown is left to that style.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace Zenterix.WatchFrame.GiftWorldBanner.Ui
{
    public class IconButton : Button
    {
        /// <summary>
        /// Defines the always-visible image. No default value or change callback is registered, so
        /// the property is null until it is set.
        /// </summary>
        public static readonly DependencyProperty IconProperty =
            DependencyProperty.Register("Icon", typeof(BitmapImage), typeof(IconButton));
        /// <summary>
        /// 鼠标悬浮时显示的图片
        /// </summary>
        public static readonly DependencyProperty HoverIconProperty =
            DependencyProperty.Register("HoverIcon", typeof(BitmapImage), typeof(IconButton));
        /// <summary>
        /// 鼠标按下时显示的图片
        /// </summary>
        public static readonly DependencyProperty PushIconProperty =
            DependencyProperty.Register("PushIcon", typeof(BitmapImage), typeof(IconButton));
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


        static IconButton()
        {
            // Without this override the control keeps Button's default style, and a template bound
            // to these icon properties is never picked up.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(IconButton),
                 new FrameworkPropertyMetadata(typeof(IconButton)));
        }
    }
}
