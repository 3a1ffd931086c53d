/*
 * Formats a bound count for display, abbreviating large values with 万 and 亿 units. Null, unset or
 * unparseable input gives an empty string, and ConvertBack always returns null.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace Zenterix.RoomExtra.GambleView.Convert
{
    public class BeansCountToString : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (value == null)
                {
                    return "";
                }
                if (value == DependencyProperty.UnsetValue)
                {
                    return "";
                }

                var newvalue = System.Convert.ToInt64(value.ToString());
                var shy = 10000 * 10000L;
                if (newvalue > shy)
                {
                    // The part below one 亿 is counted in whole 万 and is not zero-padded: 123456789
                    // gives 1 and 2345, shown as 1亿2345万+. Exactly 100000000 is not greater than
                    // shy, so it drops to the next branch and shows as 10000万+.
                    var l = (newvalue - (newvalue / shy) * shy) / 1000 / 10;
                    return string.Format("{0}亿{1}万+", newvalue / shy, l);
                }
                else if (newvalue > 10 * 10000L)
                {
                    // Used only above 100000: 250000 shows as 25万+, while 100000 itself and
                    // negative values print in full.
                    return string.Format("{0}万+", newvalue / 1000 / 10);
                }
                else
                {
                    return newvalue.ToString();
                }
            }
            catch
            {

            }
            return "";
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
