/*
 * Converts a Unix timestamp in seconds to local date-time text. It uses the ConverterParameter
 * directly as the format string when one is given, and "yyyy/MM/dd HH:mm:ss" otherwise. Unlike
 * LongToTimeString it adds no part-of-day prefix. Null, unparsable, zero or negative input gives
 * an empty string.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Zenterix.Association.Convert
{
    public class LongToVipTimeString : IValueConverter
    {
        public static LongToVipTimeString Instance
        {
            get
            {
                return Lazy.Value;
            }
        }
        private static readonly Lazy<LongToVipTimeString> Lazy =
        new Lazy<LongToVipTimeString>(() => new LongToVipTimeString());

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (value == null)
                {
                    return "";
                }
                long sec = 0;
                // TryParse leaves sec at 0 for text that is not a whole number, and the next check
                // turns that into an empty string.
                long.TryParse(value.ToString(), out sec);
                if (sec <= 0)
                {
                    return "";
                }
                var time = TimeZoneInfo.ConvertTime(new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(sec), TimeZoneInfo.Local);
                if (parameter != null)
                {
                    string flags = parameter.ToString();
                    // A format string that DateTime rejects throws FormatException, and the catch
                    // below turns it into an empty string.
                    return time.ToString(flags);
                }
                return time.ToString("yyyy/MM/dd HH:mm:ss");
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
