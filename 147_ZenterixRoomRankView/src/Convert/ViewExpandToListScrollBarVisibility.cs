/*
 * Chooses a scroll bar visibility from a boolean: false hides the scroll bar and true gives Auto.
 * Null or non-boolean values also give Auto, so only an explicit false hides it.
 */
using System;
using System.Windows.Data;
using System.Windows;
using System.Globalization;
using System.Windows.Controls;

namespace Zenterix.RoomRankView.Convert
{
    class ViewExpandToListScrollBarVisibility : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if ((value == null) || (!(value is bool)))
                {
                    return ScrollBarVisibility.Auto;
                }
                return (bool)value == false ? ScrollBarVisibility.Hidden : ScrollBarVisibility.Auto;
            }
            catch
            {

            }
            return ScrollBarVisibility.Auto;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
