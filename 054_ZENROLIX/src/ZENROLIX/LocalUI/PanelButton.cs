/*
 * A button that stores an image plus two brushes, named for hover and pressed, as dependency
 * properties. The static constructor registers all three and redirects default-style lookup to
 * PanelButton, and the class itself only stores and returns the values.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace ZENROLIX.LocalUI
{
    public class PanelButton : Button
    {
        public static readonly DependencyProperty IconProperty;

        public static readonly DependencyProperty HoverProperty;

        public static readonly DependencyProperty PushedProperty;

        static PanelButton()
        {
            IconProperty = DependencyProperty.Register("Icon", typeof(ImageSource), typeof(PanelButton));
            // These are registered as SolidColorBrush, not Brush, so SetValue rejects a gradient
            // or image brush for Hover and Pushed with an exception.
            HoverProperty = DependencyProperty.Register("Hover", typeof(SolidColorBrush), typeof(PanelButton));
            PushedProperty = DependencyProperty.Register("Pushed", typeof(SolidColorBrush), typeof(PanelButton));
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(PanelButton), new FrameworkPropertyMetadata(typeof(PanelButton)));
        }

        public ImageSource Icon
        {
            get
            {
                return (ImageSource)GetValue(IconProperty);
            }
            // XAML and bindings call SetValue directly rather than this setter, so logic added
            // here would not run for values set from markup.
            set
            {
                SetValue(IconProperty, value);
            }
        }

        public SolidColorBrush Hover
        {
            get
            {
                return (SolidColorBrush)GetValue(HoverProperty);
            }
            set
            {
                SetValue(HoverProperty, value);
            }
        }

        public SolidColorBrush Pushed
        {
            get
            {
                return (SolidColorBrush)GetValue(PushedProperty);
            }
            set
            {
                SetValue(PushedProperty, value);
            }
        }
    }
}
