/*
 * Picks a font size from the length of a count's text: more than four characters, e.g. 12345,
 * gives 10, otherwise 16. Null also gives 16, because the lifted comparison is false.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Zenterix.WatchFrame.MiniProgram.Convert
{
    internal class GiftCountFontSizeConvert : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value?.ToString().Length > 4 ? 10 : 16;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
