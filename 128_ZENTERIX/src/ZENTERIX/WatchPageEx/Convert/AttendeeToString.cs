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
                // Null or non-numeric input fails to parse, so it shows as an empty string.
                var num = long.Parse(value + "");
                ret = num.ToString();

                // Digits are truncated, not rounded: 123456789 gives "1.2亿" and 19999 gives
                // "1.9万". 9999 and negative counts stay as plain numbers.
                if (num > 99999999)
                {
                    var int1 = num / 100000000;
                    var int2 = num % 100000000 / 10000000;
                    ret = $"{int1}.{int2}亿";
                }
                else if (num > 9999)
                {
                    var int1 = num / 10000;
                    var int2 = num % 10000 / 1000;
                    ret = $"{int1}.{int2}万";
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
