/*
 * Multi-binding converter that yields true when the first two bound values have the same ToString
 * text, and false otherwise.
 */
using System;
using System.Windows.Data;

namespace Zenterix.HomePage.Convert
{
    class CompareToBool : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                // Comparing text lets values of different types match, so the int 5 and the string
                // "5" give true. A null slot, a null array or fewer than two values all end at the
                // false below; the last two get there through the swallowed exception.
                if (values[0] != null && values[1] != null)
                {
                    return values[0].ToString() == values[1].ToString() ? true : false;
                }
            }
            catch
            { }
            return false;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
