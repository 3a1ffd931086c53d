/*
 * A Button subclass that adds two SolidColorBrush properties, Hover and Pushed, which a style
 * keyed by this type can read to recolour the button; nothing in the class itself reads them.
 */
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows;

namespace Zenterix.IM.Ui
{
    public class BrushButton : Button
    {
        public static readonly DependencyProperty HoverProperty;
        public static readonly DependencyProperty PushedProperty;

        /// <summary>
        /// Neither brush gets default metadata, so both read as null until a setter, style or
        /// binding supplies one.
        /// </summary>
        static BrushButton()
        {
            BrushButton.HoverProperty = DependencyProperty.Register("Hover", typeof (SolidColorBrush),
                                                                        typeof (BrushButton));
            BrushButton.PushedProperty = DependencyProperty.Register("Pushed", typeof (SolidColorBrush),
                                                                    typeof (BrushButton));
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof (BrushButton),
                                                                      new FrameworkPropertyMetadata(
                                                                          typeof (BrushButton)));
        }

        /// <summary>
        /// The getter and setter only forward to GetValue and SetValue; XAML and bindings write to
        /// the dependency property directly, so any logic added here would be skipped.
        /// </summary>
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
