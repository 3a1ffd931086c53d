/*
 * A Button with four image properties, one for each visual state its name suggests, for a style to
 * read; the class itself has no logic that switches between them.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace Zenterix.ViewFrame.HomePageEx.UI
{
    public class IconButton : Button
    {
        /// <summary>
        /// Makes WPF look up the default style keyed by IconButton instead of Button's.
        /// </summary>
        static IconButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(IconButton), new FrameworkPropertyMetadata(typeof(IconButton)));
        }

        /// <summary>
        /// All four are registered without metadata, so each starts as null and runs no change
        /// callback. Because they are typed BitmapImage, SetValue rejects other ImageSource kinds
        /// such as a DrawingImage.
        /// </summary>
        public static readonly DependencyProperty IconProperty = DependencyProperty.Register("Icon", typeof(BitmapImage), typeof(IconButton));
        public static readonly DependencyProperty HoverIconProperty = DependencyProperty.Register("HoverIcon", typeof(BitmapImage), typeof(IconButton));
        public static readonly DependencyProperty PushIconProperty = DependencyProperty.Register("PushIcon", typeof(BitmapImage), typeof(IconButton));
        public static readonly DependencyProperty DisableIconProperty = DependencyProperty.Register("DisableIcon", typeof(BitmapImage), typeof(IconButton));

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

        public BitmapImage DisableIcon
        {
            get { return (BitmapImage)GetValue(DisableIconProperty); }
            set { SetValue(DisableIconProperty, value); }
        }
    }
}
