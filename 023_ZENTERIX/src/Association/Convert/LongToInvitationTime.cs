/*
 * Formats a Unix timestamp in milliseconds as local date-time text. It uses the binding's
 * ConverterParameter as a DateTime format string when one is given, and "yyyy-MM-dd HH:mm:ss"
 * otherwise. Null, unparsable, zero or negative values, and any exception while formatting, give
 * an empty string.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Zenterix.Association.Convert
{
    public class LongToInvitationTime : IValueConverter
    {
        public static LongToInvitationTime Instance
        {
            get
            {
                return Lazy.Value;
            }
        }
        private static readonly Lazy<LongToInvitationTime> Lazy =
        new Lazy<LongToInvitationTime>(() => new LongToInvitationTime());

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (value == null)
                {
                    return "";
                }
                long sec = 0;
                // A failed TryParse leaves sec at 0, so bad text is caught by the check below.
                long.TryParse(value.ToString(), out sec);
                if (sec <= 0)
                {
                    return "";
                }
                // This adds milliseconds, not the seconds that LongToTimeString and
                // LongToVipTimeString add; e.g. 1000 is one second past the epoch before the shift
                // to local time.
                var time = TimeZoneInfo.ConvertTime(new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddMilliseconds(sec), TimeZoneInfo.Local);
                if (parameter != null)
                {
                    string flags = parameter.ToString();
                    return time.ToString(flags);
                }
                return time.ToString("yyyy-MM-dd HH:mm:ss");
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
