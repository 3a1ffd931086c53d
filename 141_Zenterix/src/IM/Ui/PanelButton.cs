/*
 * A Button subclass combining an Icon image with Hover and Pushed SolidColorBrush properties, so a
 * style keyed to PanelButton can draw an icon and recolour the button on mouse-over and press.
 * These properties are registered separately from the same-named ones on BrushButton, so a value
 * set on one class is never seen by the other.
 */
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows;

namespace Zenterix.IM.Ui
{
    public class PanelButton : Button
    {
        public static readonly DependencyProperty IconProperty;
        public static readonly DependencyProperty HoverProperty;
        public static readonly DependencyProperty PushedProperty;

        /// <summary>
        /// None of the three has a default value, so each reads as null until a setter, style or
        /// binding supplies one.
        /// </summary>
        static PanelButton()
        {
            PanelButton.IconProperty = DependencyProperty.Register("Icon", typeof (ImageSource), typeof (PanelButton));
            PanelButton.HoverProperty = DependencyProperty.Register("Hover", typeof (SolidColorBrush),
                                                                     typeof (PanelButton));
            PanelButton.PushedProperty = DependencyProperty.Register("Pushed", typeof (SolidColorBrush),
                                                                      typeof (PanelButton));
            // Ties the control's look to a style keyed by PanelButton rather than to the standard
            // Button style.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof (PanelButton),
                                                                      new FrameworkPropertyMetadata(
                                                                          typeof (PanelButton)));
        }

        public ImageSource Icon
        {
            get { return (ImageSource) base.GetValue(IconProperty); }
            set { base.SetValue(IconProperty, value); }
        }

        public SolidColorBrush Hover
        {
            get { return (SolidColorBrush) base.GetValue(HoverProperty); }
            set { base.SetValue(HoverProperty, value); }
        }

        public SolidColorBrush Pushed
        {
            get { return (SolidColorBrush) base.GetValue(PushedProperty); }
            set { base.SetValue(PushedProperty, value); }
        }
    }
}
