/*
 * A one-way WPF converter that shows an element only when the bound value's string form equals the
 * converter parameter's string form. Otherwise it returns Collapsed.
 */
namespace Zenterix.Converter
{
    using System;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Data;

    public class CompareToVisibleConvert : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (value != null && parameter != null)
                {
                    // Comparing strings lets the types differ. For example, an int value 2 with
                    // parameter "2" gives Visible, while 2 with "3" gives Collapsed.
                    return value.ToString() == parameter.ToString() ? Visibility.Visible : Visibility.Collapsed;
                }
            }
            catch (Exception) { }

            // A null value, a null parameter or an exception all end here.
            return Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Conversion back is not supported; null is returned.
            return null;
        }
    }
}
