/*
 * Formats a count as short text for WPF binding: values below 10000 print unchanged, and larger
 * ones become a truncated one-decimal figure in 万 (10^4) or 亿 (10^8). Instance returns one shared
 * converter, and ConvertBack returns null.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Zenterix.VideoPage.Converter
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
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (value == null || value == DependencyProperty.UnsetValue)
                {
                    return "";
                }
                long lValue = -1;
                // Parsing goes through ToString, so any numeric type or numeric string works;
                // null, UnsetValue or unparseable input shows as empty text.
                if (!long.TryParse(value.ToString(), out lValue))
                {
                    return "";
                }

                long iOneBillion = 100000000;
                long iTenThousand = 10000;
                if (lValue >= iOneBillion)
                {
                    long iInt = lValue / 100000000;
                    // Digits are cut, not rounded: 123456789 gives 1 and 23456789 / 10000000 = 2,
                    // so "1.2亿".
                    long iDecimal = (lValue % iOneBillion) / 10000000;
                    return string.Format("{0}.{1}亿", iInt, iDecimal);
                }
                else if (lValue >= iTenThousand)
                {
                    long iInt = lValue / 10000;
                    // Example: 56789 gives 5 and 6789 / 1000 = 6, so "5.6万"; 19999 gives "1.9万".
                    // Negative values skip both branches and print as they are.
                    long iDecimal = (lValue % iTenThousand) / 1000;
                    return string.Format("{0}.{1}万", iInt, iDecimal);
                }
                return lValue.ToString();
            }
            catch
            {

            }
            return "";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }

        private static readonly Lazy<LongCountToShortText> Lazy = new Lazy<LongCountToShortText>(() => new LongCountToShortText());
    }
}
