/*
 * Maps a bound value to Visible or Collapsed. With no parameter, a count above zero is shown. With
 * "-", that test is inverted. Any other parameter shows the element only on an exact string match.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace Zenterix.IMEx.Convert
{
    class IntToVisibleConvert : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if(value != null && parameter == null)
                {
                    return int.Parse(value.ToString()) > 0 ? Visibility.Visible : Visibility.Collapsed;
                }
                else if(value != null && parameter != null)
                {
                    if(parameter.ToString() == "-")
                    {
                        // For example, 0 with "-" gives Visible and 5 gives Collapsed. A value
                        // that is not an integer throws in int.Parse and ends as Collapsed,
                        // whichever branch was taken.
                        return int.Parse(value.ToString()) > 0 ? Visibility.Collapsed : Visibility.Visible;
                    }
                    return value.ToString() == parameter.ToString() ? Visibility.Visible : Visibility.Collapsed;
                }
            }
            catch (Exception)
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
