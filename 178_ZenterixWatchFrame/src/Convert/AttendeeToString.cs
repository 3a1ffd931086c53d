/*
 * Turns a bound count into display text, truncating (not rounding) to one decimal in units of
 * 10,000 (万) or 100,000,000 (亿). Counts up to 9999 come back as plain digits, and input that fails
 * to parse yields an empty string.
 */
using System;
using System.Windows.Data;
using System.Globalization;

namespace Zenterix.WatchFrame.Convert
{
    public class AttendeeToString : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string tipString = "";
            try
            {
                long attendeeCount = long.Parse(value.ToString());
                tipString = attendeeCount.ToString();

                if (attendeeCount > 99999999) //超过一亿
                {
                    long m = attendeeCount / 100000000;
                    // The remainder divided by 10^7 gives the first decimal digit, e.g.
                    // 123,456,789 gives m=1 and n=23,456,789/10,000,000=2, so the result is
                    // "1.2亿".
                    long n = (attendeeCount % 100000000) / 10000000;
                    tipString = String.Format("{0}.{1}亿", m, n);
                }
                else if (attendeeCount > 9999)
                {
                    long m = attendeeCount/10000;
                    // For example, 15,800 gives m=1 and n=5,800/1,000=5, so the result is "1.5万";
                    // 19,999 becomes "1.9万" because the digit is truncated.
                    long n = (attendeeCount % 10000) / 1000;
                    tipString = String.Format("{0}.{1}万", m,n);
                }
            }
            catch
            {
            }
            return tipString;

        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
