/*
 * Converts a bound value to a WPF Visibility. Text that parses as true gives Visible, and any
 * non-null parameter inverts that. Null, unparsable values and any exception give Collapsed.
 * ConvertBack always returns null.
 */
using System;
using System.Windows;
using System.Windows.Data;
namespace Zenterix.WatchFrame.InteractiveView.Convert
{
    internal class BoolToVisible : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (value == null)
                    return Visibility.Collapsed;
                // The parameter's content is never read, so passing anything at all, even "false",
                // inverts the result.
                if (parameter == null)
                    return bool.Parse(value.ToString()) ? Visibility.Visible : Visibility.Collapsed;
                else
                    return !bool.Parse(value.ToString()) ? Visibility.Visible : Visibility.Collapsed;
            }
            catch
            {
            }
            return Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
