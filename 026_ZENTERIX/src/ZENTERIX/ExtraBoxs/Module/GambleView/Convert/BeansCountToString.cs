/*
 * Turns a bean count from a binding into short display text: above 100,000 it shows whole 万 (units
 * of 10,000) with a plus, and above 100,000,000 it shows 亿 followed by the remaining 万. Null,
 * unset or non-numeric input gives an empty string, and ConvertBack returns null.
 */
using BelvaTra.Log;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Zenterix.ExtraBoxs.Module.GambleView.Convert
{
    /// <summary>
    /// 豆子数量转显示文本转换器
    /// </summary>
    public class BeansCountToString : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (value == null || value == DependencyProperty.UnsetValue)
                {
                    return "";
                }

                // Parsing the value's text accepts both numbers and numeric strings; anything else
                // throws and ends in the logged empty result.
                long count = System.Convert.ToInt64(value.ToString());
                //亿
                long billion = 100000000;
                if (count > billion)//亿
                {
                    // The remainder below one 亿, in whole 万: 1,234,567,890 gives 12, and
                    // 34,567,890 / 10,000 = 3456, so it shows as 12亿3456万+.
                    long temp = (count - (count / billion) * billion) / 10000;
                    return $"{count / billion}亿{temp}万+";
                }
                else if(count > 100000)//万
                {
                    // Integer division drops the rest, so 123,456 shows as 12万+.
                    return $"{count / 10000}万+";
                }
                else
                {
                    return $"{count}";
                };

            }
            catch (Exception ex)
            {
                LogUtils.Error("ExtraBoxs.GambleView", ex.Message);
            }

            return "";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }

    }
}
