/*
 * Shows an element only when a bound List<TVPrice> holds more entries than the integer converter
 * parameter. With parameter "2", three prices give Visible and two give Collapsed. A null value or
 * parameter gives null, and a value of any other type gives Collapsed.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Data;
namespace Zenterix.ExtraBoxs.Module.TVView.Convert
{
    class TVPriceToTypeVisibility : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (parameter == null || value == null)
                {
                    return null;
                }
                // A parameter that is not an integer throws here, and the catch returns Collapsed.
                int iCount = System.Convert.ToInt32(parameter);

                List<TVPrice> list = value as List<TVPrice>;

                if (list == null)
                {
                    return Visibility.Collapsed;
                }

                if(list.Count> iCount)
                {
                    return Visibility.Visible;
                }
                return Visibility.Collapsed;
            }
            catch (Exception ex)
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
