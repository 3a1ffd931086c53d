/*
 * Turns a word-cloud return code into a Visibility. With no ConverterParameter, code 0 shows the
 * target and any other code collapses it; any non-null parameter inverts this. Null always
 * collapses.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace Zenterix.Association.Convert
{
    public class WordCloudRetToVisible : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (value == null)
                    return Visibility.Collapsed;
                // A value that is not an integer makes int.Parse throw, and the catch turns that
                // into Collapsed.
                int retCode = int.Parse(value.ToString());
                if (parameter == null)
                    return retCode == 0 ? Visibility.Visible : Visibility.Collapsed;
                return retCode == 0 ? Visibility.Collapsed : Visibility.Visible;
            }
            catch
            {
                return Visibility.Collapsed;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
