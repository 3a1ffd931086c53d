/*
 * Button subclass exposing a horizontal alignment and a text trimming mode as dependency
 * properties for a theme template to bind to. The static constructor registers both and points the
 * default style key at this type, so WPF resolves a style keyed by ButtonText rather than
 * Button's.
 */
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.JiaoYouOrder.UI
{
    public class ButtonText : Button
    {
        static ButtonText()
        {

            // No metadata is given, so an unset property reads as the enum's zero value: Left and
            // None.
            TextHorizontalAlignmenProperty = DependencyProperty.Register("TextHorizontalAlignmen", typeof(HorizontalAlignment), typeof(ButtonText));
            ButtonTextTrimmingProperty = DependencyProperty.Register("ButtonTextTrimming", typeof(TextTrimming), typeof(ButtonText));

            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(ButtonText), new FrameworkPropertyMetadata(typeof(ButtonText)));

        }

        public static readonly DependencyProperty TextHorizontalAlignmenProperty;

        public HorizontalAlignment TextHorizontalAlignmen
        {
            get { return (HorizontalAlignment)GetValue(TextHorizontalAlignmenProperty); }
            set { SetValue(TextHorizontalAlignmenProperty, value); }
        }

        public static readonly DependencyProperty ButtonTextTrimmingProperty;

        public TextTrimming ButtonTextTrimming
        {
            get { return (TextTrimming)GetValue(ButtonTextTrimmingProperty); }
            set { SetValue(ButtonTextTrimmingProperty, value); }
        }
    }
}
