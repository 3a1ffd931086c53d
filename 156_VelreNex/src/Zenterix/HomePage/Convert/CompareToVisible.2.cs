/*
 * Multi-binding converter that shows an element when the first two bound values have equal
 * ToString text, and hides it otherwise.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Zenterix.HomePage.Convert
{
    class CompareToVisible : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                // The comparison is exact and case-sensitive, so "Live" and "live" differ. A null
                // value, a null array or fewer than two values fall through to Hidden, which,
                // unlike Collapsed, keeps the element's layout space.
                if (values[0] != null && values[1] != null)
                {
                    return values[0].ToString() == values[1].ToString() ? Visibility.Visible : Visibility.Hidden;
                }
            }
            catch
            { }
            return Visibility.Hidden;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
