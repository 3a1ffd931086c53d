/*
 * Button subclass that gets a default style keyed to its own type and adds dependency properties
 * for the text's horizontal alignment and trimming. Neither property is registered with metadata,
 * so they start at the enums' zero values, Left and None.
 */
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.RoomRankView.Ui
{
    public class ButtonText : Button
    {
        static ButtonText()
        {
            // Without this override, the control would use the style keyed to the base Button.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ButtonText), new FrameworkPropertyMetadata(typeof(ButtonText)));
        }
        
        public static readonly DependencyProperty TextHorizontalAlignmenProperty = DependencyProperty.Register("TextHorizontalAlignmen", typeof(HorizontalAlignment), typeof(ButtonText));
        public HorizontalAlignment TextHorizontalAlignmen
        {
            get { return (HorizontalAlignment)GetValue(TextHorizontalAlignmenProperty); }
            set { SetValue(TextHorizontalAlignmenProperty, value); }
        }

        public static readonly DependencyProperty ButtonTextTrimmingProperty = DependencyProperty.Register("ButtonTextTrimming", typeof(TextTrimming), typeof(ButtonText));
        public TextTrimming ButtonTextTrimming
        {
            get { return (TextTrimming)GetValue(ButtonTextTrimmingProperty); }
            set { SetValue(ButtonTextTrimmingProperty, value); }
        }

    }
}
