/*
 * A Button subclass that adds a text alignment and a text trimming mode as dependency properties.
 * It sets its default style key to its own type, so WPF uses a theme style keyed on ButtonText.
 * Neither property has any effect unless that style's template binds to it.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Zenterix.JiaoYou.UI
{
    public class ButtonText : Button
    {
        /// <summary>
        /// Both are registered without metadata, so each starts at its enum's zero value:
        /// HorizontalAlignment.Left and TextTrimming.None.
        /// </summary>
        public static readonly DependencyProperty TextHorizontalAlignmenProperty = DependencyProperty.Register("TextHorizontalAlignmen", typeof(HorizontalAlignment), typeof(ButtonText));
        public static readonly DependencyProperty ButtonTextTrimmingProperty = DependencyProperty.Register("ButtonTextTrimming", typeof(TextTrimming), typeof(ButtonText));
        public HorizontalAlignment TextHorizontalAlignmen
        {
            get { return (HorizontalAlignment)GetValue(TextHorizontalAlignmenProperty); }
            set { SetValue(TextHorizontalAlignmenProperty, value); }
        }
        public TextTrimming ButtonTextTrimming
        {
            get { return (TextTrimming)GetValue(ButtonTextTrimmingProperty); }
            set { SetValue(ButtonTextTrimmingProperty, value); }
        }
        static ButtonText()
        {
            // Without this override the control keeps Button's style key and renders with the
            // plain Button template.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(ButtonText), new FrameworkPropertyMetadata(typeof(ButtonText)));
        }
    }
}
