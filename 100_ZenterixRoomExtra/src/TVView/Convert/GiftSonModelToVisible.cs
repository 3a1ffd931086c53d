/*
 * Shows an element only when a bound index equals a selector. The index is first folded into 0..3,
 * then compared with the converter parameter, or with 1 when no parameter is given. Null input
 * returns null instead of a Visibility, and a value or parameter that cannot become an int yields
 * Collapsed.
 */
using Zenterix.RoomExtra.TVView.Model;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Zenterix.RoomExtra.TVView.Convert
{
    class GiftSonModelToVisible : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (value == null)
                {
                    return null;
                }
                int iIndex = System.Convert.ToInt32(value);
                // Example: value 5 becomes 0 and so matches a parameter of 0; a parameter above 3
                // can never match.
                if (iIndex < 0 || iIndex > 3)
                {
                    iIndex = 0;
                }
                if (parameter != null)
                {
                    int tbClicalType = System.Convert.ToInt32(parameter);
                    if (iIndex == tbClicalType)
                    {
                        return Visibility.Visible;
                    }
                    else
                    {
                        return Visibility.Collapsed;
                    }
                }
                else
                {
                    if (iIndex == 1)
                    {
                        return Visibility.Visible;
                    }
                    else
                    {
                        return Visibility.Collapsed;
                    }
                }

            }
            catch (System.Exception)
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
