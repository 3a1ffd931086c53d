/*
 * Shortens large counts into Chinese unit text with one truncated decimal digit. Values of
 * 100,000,000 or more use 亿 (hundred million), values of 10,000 or more use 万 (ten thousand), and
 * smaller values show as plain digits. Null, UnsetValue or text that will not parse gives an empty
 * string.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Zenterix.Association.Convert
{
    public class LongCountToShortText : IValueConverter
    {
        public static LongCountToShortText Instance
        {
            get
            {
                return Lazy.Value;
            }
        }
        private static readonly Lazy<LongCountToShortText> Lazy =
        new Lazy<LongCountToShortText>(() => new LongCountToShortText());
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (value == null || value == DependencyProperty.UnsetValue)
                {
                    return "";
                }
                long v = System.Convert.ToInt64(value.ToString());
                long yi = 100000000;
                long wan = 10000;
                if (v >= yi)
                {
                    long y = v / yi;
                    // Integer division keeps only the first decimal digit, with no rounding; e.g.
                    // 123,456,789 gives 1, and 23,456,789 / 10,000,000 = 2, so the text is "1.2亿".
                    long ys = (v % yi) / 10000000;
                    return string.Format("{0}.{1}亿", y, ys);
                }
                else if (v >= wan)
                {
                    long w = v / wan;
                    // The same truncation applies here: 15,999 gives 1, and 5,999 / 1,000 = 5, so
                    // the text is "1.5万".
                    long ws = (v % wan) / 1000;
                    return string.Format("{0}.{1}万", w, ws);
                }
                // Counts below 10,000, negatives included, come back as plain digits.
                return v.ToString();
            }
            catch { }
            return "";
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
