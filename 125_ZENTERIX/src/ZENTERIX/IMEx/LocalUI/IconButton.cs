/*
 * A Button that carries three image dependency properties (normal, hover and pressed icons) for a
 * control style to display. The class only stores the images and has no code of its own that swaps
 * them on hover or press.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Zenterix.IMEx.LocalUI
{
    public class IconButton : Button
    {
        /// <summary>
        /// The property is registered without metadata, so this icon and the other two default to
        /// null until they are set or bound.
        /// </summary>
        public static readonly DependencyProperty IconProperty = DependencyProperty.Register("Icon", typeof(ImageSource), typeof(IconButton));
        public ImageSource Icon
        {
            get
            {
                return (ImageSource)
                GetValue(IconProperty);
            }
            set
            {
                SetValue(IconProperty, value);
            }
        }

        public static readonly DependencyProperty HoverIconProperty = DependencyProperty.Register("HoverIcon", typeof(ImageSource), typeof(IconButton));
        public ImageSource HoverIcon
        {
            get
            {
                return (ImageSource)
                GetValue(HoverIconProperty);
            }
            set
            {
                SetValue(HoverIconProperty, value);
            }
        }

        public static readonly DependencyProperty PushIconProperty = DependencyProperty.Register("PushIcon", typeof(ImageSource), typeof(IconButton));
        public ImageSource PushIcon
        {
            get
            {
                return (ImageSource)
                GetValue(PushIconProperty);
            }
            set
            {
                SetValue(PushIconProperty, value);
            }
        }

        static IconButton()
        {
            // Makes WPF look up a default style keyed by IconButton instead of using Button's. Any
            // template that shows the three icons must therefore come from a style keyed by this
            // type.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(IconButton), new FrameworkPropertyMetadata(typeof(IconButton)));
        }
    }
}
