/*
 * A RadioButton subclass that adds foreground brushes for the mouse-over and pressed states as
 * dependency properties, so a style keyed by this type can change the text colour; several in one
 * group behave as mutually exclusive choices.
 */
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows;

namespace Zenterix.IM.Ui
{
    public class TabRadioButton : RadioButton
    {
        public static readonly DependencyProperty HoverForeBrushProperty;
        public static readonly DependencyProperty PressForeBrushProperty;

        /// <summary>
        /// Both brushes are registered without defaults and read as null until set, so a style that
        /// binds them should not assume they are present.
        /// </summary>
        static TabRadioButton()
        {
            TabRadioButton.HoverForeBrushProperty = DependencyProperty.Register("HoverForeBrush",
                                                                                 typeof (SolidColorBrush),
                                                                                 typeof (TabRadioButton));
            TabRadioButton.PressForeBrushProperty = DependencyProperty.Register("PressForeBrush",
                                                                                 typeof (SolidColorBrush),
                                                                                 typeof (TabRadioButton));
            // Replaces the standard RadioButton look with whichever style targets TabRadioButton.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof (TabRadioButton),
                                                                      new FrameworkPropertyMetadata(
                                                                          typeof (TabRadioButton)));
        }

        /// <summary>
        /// The property is typed SolidColorBrush rather than Brush, so a gradient or image brush
        /// cannot be assigned; SetValue rejects values of the wrong type.
        /// </summary>
        public SolidColorBrush HoverForeBrush
        {
            get { return (SolidColorBrush) base.GetValue(HoverForeBrushProperty); }
            set { base.SetValue(HoverForeBrushProperty, value); }
        }

        public SolidColorBrush PressForeBrush
        {
            get { return (SolidColorBrush) base.GetValue(PressForeBrushProperty); }
            set { base.SetValue(PressForeBrushProperty, value); }
        }
    }
}
