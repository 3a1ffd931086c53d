/*
 * Formats a millisecond count as two-digit minutes and seconds, and returns an empty string for
 * null or unparsable input.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media.Effects;

namespace Zenterix.RoomExtra.TreasureBox.Convert
{
    public class MilliSecToDateString : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (value == null)
                {
                    return "";
                }
                // Hours are dropped: 3,725,000 ms is 1 h 2 min 5 s and shows as "02:05". Negative
                // or non-integer text fails uint.Parse.
                TimeSpan time = TimeSpan.FromMilliseconds(uint.Parse(value.ToString()));
                return String.Format("{0:D2}:{1:D2}", time.Minutes, time.Seconds);
            }
            catch (Exception) { }
            return "";
        }

        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
