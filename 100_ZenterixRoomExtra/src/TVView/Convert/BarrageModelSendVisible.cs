/*
 * Decides whether a send control is visible from three bound values: a type code, a list count and
 * a send count. Type 0 is always visible, type 1 needs a non-empty list, type 3 needs both counts
 * above zero, and any other type stays Collapsed. A "-" parameter flips the outcome, but only once
 * all three values are present. Wrong arity, a null value, or a failed parse or cast gives
 * Collapsed.
 */
using Zenterix.RoomExtra.TVView.Model;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Zenterix.RoomExtra.TVView.Convert
{
    class BarrageModelSendVisible : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                Visibility result = Visibility.Collapsed;
                if (values.Length == 3)
                {
                    if (values[0] != null && values[1] != null && values[2] != null)
                    {
                        // The type is parsed from its text, so an int or a numeric string both
                        // work. The two counts are unboxed and must already be ints, or the cast
                        // throws.
                        int tbClicalType = int.Parse(values[0].ToString());
                        int iListCount = (int)values[1];
                        int iSendNum = (int)values[2];
                        switch (tbClicalType)
                        {
                            case 0:
                                result = Visibility.Visible;
                                break;
                            case 1:
                                result = iListCount > 0 ? Visibility.Visible : Visibility.Collapsed;
                                break;
                            case 3:
                                result = (iListCount > 0 && iSendNum > 0) ? Visibility.Visible : Visibility.Collapsed;
                                break;
                        }
                        if ((parameter != null ? parameter.ToString() : null) == "-")
                        {
                            result = result == Visibility.Collapsed ? Visibility.Visible : Visibility.Collapsed;
                        }
                    }
                }
                return result;
            }
            catch (System.Exception)
            {

            }
            return Visibility.Collapsed;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
