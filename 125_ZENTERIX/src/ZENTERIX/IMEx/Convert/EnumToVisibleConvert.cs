/*
 * Returns Visible when the bound value's string form equals the converter parameter's string form,
 * as with value Mode.Edit and parameter "Edit". A null value, a null parameter or any exception
 * gives Collapsed. Conversion works in one direction only.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace Zenterix.IMEx.Convert
{
    class EnumToVisibleConvert : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if(value != null && parameter != null)
                {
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
            throw new NotSupportedException();
        }
    }
}
