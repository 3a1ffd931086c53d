/*
 * WPF one-way converter that turns a count into short display text with 亿 and 万 units. It returns
 * an empty string for null, unset or unparsable input.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace Zenterix.WatchFrame.GambleView.Convert
{
    public class BeansCountToString : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            //根据规则确定显示值
            /* 1亿以上：9亿5678万+
               10万以上：5678万+
               10万以下：1234
             */

            try
            {
                if (value == null || value == DependencyProperty.UnsetValue)
                {
                    return "";
                }

                // The value goes through ToString so numbers and numeric strings both parse.
                // Anything else throws, is caught below, and yields an empty string.
                long peaCount = System.Convert.ToInt64(value.ToString());
                long wan = 100000000;
                if (peaCount > wan)
                {
                    // Example: 956780000 gives 9 from the division and 56780000 / 10000 = 5678
                    // from the remainder, so the text is 9亿5678万+.
                    long yugeHav = (peaCount - (peaCount / wan) * wan) / 10000;
                    return $"{peaCount / wan}亿{yugeHav}万+";
                }
                else if (peaCount > 100000)
                {
                    // E.g. 123456 shows 12万+; exactly 100000 fails the strict test and shows
                    // 100000.
                    return $"{peaCount / (10000)}万+";
                }
                else
                {
                    return $"{peaCount}";
                }
            }
            catch { }

            return "";
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
