/*
 * A button with a plain image and a hover image held as dependency properties, while its content
 * stays free for text. Default style lookup is keyed to this type, so its own template applies
 * rather than Button's.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace Zenterix.Login.Control
{
    public class IconTextButton : Button
    {
        public static readonly DependencyProperty IconProperty = DependencyProperty.Register("Icon", typeof(BitmapImage), typeof(IconTextButton));
        /// <summary>
        /// Reusing the name HoverIcon from IconButton is allowed because each registration has a
        /// different owner type.
        /// </summary>
        public static readonly DependencyProperty HoverIconProperty = DependencyProperty.Register("HoverIcon", typeof(BitmapImage), typeof(IconTextButton));

        static IconTextButton()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(IconTextButton),
                                                        new FrameworkPropertyMetadata(typeof(IconTextButton)));
        }

        public BitmapImage Icon
        {
            get
            {
                // Returns null until a value has been set.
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
    }
}
