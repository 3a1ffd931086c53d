/*
 * Multi-binding converter that combines two bool-like bindings by comparing their ToString text
 * against "True" and "False".
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Zenterix.HomePage.Convert
{
    class TwoBoolTrueToVisible : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                // Checks run in order. A missing or null value hides. Next, a second value of
                // "False" hides. Then the first value decides: "True" shows and "False" hides. The
                // text match is exact, so a lowercase "false" does not count. A first value that
                // is neither, or an exception such as a null array, reaches the Visible fallback;
                // for example, ("x", true) shows.
                if(values.Length < 2 || values[0] == null || values[1] == null)
                {
                    return Visibility.Hidden;
                }

                if(values[1].ToString() == false.ToString())
                {
                    return Visibility.Hidden;
                }

                if (values[0].ToString() == true.ToString())
                {
                    return Visibility.Visible;
                }
                else if (values[0].ToString() == false.ToString())
                {
                    return Visibility.Hidden;
                }
            }
            catch (Exception ex)
            {

            }
            return Visibility.Visible;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
