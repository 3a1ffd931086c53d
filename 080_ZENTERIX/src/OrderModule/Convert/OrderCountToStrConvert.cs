/*
 * Formats a bound order count as a "接单量" label, writing counts above 10000 in units of ten
 * thousand with one decimal and a "w" suffix, and returns null for a null value.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace Zenterix.OrderModule.Convert
{
    /// <summary>
    /// 接单量转字符串显示
    /// </summary>
    class OrderCountToStrConvert: IValueConverter
    {
        public static OrderCountToStrConvert Instance => lazy.Value;
        private static readonly Lazy<OrderCountToStrConvert> lazy = new Lazy<OrderCountToStrConvert>(() => new OrderCountToStrConvert());

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
            {
                return null;
            }
            // Text that is not a whole int leaves intValue at 0, giving "接单量0"; exactly 10000
            // still takes the plain branch.
            int.TryParse(value.ToString(), out int intValue);
            if (intValue <= 10000)
            {
                return $"接单量{intValue}";
            }
            else
            {
                // 12345 becomes 1.2345 and N1 renders it as "1.2", so the label is "接单量1.2w";
                // separators follow the current culture.
                return $"接单量{intValue / 10000.0:N1}w";
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
