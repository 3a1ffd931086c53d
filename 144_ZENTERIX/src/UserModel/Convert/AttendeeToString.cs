/*
 * Turns a count into a short display string for one-way binding. Counts up to 9999 show as plain
 * digits, larger ones as one decimal digit plus the 万 or 亿 suffix, and input that fails to parse
 * yields an empty string.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Zenterix.UserModel.Convert
{
    class AttendeeToString : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string shown = "";
            try
            {
                long count = long.Parse(value.ToString());
                shown = count.ToString();
                // The tenth digit is cut off, not rounded: 123456789 gives whole part 1 and digit
                // 2, shown as 1.2亿, while 19999 takes the next branch and shows 1.9万.
                if (count > 99999999)
                {
                    long wholePart = count / 100000000;
                    long tenthDigit = (count % 100000000) / 10000000;
                    shown = $"{wholePart}.{tenthDigit}亿";
                }
                else if (count > 9999)
                {
                    long wholePart = count / 10000;
                    long tenthDigit = (count % 10000) / 1000;
                    shown = $"{wholePart}.{tenthDigit}万";
                }
            }
            catch
            {
            }
            return shown;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
