/*
 * Binding converter that gives true when the bound value and the converter parameter have the same
 * string form.
 */
using System;
using System.Windows.Data;

namespace Zenterix.CloudGame.Converter
{
    class CompareToBool : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (value != null && parameter != null)
                {
                    // The comparison is ordinal and uses ToString. For example, int 3 against
                    // parameter "3" gives true. A null on either side gives false.
                    return (value.ToString() == parameter.ToString()) ?true:false;
                }
                else
                {
                    return false;
                }
            }
            catch
            {
            }
            return false;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
