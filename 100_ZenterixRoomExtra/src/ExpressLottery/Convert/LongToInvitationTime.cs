/*
 * Formats a millisecond Unix timestamp as local date-time text. The converter parameter, when
 * present, is used as the format string; otherwise the pattern "yyyy-MM-dd HH:mm:ss" applies.
 * Null, non-positive or unparsable input gives an empty string.
 */
using System;
using System.Windows.Data;
using System.Globalization;

namespace Zenterix.RoomExtra.ExpressLottery.Convert
{
    public class LongToInvitationTime : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (value == null)
                {
                    return "";
                }

                long timestamp = Int64.Parse(value.ToString());
                if (timestamp <= 0)
                {
                    return "";
                }

                // Example: 86400000 ms added to the UTC epoch gives 1970-01-02 00:00 UTC, which is
                // then shifted into the machine's local time zone.
                DateTime dtDateTime = TimeZoneInfo.ConvertTime((new DateTime(1970, 1, 1, 0, 0, 0, System.DateTimeKind.Utc)).AddMilliseconds(timestamp), TimeZoneInfo.Local);

                if (parameter != null)
                {
                    string willFormat = parameter.ToString();
                    // An invalid format string throws here and is caught, giving an empty string.
                    return dtDateTime.ToString(willFormat);
                }

                return dtDateTime.ToString("yyyy-MM-dd HH:mm:ss");
            }
            catch (Exception)
            {
            }

            return "";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }


    }
}
