/*
 * Button subclass adding two SolidColorBrush dependency properties, Hover and Pushed, which
 * styles, bindings or code can set; the static constructor points WPF's default style lookup at
 * BrushButton instead of Button, so a theme style keyed on this type applies.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace ZENROLIX.LocalUI
{
    public class BrushButton : Button
    {
        static BrushButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(BrushButton), new FrameworkPropertyMetadata(typeof(BrushButton)));
        }

        /// <summary>
        /// Registered without metadata, so both brushes read null until something sets them.
        /// </summary>
        public static readonly DependencyProperty HoverProperty =
           DependencyProperty.Register("Hover", typeof(SolidColorBrush), typeof(BrushButton));
        public static readonly DependencyProperty PushedProperty =
           DependencyProperty.Register("Pushed", typeof(SolidColorBrush), typeof(BrushButton));

        public SolidColorBrush Hover
        {
            get { return (SolidColorBrush)GetValue(HoverProperty); }
            set { SetValue(HoverProperty, value); }
        }
        public SolidColorBrush Pushed
        {
            get { return (SolidColorBrush)GetValue(PushedProperty); }
            set { SetValue(PushedProperty, value); }
        }
    }
}
