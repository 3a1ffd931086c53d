/*
 * Formats an order count as a 接单量 label and shortens counts above 10000 to units of ten thousand
 * with one decimal.
 */
using System;
using System.Windows.Data;

namespace Zenterix.JiaoYou.OrderModule.Convert
{
    class OrderCountToStrConvert : IValueConverter
    {
        private static readonly Lazy<OrderCountToStrConvert> lazy = new Lazy<OrderCountToStrConvert>(() => new OrderCountToStrConvert());
        public static OrderCountToStrConvert Instance { get { return lazy.Value; } }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
            {
                return null;
            }

            var cnt = (int)value;
            string str;
            // The boxed value must be an int or the cast throws. For example, 12345 gives 1.2345,
            // which N1 formats as 接单量1.2w, while exactly 10000 is not above the limit and prints
            // as 接单量10000.
            if (cnt > 10000)
            {
                str = string.Format("接单量{0:N1}w", cnt / 10000.0);
            }
            else
            {
                str = string.Format("接单量{0}", cnt);
            }

            return str;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
