/*
 * A CheckBox subclass that adds three dependency properties: Text, HoverForeground and
 * BorderCornerRadius. Its control template can bind to them. The static constructor registers the
 * properties and sets the default style key to this type, so WPF looks up a style keyed by
 * AccompanyCheckItem instead of using the plain CheckBox style.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Zenterix.JiaoYouRoom.UI
{
    internal class AccompanyCheckItem : CheckBox
    {
        public static readonly DependencyProperty TextProperty;
        public static readonly DependencyProperty HoverForegroundProperty;
        public static readonly DependencyProperty BorderCornerRadiusProperty;

        /// <summary>
        /// The properties are registered without metadata, so their defaults are null for Text and
        /// HoverForeground and a zero CornerRadius for BorderCornerRadius.
        /// </summary>
        static AccompanyCheckItem()
        {
            TextProperty = DependencyProperty.Register("Text", typeof(string), typeof(AccompanyCheckItem));
            HoverForegroundProperty = DependencyProperty.Register("HoverForeground", typeof(SolidColorBrush), typeof(AccompanyCheckItem));
            BorderCornerRadiusProperty = DependencyProperty.Register("BorderCornerRadius", typeof(CornerRadius), typeof(AccompanyCheckItem));
            // If no style keyed by this type is found, the control gets no template and renders
            // nothing.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(AccompanyCheckItem), new FrameworkPropertyMetadata(typeof(AccompanyCheckItem)));
        }

        /// <summary>
        /// Bindings and XAML setters call SetValue directly and bypass these wrappers, so logic
        /// added to a setter would not run for them.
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
                // This unboxing cannot meet null, because the default value is a zero CornerRadius
                // struct.
                return (CornerRadius)GetValue(BorderCornerRadiusProperty);
            }
            set
            {
                SetValue(BorderCornerRadiusProperty, value);
            }
        }
    }
}
