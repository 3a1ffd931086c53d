/*
 * A radio button with two image slots and a text value, held as dependency properties and
 * registered in the static constructor, which also makes the framework look for a style keyed by
 * PannelRadio. As a RadioButton, checking one instance unchecks the others in its group.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace ZENROLIX.LocalUI
{
    public class PannelRadio : RadioButton
    {
        public static readonly DependencyProperty IconProperty;

        public static readonly DependencyProperty SelectIconProperty;

        public static readonly DependencyProperty ButtonTextProperty;

        static PannelRadio()
        {
            IconProperty = DependencyProperty.Register("Icon", typeof(ImageSource), typeof(PannelRadio));
            SelectIconProperty = DependencyProperty.Register("SelectIcon", typeof(ImageSource), typeof(PannelRadio));
            // With no metadata, ButtonText defaults to null, so a style that shows it gets no text
            // until a value is set.
            ButtonTextProperty = DependencyProperty.Register("ButtonText", typeof(string), typeof(PannelRadio));
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(PannelRadio), new FrameworkPropertyMetadata(typeof(PannelRadio)));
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

        /// <summary>
        /// SelectIcon is stored the same way as Icon, and nothing in this class switches between
        /// the two images.
        /// </summary>
        public ImageSource SelectIcon
        {
            get
            {
                return (ImageSource)GetValue(SelectIconProperty);
            }
            set
            {
                SetValue(SelectIconProperty, value);
            }
        }

        public string ButtonText
        {
            get
            {
                return (string)GetValue(ButtonTextProperty);
            }
            set
            {
                SetValue(ButtonTextProperty, value);
            }
        }
    }
}
