/*
 * Decides a tip's visibility from two bound inputs: a boolean flag at index 0 and a number at
 * index 1. The tip is Visible when the flag is true or the number is below 3. For example, (false,
 * 2) is Visible and (false, 3) is Collapsed. A non-boolean first value, fewer than two values or a
 * failed conversion also give Visible.
 */
using System;
using System.Windows.Data;
using System.Windows;
using System.Globalization;

namespace Zenterix.RoomRankView.Convert
{
    class VipTipVisibleConvert : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (values[0].GetType() != typeof(bool))
                {
                    return Visibility.Visible;

                }
                bool isSupDay = System.Convert.ToBoolean(values[0]);
                if ((System.Convert.ToInt32(values[1]) < 3) || isSupDay)
                {
                    return Visibility.Visible;
                }
                return Visibility.Collapsed;
            }
            catch (Exception ex)
            {

            }
            return Visibility.Visible;

        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
