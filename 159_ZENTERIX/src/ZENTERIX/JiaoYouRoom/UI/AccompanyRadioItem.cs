/*
 * A RadioButton subclass exposing Text, HoverForeground and BorderCornerRadius as dependency
 * properties for its template. The static constructor registers them and redirects the default
 * style key to this type, so its look comes from a style keyed by AccompanyRadioItem. Grouping and
 * checking behaviour stay as RadioButton provides them.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Zenterix.JiaoYouRoom.UI
{
    internal class AccompanyRadioItem : RadioButton
    {
        public static readonly DependencyProperty TextProperty;
        public static readonly DependencyProperty HoverForegroundProperty;
        public static readonly DependencyProperty BorderCornerRadiusProperty;

        /// <summary>
        /// This runs once per type. Registering the same property name again for this owner would
        /// throw.
        /// </summary>
        static AccompanyRadioItem()
        {
            TextProperty = DependencyProperty.Register("Text", typeof(string), typeof(AccompanyRadioItem));
            HoverForegroundProperty = DependencyProperty.Register("HoverForeground", typeof(SolidColorBrush), typeof(AccompanyRadioItem));
            BorderCornerRadiusProperty = DependencyProperty.Register("BorderCornerRadius", typeof(CornerRadius), typeof(AccompanyRadioItem));
            // Without a style keyed by this type in the theme resources, the button has no
            // template and stays invisible.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(AccompanyRadioItem), new FrameworkPropertyMetadata(typeof(AccompanyRadioItem)));
        }

        /// <summary>
        /// These wrappers are plain GetValue/SetValue. WPF bindings skip them, so put any change
        /// logic in property metadata instead.
        /// </summary>
        public string Text
        {
            get
            {
                return (string)GetValue(TextProperty);
            }
            set
            {
                SetValue(TextProperty, value);
            }
        }

        public SolidColorBrush HoverForeground
        {
            get
            {
                return (SolidColorBrush)GetValue(HoverForegroundProperty);
            }
            set
            {
                SetValue(HoverForegroundProperty, value);
            }
        }

        public CornerRadius BorderCornerRadius
        {
            get
            {
                // No metadata means the value is a zero CornerRadius until something sets it. It
                // is never null.
                return (CornerRadius)GetValue(BorderCornerRadiusProperty);
            }
            set
            {
                SetValue(BorderCornerRadiusProperty, value);
            }
        }
    }
}
