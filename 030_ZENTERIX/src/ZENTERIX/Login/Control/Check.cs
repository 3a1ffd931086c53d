/*
 * Extends the standard check box with image and tooltip slots for its template: four pictures
 * cover the unchecked and checked states, each plain and hovered, plus one tooltip text per check
 * state. The static constructor points default style lookup at this type. Each CLR property is a
 * thin wrapper over its registered dependency property, so values set in code, in XAML, by binding
 * or by a style all land in the same store.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace Zenterix.Login.Control
{
    public class Check : CheckBox
    {
        /// <summary>
        /// Registered without metadata, so an unset icon reads back as null. The name string must
        /// match the wrapper property name for XAML and bindings to find it.
        /// </summary>
        public static readonly DependencyProperty IconProperty = DependencyProperty.Register("Icon", typeof(BitmapImage), typeof(Check));
        public static readonly DependencyProperty HoverIconProperty = DependencyProperty.Register("HoverIcon", typeof(BitmapImage), typeof(Check));
        public static readonly DependencyProperty CheckIconProperty = DependencyProperty.Register("CheckIcon", typeof(BitmapImage), typeof(Check));
        public static readonly DependencyProperty CheckHoverIconProperty = DependencyProperty.Register("CheckHoverIcon", typeof(BitmapImage), typeof(Check));

        /// <summary>
        /// Nothing in this class reads either tooltip or switches between them when IsChecked
        /// changes.
        /// </summary>
        public static readonly DependencyProperty UnCheckToolTipProperty = DependencyProperty.Register("UnCheckToolTip", typeof(string), typeof(Check));
        public static readonly DependencyProperty CheckToolTipProperty = DependencyProperty.Register("CheckToolTip", typeof(string), typeof(Check));
         
        static Check()
        {
            // Without this override the control would take the base CheckBox template, which binds
            // none of these properties. With it, WPF looks for a style keyed by typeof(Check).
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(Check),
                                                        new FrameworkPropertyMetadata(typeof(Check)));
        }

        public BitmapImage Icon
        {
            get
            {
                // The registration makes SetValue reject anything that is not a BitmapImage, so
                // this cast can only see a BitmapImage or null.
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

        public BitmapImage CheckIcon
        {
            get
            {
                return (BitmapImage)GetValue(CheckIconProperty);
            }
            set
            {
                SetValue(CheckIconProperty, value);
            }
        }

        public BitmapImage CheckHoverIcon
        {
            get
            {
                return (BitmapImage)GetValue(CheckHoverIconProperty);
            }
            set
            {
                SetValue(CheckHoverIconProperty, value);
            }
        }
        
        public string UnCheckToolTip
        {
            get
            {
                return (string)GetValue(UnCheckToolTipProperty);
            }
            set
            {
                SetValue(UnCheckToolTipProperty, value);
            }
        }

        public string CheckToolTip
        {
            get
            {
                return (string)GetValue(CheckToolTipProperty);
            }
            set
            {
                SetValue(CheckToolTipProperty, value);
            }
        }
    }
}
