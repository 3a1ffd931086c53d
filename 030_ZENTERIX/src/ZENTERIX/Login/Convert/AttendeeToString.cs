/*
 * WPF converter that turns a count into display text: up to 9999 it shows plain digits, above that
 * a one-decimal figure with the 万 or 亿 suffix. Anything that fails to parse, including a null
 * value, gives an empty string, and ConvertBack returns null.
 */
using System;
using System.Windows.Data;

namespace Zenterix.Login.Convert
{
    class AttendeeToString : IValueConverter
    {
        public object Convert(object value, Type targetType
                , object parameter, System.Globalization.CultureInfo culture)
        {
            string str = "";
            try
            {
                long lNum = long.Parse(value.ToString());
                str = lNum.ToString();

                if (lNum > 99999999)
                {
                    // The decimal digit is truncated, not rounded: 123456789 gives 1 and 2, shown
                    // as 1.2亿, and 56789 below gives 5 and 6, shown as 5.6万.
                    long lShowValue = lNum / 100000000;
                    long lShowValueFloat = (lNum % 100000000) / 10000000;
                    str = string.Format("{0}.{1}亿", lShowValue, lShowValueFloat);
                }
                else if(lNum > 9999)
                {
                    long lShowValue = lNum / 10000;
                    long lShowValueFloat = (lNum % 10000) / 1000;
                    str = string.Format("{0}.{1}万", lShowValue, lShowValueFloat);
                }
            }
            catch
            { }
            return str;
        }

        public object ConvertBack(object value, Type targetType
             , object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
