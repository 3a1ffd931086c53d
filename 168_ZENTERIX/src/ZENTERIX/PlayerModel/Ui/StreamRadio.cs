/*
 * Radio button for switching clarity that uses a default style keyed to its own type. It adds a
 * TextMargin dependency property registered without metadata, so an unset value reads as a zero
 * Thickness.
 */
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.PlayerModel.Ui
{
    /// <summary>
    /// 清晰度切换单选按钮
    /// </summary>
    public class StreamRadio : RadioButton
    {
        /// <summary>
        /// 文字相对于容器的外边距
        /// </summary>
        public static readonly DependencyProperty TextMarginProperty =
            DependencyProperty.Register("TextMargin", typeof(Thickness), typeof(StreamRadio));

        /// <summary>
        /// Points the default-style lookup at this type, so the StreamRadio style is used instead
        /// of the inherited RadioButton one.
        /// </summary>
        static StreamRadio()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(StreamRadio), new FrameworkPropertyMetadata(typeof(StreamRadio)));
        }

        /// <summary>
        /// 文字相对于容器的外边距
        /// </summary>
        public Thickness TextMargin
        {
            get => (Thickness)GetValue(TextMarginProperty);
            set => SetValue(TextMarginProperty, value);
        }
    }
}
