/*
 * A button that carries three images, for its plain, hovered and pressed looks, stored as
 * dependency properties so a style or binding can supply and read them. The static constructor
 * points default style lookup at this type, and the class holds no logic of its own.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace Zenterix.Login.Control
{
    public class IconButton : Button    
    {
        public static readonly DependencyProperty IconProperty = DependencyProperty.Register("Icon", typeof(BitmapImage), typeof(IconButton));
        public static readonly DependencyProperty HoverIconProperty = DependencyProperty.Register("HoverIcon", typeof(BitmapImage), typeof(IconButton));
        /// <summary>
        /// Each icon is null until set; nothing here falls back from PushIcon or HoverIcon to Icon.
        /// </summary>
        public static readonly DependencyProperty PushIconProperty = DependencyProperty.Register("PushIcon", typeof(BitmapImage), typeof(IconButton));

        static IconButton()
        {
            // Keys the default style to IconButton instead of Button, which lets its own template
            // use these icons.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(IconButton),
                                                        new FrameworkPropertyMetadata(typeof(IconButton)));
        }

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
    }
}
