/*
 * WPF converter that prefixes a count with "x" for display, so 12 becomes "x12" and null becomes
 * "x0". Converting back returns null.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Zenterix.WatchFrame.MiniProgram.Convert
{
    internal  class GiftCountDisplayConvert : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value == null ? "x0" : $"x{value}";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
