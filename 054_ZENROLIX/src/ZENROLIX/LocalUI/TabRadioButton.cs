/*
 * A radio button used as a tab that exposes hover and pressed foreground brushes for its template
 * to bind to. The static constructor registers both properties and switches the default style key
 * to this type, so a style keyed by TabRadioButton supplies its look.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace ZENROLIX.LocalUI
{
    public class TabRadioButton : RadioButton
    {
        public static readonly DependencyProperty HoverForeBrushProperty; 
        public static readonly DependencyProperty PressForeBrushProperty;

        static TabRadioButton()
        {
            // No metadata is given, so both brushes default to null until set. Typing them as
            // SolidColorBrush rejects gradient or image brushes.
            HoverForeBrushProperty = DependencyProperty.Register("HoverForeBrush", typeof(SolidColorBrush), typeof(TabRadioButton));
            PressForeBrushProperty = DependencyProperty.Register("PressForeBrush", typeof(SolidColorBrush), typeof(TabRadioButton));

            DefaultStyleKeyProperty.OverrideMetadata(typeof(TabRadioButton), new FrameworkPropertyMetadata(typeof(TabRadioButton)));
        }

        public SolidColorBrush HoverForeBrush
        {
            // The cast only succeeds because registration limits stored values to SolidColorBrush
            // or null.
            get { return (SolidColorBrush)GetValue(HoverForeBrushProperty); }
            set { SetValue(HoverForeBrushProperty, value); }
        }

        public SolidColorBrush PressForeBrush
        {
            get { return (SolidColorBrush)GetValue(PressForeBrushProperty); }
            set { SetValue(PressForeBrushProperty, value); }
        }
    }
}
