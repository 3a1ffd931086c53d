/*
 * Prefixes a count with the fixed label 关注增长：, so the result is always text, and null or
 * unparsable input shows 0 instead of failing.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Zenterix.Association.Convert
{
    public class LongToNewFansCount : IValueConverter
    {
        public static LongToNewFansCount Instance
        {
            get
            {
                return Lazy.Value;
            }
        }
        private static readonly Lazy<LongToNewFansCount> Lazy =
        new Lazy<LongToNewFansCount>(() => new LongToNewFansCount());
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (value == null)
                {
                    return "关注增长：0";
                }
                long count = 0;
                // A failed TryParse leaves count at 0, so "abc" shows as 0; decimal text such as
                // "3.5" also fails to parse as a long and shows 0.
                long.TryParse(value.ToString(), out count);
                return string.Format("关注增长：{0}", count);
            }
            catch { }
            return "关注增长：0";
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
