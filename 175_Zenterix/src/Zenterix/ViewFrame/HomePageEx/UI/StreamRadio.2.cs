/*
 * A radio button that adds a TextMargin property for its style to read and sends default style
 * lookup to this type.
 */
using System.Windows.Controls;
using System.Windows;

namespace Zenterix.ViewFrame.HomePageEx.UI
{
    public class StreamRadio : RadioButton
    {
        /// <summary>
        /// Registered without metadata, so an unset TextMargin is a Thickness of zero on all four
        /// sides.
        /// </summary>
        public static readonly DependencyProperty TextMarginProperty = DependencyProperty.Register("TextMargin", typeof(Thickness), typeof(StreamRadio));

        public Thickness TextMargin
        {
            get { return (Thickness)GetValue(TextMarginProperty); }
            set { SetValue(TextMarginProperty, value); }
        }

        static StreamRadio()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(StreamRadio), new FrameworkPropertyMetadata(typeof(StreamRadio)));
        }
    }
}
