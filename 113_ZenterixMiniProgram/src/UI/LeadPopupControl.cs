/*
 * Templated control with its own default style key that exposes two bindable values, a description
 * string and a close command, both null until set. It has no logic of its own. When the command
 * runs, and what shows the description, is left to the style and to the code that assigns these
 * values.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Zenterix.MiniProgram.UI
{
    public class LeadPopupControl : Control
    {
        public static readonly DependencyProperty LeadDescribeProperty = DependencyProperty.Register(@"LeadDescribe", typeof(string), typeof(LeadPopupControl), new PropertyMetadata(null));

        public static readonly DependencyProperty CloseProperty = DependencyProperty.Register(@"Close", typeof(ICommand), typeof(LeadPopupControl), new PropertyMetadata(null));

        static LeadPopupControl()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(LeadPopupControl), new FrameworkPropertyMetadata(typeof(LeadPopupControl)));
        }

        public string LeadDescribe
        {
            get => (string)GetValue(LeadDescribeProperty);
            set => SetValue(LeadDescribeProperty, value);
        }

        public ICommand Close
        {
            get => (ICommand)GetValue(CloseProperty);
            set => SetValue(CloseProperty, value);
        }
    }
}
