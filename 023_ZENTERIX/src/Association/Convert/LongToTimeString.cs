/*
 * Converts a Unix timestamp in seconds to local time text. When a ConverterParameter is given, the
 * format is a part-of-day word from GetTimePrefix followed by the parameter. Without one, the
 * format is "yyyy/MM/dd HH:mm:ss" with no prefix. Null, unparsable, zero or negative input gives
 * an empty string.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Zenterix.Association.Convert
{
    public class LongToTimeString : IValueConverter
    {
        public static LongToTimeString Instance
        {
            get
            {
                return Lazy.Value;
            }
        }
        private static readonly Lazy<LongToTimeString> Lazy =
        new Lazy<LongToTimeString>(() => new LongToTimeString());

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (value == null)
                {
                    return "";
                }
                long sec = 0;
                long.TryParse(value.ToString(), out sec);
                if (sec <= 0)
                {
                    return "";
                }
                var time = TimeZoneInfo.ConvertTime(new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(sec), TimeZoneInfo.Local);
                string prefix = GetTimePrefix(time);
                if (parameter != null)
                {
                    string flags = parameter.ToString();
                    // The prefix becomes part of the format string itself, and DateTime.ToString
                    // copies its Chinese characters literally; a 14:05 time with parameter "HH:mm"
                    // becomes "下午14:05". A one-letter standard specifier such as "d" is no longer
                    // standard once prefixed, so it is read as a custom pattern.
                    return time.ToString(prefix + flags);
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
        /// <summary>
        /// Picks the part-of-day word by hour: 0–6 gives 凌晨, 7–12 gives 上午, 13–18 gives 下午 and 19
        /// onward gives 晚上; e.g. 12:30 counts as 上午 and 18:59 as 下午.
        /// </summary>
        private string GetTimePrefix(DateTime time)
        {
            try
            {
                if (time.Hour >= 0 && time.Hour <= 6)
                {
                    return "凌晨";
                }
                else if (time.Hour > 6 && time.Hour <= 12)
                {
                    return "上午";
                }
                else if (time.Hour > 12 && time.Hour <= 18)
                {
                    return "下午";
                }
                else if (time.Hour > 18 && time.Hour <= 24)
                {
                    return "晚上";
                }
            }
            catch (Exception)
            {
            }
            return "";
        }
    }
}
