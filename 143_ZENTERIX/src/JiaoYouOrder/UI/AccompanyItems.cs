using System.Windows;
using System.Windows.Controls;

namespace Zenterix.JiaoYouOrder.UI
{
    // The filter and reason items of the order windows: their handlers read Text (the label sent in reports
    // and kept as a refund reason), Tag (the filter bit) and IsChecked.
    public class AccompanyRadioItem : RadioButton
    {
        public static readonly DependencyProperty TextProperty = DependencyProperty.Register("Text", typeof(string), typeof(AccompanyRadioItem));

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }
    }

    public class AccompanyCheckItem : CheckBox
    {
        public static readonly DependencyProperty TextProperty = DependencyProperty.Register("Text", typeof(string), typeof(AccompanyCheckItem));

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }
    }

    public class RefundCheckItem : CheckBox
    {
        public static readonly DependencyProperty TextProperty = DependencyProperty.Register("Text", typeof(string), typeof(RefundCheckItem));

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }
    }

    public class TextButton : Button
    {
    }
}
