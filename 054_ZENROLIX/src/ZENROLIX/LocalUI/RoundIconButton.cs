/*
 * A button with a single Icon image dependency property, where the static constructor registers it
 * and redirects default-style lookup to RoundIconButton so the button gets a style of its own
 * rather than Button's.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace ZENROLIX.LocalUI
{
    public class RoundIconButton : Button
    {
        public static readonly DependencyProperty IconProperty;

        static RoundIconButton()
        {
            IconProperty = DependencyProperty.Register("Icon", typeof(ImageSource), typeof(RoundIconButton));
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(RoundIconButton), new FrameworkPropertyMetadata(typeof(RoundIconButton)));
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
    }
}
