/*
 * A radio button carrying a normal icon, a selected icon and a caption string as dependency
 * properties, with default style lookup keyed to this type. Group exclusivity and IsChecked
 * handling come unchanged from RadioButton, and nothing here switches between the two icons.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Zenterix.Login.Control
{
    public class PannelRadio : RadioButton    
    {
        /// <summary>
        /// Both icons are typed ImageSource, so any image type is accepted, unlike the
        /// BitmapImage-only icons of the other controls. Unset values read back as null.
        /// </summary>
        public static readonly DependencyProperty IconProperty = DependencyProperty.Register("Icon", typeof(ImageSource), typeof(PannelRadio));
        public static readonly DependencyProperty SelectIconProperty = DependencyProperty.Register("SelectIcon", typeof(ImageSource), typeof(PannelRadio));
        /// <summary>
        /// Kept apart from Content, so setting ButtonText leaves the radio button's Content
        /// untouched.
        /// </summary>
        public static readonly DependencyProperty ButtonTextProperty = DependencyProperty.Register("ButtonText", typeof(string), typeof(PannelRadio));

        static PannelRadio()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(PannelRadio),
                                                        new FrameworkPropertyMetadata(typeof(PannelRadio)));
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
