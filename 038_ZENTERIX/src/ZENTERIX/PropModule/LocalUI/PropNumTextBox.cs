/*
 * Extends TextBox with watermark text, a watermark brush and a checked flag, held as dependency
 * properties for a style selected through the overridden default style key. No code here shows or
 * hides the watermark, so when it appears depends entirely on that template.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Zenterix.PropModule.LocalUI
{
    public class PropNumTextBox : TextBox
    {
        public static readonly DependencyProperty WaterMarkProperty;
        public static readonly DependencyProperty WaterForegroundProperty;
        /// <summary>
        /// Registered separately from PropNumItemCtrl's IsChecked; the same name is allowed because
        /// each registration has a different owner type, and the two identifiers are independent.
        /// </summary>
        public static readonly DependencyProperty IsCheckedProperty;

        static PropNumTextBox()
        {
            WaterMarkProperty = DependencyProperty.Register("WaterMark", typeof(string), typeof(PropNumTextBox));
            // Typed as Brush, so any brush kind is accepted; when unset it reads as null.
            WaterForegroundProperty = DependencyProperty.Register("WaterForeground", typeof(Brush), typeof(PropNumTextBox));
            IsCheckedProperty = DependencyProperty.Register("IsChecked", typeof(bool), typeof(PropNumTextBox));
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(PropNumTextBox), new FrameworkPropertyMetadata(typeof(PropNumTextBox)));
        }

        public string WaterMark
        {
            get
            {
                return (string)base.GetValue(WaterMarkProperty);
            }
            set
            {
                base.SetValue(WaterMarkProperty, value);
            }
        }

        public Brush WaterForeground
        {
            get
            {
                return (Brush)base.GetValue(WaterForegroundProperty);
            }
            set
            {
                base.SetValue(WaterForegroundProperty, value);
            }
        }

        public bool IsChecked
        {
            get
            {
                return (bool)base.GetValue(IsCheckedProperty);
            }
            set
            {
                base.SetValue(IsCheckedProperty, value);
            }
        }
    }
}
