/*
 * Multi-binding converter that turns the first bound value into an integer and returns its decimal
 * text. For example, 3.7 rounds to 4 and gives "4". A value that can't convert, or an empty values
 * array, yields an empty string.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace Zenterix.PropModule.TreasureMap.Convert
{
    public class IntToString : IMultiValueConverter
    {

        public object Convert(object[] value, Type targetType,
                              object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                // Only the first value is read. A null here converts to 0 and gives "0", not the
                // empty fallback.
                int val = System.Convert.ToInt32(value[0]);
                return string.Format("{0}", val);
            }
            catch (Exception e)
            {

            }
            return "";
        }

        // No need to implement converting back on a one-way binding 
        public object[] ConvertBack(object value, Type[] targetTypes,
                                  object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
