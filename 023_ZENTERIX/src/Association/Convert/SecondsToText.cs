/*
 * Turns a duration in seconds into text in days, hours and minutes, dropping leading zero units. A
 * day count above zero shows all three units; otherwise hours and minutes show if hours are above
 * zero, else minutes alone. Leftover seconds are dropped. Null, UnsetValue or input that does not
 * parse as an int gives an empty string.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Zenterix.Association.Convert
{
    public class SecondsToText : IValueConverter
    {
        public static SecondsToText Instance
        {
            get
            {
                return Lazy.Value;
            }
        }
        private static readonly Lazy<SecondsToText> Lazy =
        new Lazy<SecondsToText>(() => new SecondsToText());

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (value == null || value == DependencyProperty.UnsetValue)
                {
                    return "";
                }
                int sec = System.Convert.ToInt32(value.ToString());
                int day = 3600 * 24;
                int ysec = 3600;
                int d = sec / day;
                // e.g. 90,061 seconds: 90,061 / 86,400 = 1 day, the remainder 3,661 / 3,600 = 1
                // hour, and 90,061 % 3,600 = 61, so 61 / 60 = 1 minute, giving "1天1小时1分".
                int h = (sec % day) / ysec;
                // Taking the remainder by one hour straight from sec works because a day is a
                // whole number of hours.
                int m = (sec % ysec) / 60;
                if (d > 0)
                {
                    return string.Format("{0}天{1}小时{2}分", d, h, m);
                }
                if (h > 0)
                {
                    return string.Format("{0}小时{1}分", h, m);
                }
                return string.Format("{0}分", m);
            }
            catch { }
            return "";
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
