/*
 * TextBox subclass that adds WaterMark, WaterForeground and IsChecked dependency properties for
 * its style to bind to; it has no logic beyond registering them in the static constructor.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Zenterix.AngleLive.Module.PropBar.LocalUI
{
    public class PropNumTextBox : TextBox
    {
        public string WaterMark
        {
            get { return (string)GetValue(WaterMarkProperty); }
            set { SetValue(WaterMarkProperty, value); }
        }

        public Brush WaterForeground
        {
            get { return (Brush)GetValue(WaterForegroundProperty); }
            set { SetValue(WaterForegroundProperty, value); }
        }

        public bool IsChecked
        {
            get { return (bool)GetValue(IsCheckedProperty); }
            set { SetValue(IsCheckedProperty, value); }
        }


        public static readonly DependencyProperty WaterMarkProperty;
        public static readonly DependencyProperty WaterForegroundProperty;
        public static readonly DependencyProperty IsCheckedProperty;

        static PropNumTextBox()
        {
            WaterMarkProperty = DependencyProperty.Register("WaterMark", typeof(string), typeof(PropNumTextBox));
            WaterForegroundProperty = DependencyProperty.Register("WaterForeground", typeof(Brush), typeof(PropNumTextBox));
            // No metadata is given, so WaterMark and WaterForeground default to null and IsChecked
            // to false, and nothing here reacts to changes.
            IsCheckedProperty = DependencyProperty.Register("IsChecked", typeof(bool), typeof(PropNumTextBox));

            // Makes WPF resolve the default style keyed by PropNumTextBox instead of TextBox's, so
            // the extra properties take effect only through that style.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(PropNumTextBox), new FrameworkPropertyMetadata(typeof(PropNumTextBox)));
        }
    }
}
