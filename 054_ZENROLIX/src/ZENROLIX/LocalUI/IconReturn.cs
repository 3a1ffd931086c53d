/*
 * A radio button that stores three images, named for normal, hover and pressed looks, as
 * dependency properties registered in the static constructor. Overriding the default style key
 * makes the framework look up a style keyed by IconReturn instead of RadioButton's. As a
 * RadioButton, checking one instance unchecks the others in its group.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace ZENROLIX.LocalUI
{
    public class IconReturn : RadioButton
    {
        public static readonly DependencyProperty IconProperty;

        public static readonly DependencyProperty HoverIconProperty;

        public static readonly DependencyProperty PushIconProperty;

        static IconReturn()
        {
            // No metadata is passed, so each image starts as null until it is set in markup or
            // code.
            IconProperty = DependencyProperty.Register("Icon", typeof(ImageSource), typeof(IconReturn));
            HoverIconProperty = DependencyProperty.Register("HoverIcon", typeof(ImageSource), typeof(IconReturn));
            PushIconProperty = DependencyProperty.Register("PushIcon", typeof(ImageSource), typeof(IconReturn));
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(IconReturn), new FrameworkPropertyMetadata(typeof(IconReturn)));
        }

        public ImageSource Icon
        {
            get
            {
                return (ImageSource)GetValue(IconProperty);
            }
            set
            {
                SetValue(IconProperty, value);
            }
        }

        public ImageSource HoverIcon
        {
            get
            {
                return (ImageSource)GetValue(HoverIconProperty);
            }
            set
            {
                SetValue(HoverIconProperty, value);
            }
        }

        public ImageSource PushIcon
        {
            get
            {
                return (ImageSource)GetValue(PushIconProperty);
            }
            set
            {
                SetValue(PushIconProperty, value);
            }
        }
    }
}
