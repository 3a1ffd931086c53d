/*
 * A button that adds a hover background brush and a border corner radius, both as dependency
 * properties for its own default style, which the static constructor keys to this type.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Zenterix.Login.Control
{
    public class LoginButton : Button    
    {
        /// <summary>
        /// Typed SolidColorBrush rather than Brush, so assigning a gradient or any other brush
        /// throws instead of being stored.
        /// </summary>
        public static readonly DependencyProperty HoverBackgroundProperty = DependencyProperty.Register("HoverBackground", typeof(SolidColorBrush), typeof(LoginButton));
        /// <summary>
        /// CornerRadius is a struct, so an unset value reads back as a zero radius on all four
        /// corners, never null.
        /// </summary>
        public static readonly DependencyProperty BorderCornerRadiusProperty = DependencyProperty.Register("BorderCornerRadius", typeof(CornerRadius), typeof(LoginButton));

        static LoginButton()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(LoginButton),
                                                        new FrameworkPropertyMetadata(typeof(LoginButton)));
        }

        public SolidColorBrush HoverBackground
        {
            get
            {
                return (SolidColorBrush)GetValue(HoverBackgroundProperty);
            }
            set
            {
                SetValue(HoverBackgroundProperty, value);
            }
        }

        public CornerRadius BorderCornerRadius
        {
            get
            {
                return (CornerRadius)GetValue(BorderCornerRadiusProperty);
            }
            set
            {
                SetValue(BorderCornerRadiusProperty, value);
            }
        }
    }
}
