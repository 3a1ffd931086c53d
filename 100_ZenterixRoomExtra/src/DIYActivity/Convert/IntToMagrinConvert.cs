/*
 * Turns a number into a WPF Thickness for margin bindings, setting only the side named by the
 * converter parameter; binding back is not supported.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Zenterix.RoomExtra.DIYActivity.Convert
{
    public class IntToMagrinConvert : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (value != null)
                {
                    // The value goes through its string form, so "12" and 12 both work, while
                    // "12.5" or plain text throws and the catch below yields null.
                    int valueInt = System.Convert.ToInt32(value.ToString());
                    int left = 0;
                    int top = 0;
                    int right = 0;
                    int bottom = 0;

                    // Parameter "top" with value 12 gives Thickness(0,12,0,0); a null or unmatched
                    // parameter leaves all four sides at zero.
                    if (parameter != null && parameter.ToString() == "left")
                    {
                        left = valueInt;
                    }
                    else if (parameter != null && parameter.ToString() == "top")
                    {
                        top = valueInt;
                    }
                    else if (parameter != null && parameter.ToString() == "right")
                    {
                        right = valueInt;
                    }
                    else if (parameter != null && parameter.ToString() == "bottom")
                    {
                        bottom = valueInt;
                    }
                    return new Thickness(left, top, right, bottom);
                }
            }
            catch (Exception e)
            {
            }
            // Reached for a null value or a failed parse, so the binding gets null rather than an
            // empty Thickness.
            return null;
        }
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
