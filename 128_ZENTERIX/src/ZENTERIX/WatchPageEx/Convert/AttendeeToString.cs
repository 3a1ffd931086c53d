/*
 * Formats an integer count as a short display string, using the Chinese units 万 (ten thousand) and
 * 亿 (hundred million) with one truncated decimal digit.
 */
using System;
using System.Windows.Data;

namespace Zenterix.WatchPageEx.Convert
{
    public class AttendeeToString : IValueConverter
    {
        private static readonly Lazy<AttendeeToString> Lazy =
            new Lazy<AttendeeToString>(() => new AttendeeToString());

        public static AttendeeToString Instance => Lazy.Value;

        public object Convert(object value, Type targetType,
            object parameter,
            System.Globalization.CultureInfo culture)
        {
            var ret = "";
            try
            {
                // The value is turned into text first, so numeric strings work too; null becomes
                // an empty string, fails to parse, and the empty result is returned.
                var count = long.Parse(value + "");
                ret = count.ToString();

                if (count > 99999999)
                {
                    // Digits are truncated, not rounded: 123456789 gives 1, and 23456789 /
                    // 10000000 gives 2, so the result is "1.2亿".
                    var wholePart = count / 100000000;
                    var tenthDigit = count % 100000000 / 10000000;
                    ret = $"{wholePart}.{tenthDigit}亿";
                }
                else if (count > 9999)
                {
                    // 12345 gives "1.2万", and 19999 gives "1.9万" rather than "2.0万".
                    var wholePart = count / 10000;
                    var tenthDigit = count % 10000 / 1000;
                    ret = $"{wholePart}.{tenthDigit}万";
                }
            }
            catch
            {
            }

            return ret;
        }

        public object ConvertBack(object value, Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
