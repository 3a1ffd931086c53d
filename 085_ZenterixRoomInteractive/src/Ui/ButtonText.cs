/*
 * A Button with two extra dependency properties, text alignment and text trimming, for a custom
 * template to read. The static constructor points DefaultStyleKey at this type, so WPF looks for a
 * style keyed by ButtonText rather than the standard Button style.
 */
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.RoomInteractive.Ui
{
    /// <summary>
    /// 带文本的按钮（按钮可自定义template）
    /// </summary>
    public class ButtonText : Button
    {
        static ButtonText()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(ButtonText), new FrameworkPropertyMetadata(typeof(ButtonText)));
        }

        public HorizontalAlignment TextHorizontalAlignmen
        {
            get { return (HorizontalAlignment)GetValue(TextHorizontalAlignmenProperty); }
            set { SetValue(TextHorizontalAlignmenProperty, value); }
        }

        /// <summary>
        /// Registered without metadata, so this defaults to HorizontalAlignment.Left.
        /// ButtonTextTrimming likewise defaults to TextTrimming.None.
        /// </summary>
        public static readonly DependencyProperty TextHorizontalAlignmenProperty = DependencyProperty.Register("TextHorizontalAlignmen", typeof(HorizontalAlignment), typeof(ButtonText));

        public TextTrimming ButtonTextTrimming
        {
            get { return (TextTrimming)GetValue(ButtonTextTrimmingProperty); }
            set { SetValue(ButtonTextTrimmingProperty, value); }
        }

        public static readonly DependencyProperty ButtonTextTrimmingProperty = DependencyProperty.Register("ButtonTextTrimming", typeof(TextTrimming), typeof(ButtonText));
    }
}
