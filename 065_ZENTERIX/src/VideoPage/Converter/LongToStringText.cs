/*
 * Same conversion as LongCountToShortText under another type name: a bound number becomes text,
 * with counts from 10000 shown in 万 and from 100000000 in 亿, each with one truncated decimal.
 * Instance returns one shared converter, and ConvertBack returns null.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Zenterix.VideoPage.Converter
{
    public class LongToStringText : IValueConverter
    {
        public static LongToStringText Instance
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
                // Null, UnsetValue and text that is not a whole number all end as an empty string,
                // as does any exception caught below.
                if (value == null || value == DependencyProperty.UnsetValue)
                {
                    return "";
                }
                long lValue = -1;
                if (!long.TryParse(value.ToString(), out lValue))
                {
                    return "";
                }

                long iOneBillion = 100000000;
                long iTenThousand = 10000;
                if (lValue >= iOneBillion)
                {
                    long iInt = lValue / 100000000;
                    // Example: 250000000 gives 2 and 50000000 / 10000000 = 5, so "2.5亿".
                    long iDecimal = (lValue % iOneBillion) / 10000000;
                    return string.Format("{0}.{1}亿", iInt, iDecimal);
                }
                else if (lValue >= iTenThousand)
                {
                    long iInt = lValue / 10000;
                    long iDecimal = (lValue % iTenThousand) / 1000;
                    // Example: 10500 gives 1 and 500 / 1000 = 0, so "1.0万"; 9999 falls through and
                    // prints as "9999".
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

        private static readonly Lazy<LongToStringText> Lazy = new Lazy<LongToStringText>(() => new LongToStringText());
    }
}
