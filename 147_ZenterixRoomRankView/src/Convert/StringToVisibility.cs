/*
 * Shows or hides an element by whether the bound value's text is non-empty. With no parameter,
 * non-empty text is Visible; any non-null parameter flips this, so empty text becomes Visible. A
 * null value throws in ToString and falls back to Collapsed.
 */
using System;
using System.Windows.Data;
using System.Windows;
using System.Globalization;

namespace Zenterix.RoomRankView.Convert
{
    class StringToVisibility : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                string showStr = value.ToString();
                if (parameter == null)
                {
                    return showStr.Length > 0 ? Visibility.Visible : Visibility.Collapsed;
                }
                return showStr.Length > 0 ? Visibility.Collapsed : Visibility.Visible;
            }
            catch
            {

            }
            return Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
     
}
