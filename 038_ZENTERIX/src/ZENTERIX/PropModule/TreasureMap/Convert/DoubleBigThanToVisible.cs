/*
 * Multi-binding converter that makes an element visible when the first value passes a threshold
 * chosen by the second. When the second value is 5 the threshold is above 0, otherwise above 1.
 * For example, (1, 5) is Visible, while (1, 3) is Collapsed and (2, 3) is Visible. Fewer than two
 * values, a null value, or a value that can't convert all give Collapsed.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace Zenterix.PropModule.TreasureMap.Convert
{
    class DoubleBigThanToVisible: IMultiValueConverter
    {

        public object Convert(object[] values, Type targetType,
                              object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (values.Length < 2)
                    return Visibility.Collapsed;
                if (values[0] == null || values[1] == null)
                    return Visibility.Collapsed;
                // Convert.ToInt32 rounds fractional input to the nearest even integer, so 1.5
                // becomes 2 and counts as above 1.
                int v0 = System.Convert.ToInt32(values[0]);
                int v1 = System.Convert.ToInt32(values[1]);
                if (v1 == 5)
                {
                    if (v0 > 0)
                        return Visibility.Visible;
                }
                else
                {
                    if (v0 > 1)
                        return Visibility.Visible;
                }
                return Visibility.Collapsed;
            }
            catch (Exception e)
            {

            }
            return Visibility.Collapsed;
        }

        // No need to implement converting back on a one-way binding 
        public object[] ConvertBack(object value, Type[] targetTypes,
                                  object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
