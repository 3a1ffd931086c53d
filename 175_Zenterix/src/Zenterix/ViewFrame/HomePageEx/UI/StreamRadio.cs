/*
 * Radio button that adds one bindable TextMargin value and points WPF at a default style keyed on
 * this type.
 */
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Controls;

namespace Zenterix.ViewFrame.HomePageEx.UI
{
    public class StreamRadio : RadioButton
    {
        static StreamRadio()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(StreamRadio), new FrameworkPropertyMetadata(typeof(StreamRadio)));
        }

        /// <summary>
        /// Registered without metadata, so an unset TextMargin is a Thickness of zero on all four
        /// sides.
        /// </summary>
        public static readonly DependencyProperty TextMarginProperty = DependencyProperty.Register("TextMargin", typeof(Thickness), typeof(StreamRadio));
        public Thickness TextMargin
        {
            get
            {
                return (Thickness)GetValue(TextMarginProperty);
            }
            set
            {
                SetValue(TextMarginProperty, value);
            }
        }
    }
}
