/*
 * Converts a bound value to Visibility by comparing its text with the text of true or false, so
 * bools and their string forms both work; null or a non-matching value gives Collapsed.
 */
using System;
using System.Windows.Data;
using System.Windows;

namespace Zenterix.MatchContainer.Convert
{
    public class BoolToVisibility : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (value != null)
                {
                    // A parameter of "-" inverts the test, so "False" becomes Visible and "True"
                    // Collapsed; a value such as "yes" stays Collapsed either way.
                    if (parameter != null && parameter.ToString() == "-")
                        return value.ToString() == false.ToString() ? Visibility.Visible : Visibility.Collapsed;
                    else
                        return value.ToString() == true.ToString() ? Visibility.Visible : Visibility.Collapsed;
                }
            }
            catch (Exception ex)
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
