/*
 * RadioButton subclass that adds a TextMargin dependency property. Its static constructor points
 * the default style key at StreamRadio, so WPF applies a style keyed to this type.
 */
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.WatchFrame.Ui
{
    public class StreamRadio : RadioButton
    {
        /// <summary>
        /// Registered without metadata, so TextMargin defaults to a zero Thickness and has no
        /// change callback.
        /// </summary>
        public static readonly DependencyProperty TextMarginProperty =
            DependencyProperty.Register("TextMargin", typeof(Thickness), typeof(StreamRadio));

        static StreamRadio()
        {
            DefaultStyleKeyProperty.OverrideMetadata(
                typeof(StreamRadio),
                new FrameworkPropertyMetadata(typeof (StreamRadio)));
        }

        public Thickness TextMargin
        {
            get { return (Thickness)GetValue(TextMarginProperty); }
            set { SetValue(TextMarginProperty, value); }
        }

    }
}
