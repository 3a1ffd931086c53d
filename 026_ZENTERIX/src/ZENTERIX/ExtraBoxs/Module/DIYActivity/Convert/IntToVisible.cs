/*
 * Maps a bound value to Visibility through one shared instance. With no parameter the element
 * shows when the value is above zero, and "-" inverts that test. Any other parameter shows the
 * element only when its text equals the value's text.
 */
using System;
using System.Globalization;
using System.Windows;

namespace Zenterix.ExtraBoxs.Module.DIYActivity.Convert
{
    public class IntToVisible : System.Windows.Data.IValueConverter
    {
        public static IntToVisible Instance
        {
            get
            {
                return Lazy.Value;
            }
        }
        private static readonly System.Lazy<IntToVisible> Lazy =
            new System.Lazy<IntToVisible>(() =>
            {
                return new IntToVisible();
            });
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                //没有结果集不显示
                if (parameter == null && value != null)
                {
                    return int.Parse(value.ToString()) > 0 ? Visibility.Visible : Visibility.Hidden;
                }
                if (parameter != null && parameter.ToString() == "-")
                {
                    return int.Parse(value.ToString()) > 0 ? Visibility.Hidden : Visibility.Visible;
                }
                if (parameter != null && value != null)
                {
                    // This compares strings, not numbers, so "05" and "5" differ. Parameter "2"
                    // with value 2 gives Visible.
                    return parameter.ToString() == value.ToString() ? Visibility.Visible : Visibility.Hidden;
                }
            }
            catch
            {

            }
            // Null input, text that cannot be parsed and any other failure all fall through to
            // Hidden.
            return Visibility.Hidden;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
