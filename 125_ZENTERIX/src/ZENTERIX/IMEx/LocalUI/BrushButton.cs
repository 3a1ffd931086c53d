/*
 * A Button subclass that carries two extra brushes, Hover and Pushed, as dependency properties so
 * a control template can bind to them for the mouse-over and pressed states. The class itself
 * applies neither brush. The static constructor makes WPF look up a default style keyed by
 * BrushButton.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Zenterix.IMEx.LocalUI
{
    public class BrushButton :Button
    {
        /// <summary>
        /// Neither brush has a default value, so a template binding to them gets null until one is
        /// set.
        /// </summary>
        public static readonly DependencyProperty HoverProperty = DependencyProperty.Register(
            "Hover",
            typeof(SolidColorBrush),
            typeof(BrushButton));

        public static readonly DependencyProperty PushedProperty = DependencyProperty.Register(
            "Pushed",
            typeof(SolidColorBrush),
            typeof(BrushButton));

        static BrushButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(BrushButton), new FrameworkPropertyMetadata(typeof(BrushButton)));
        }

        public SolidColorBrush Hover { get { return (SolidColorBrush)GetValue(HoverProperty); } set { SetValue(HoverProperty, value); } }
        public SolidColorBrush Pushed { get { return (SolidColorBrush)GetValue(PushedProperty); } set { SetValue(PushedProperty, value); } }
    }
}
