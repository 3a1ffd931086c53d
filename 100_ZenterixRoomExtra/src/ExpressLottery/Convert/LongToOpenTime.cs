/*
 * Formats a millisecond Unix timestamp as local time text, using the converter parameter as the
 * format string when present and otherwise showing hour and minute followed by the literal text
 * 开启. Null, non-positive or unparsable input returns a single space rather than an empty string.
 */
using System;
using System.Windows.Data;
using System.Globalization;

namespace Zenterix.RoomExtra.ExpressLottery.Convert
{
    public class LongToOpenTime : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (value == null)
                {
                    // A space, not an empty string, is returned for every failure case in this
                    // converter.
                    return " ";
                }

                long timestamp = Int64.Parse(value.ToString());
                if (timestamp <= 0)
                {
                    return " ";
                }

                DateTime dtDateTime = TimeZoneInfo.ConvertTime((new DateTime(1970, 1, 1, 0, 0, 0, System.DateTimeKind.Utc)).AddMilliseconds(timestamp), TimeZoneInfo.Local);

                if (parameter != null)
                {
                    string willFormat = parameter.ToString();
                    return dtDateTime.ToString(willFormat);
                }

                // Example: 3600000 ms is 01:00 UTC, so a machine in UTC shows "01:00 开启".
                return dtDateTime.ToString("HH:mm 开启");
            }
            catch
            {
            }
            return " ";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }


    }
}
