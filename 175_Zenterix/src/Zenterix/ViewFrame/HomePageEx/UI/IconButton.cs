/*
 * Button that holds four bitmap slots (normal, hover, pressed and disabled) as dependency
 * properties that a style can bind to. The class sets no defaults and registers no change
 * callbacks. Each slot therefore stays null until it is assigned, and the class itself never reads
 * them.
 */
using System.Windows;
using System.Windows.Media.Imaging;
using System.Windows.Controls.Primitives;
using System.Windows.Controls;

namespace Zenterix.ViewFrame.HomePageEx.UI
{
    public class IconButton : Button
    {
        static IconButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(IconButton), new FrameworkPropertyMetadata(typeof(IconButton)));
        }

        /// <summary>
        /// Typed as BitmapImage rather than ImageSource, so only bitmaps can be assigned, not
        /// drawings or other image sources.
        /// </summary>
        public static readonly DependencyProperty IconProperty = DependencyProperty.Register("Icon", typeof(BitmapImage), typeof(IconButton));
        public BitmapImage Icon
        {
            get
            {
                return (BitmapImage)GetValue(IconProperty);
            }
            set
            {
                SetValue(IconProperty, value);
            }
        }

        public static readonly DependencyProperty HoverIconProperty = DependencyProperty.Register("HoverIcon", typeof(BitmapImage), typeof(IconButton));
        public BitmapImage HoverIcon
        {
            get
            {
                return (BitmapImage)GetValue(HoverIconProperty);
            }
            set
            {
                SetValue(HoverIconProperty, value);
            }
        }

        public static readonly DependencyProperty PushIconProperty = DependencyProperty.Register("PushIcon", typeof(BitmapImage), typeof(IconButton));
        public BitmapImage PushIcon
        {
            get
            {
                return (BitmapImage)GetValue(PushIconProperty);
            }
            set
            {
                SetValue(PushIconProperty, value);
            }
        }

        /// <summary>
        /// Defaults to null like the other three slots; this class does not substitute Icon when it
        /// is unset.
        /// </summary>
        public static readonly DependencyProperty DisableIconProperty = DependencyProperty.Register("DisableIcon", typeof(BitmapImage), typeof(IconButton));
        public BitmapImage DisableIcon
        {
            get
            {
                return (BitmapImage)GetValue(DisableIconProperty);
            }
            set
            {
                SetValue(DisableIconProperty, value);
            }
        }
    }
}
