/*
 * Turns a boolean-like binding value into a WPF Visibility. Null or unparsable input collapses the
 * element, and any non-null converter parameter inverts the mapping. Converting back yields null.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace Zenterix.Setting.Convert
{
    public class BoolToVisible : IValueConverter
    {
        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (value == null)
                {
                    return Visibility.Collapsed;
                }
                if (parameter == null)
                {
                    return bool.Parse(value.ToString()) ? Visibility.Visible : Visibility.Collapsed;
                }
                else
                {
                    // Only whether a parameter is present matters, not its value, so even a
                    // parameter of "False" inverts the result.
                    return !bool.Parse(value.ToString()) ? Visibility.Visible : Visibility.Collapsed;
                }
            }
            catch
            {

            }
            return Visibility.Collapsed;
        }

        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
