/*
 * Formats a price stored in hundredths as a whole-number 币 label.
 */
using System;
using System.Windows.Data;

namespace Zenterix.JiaoYou.OrderModule.Convert
{
    class OrderPriceToStrConvert : IValueConverter
    {
        private static readonly Lazy<OrderPriceToStrConvert> lazy = new Lazy<OrderPriceToStrConvert>(() => new OrderPriceToStrConvert());
        public static OrderPriceToStrConvert Instance { get { return lazy.Value; } }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
            {
                return null;
            }

            var cnt = (int)value;
            // Integer division drops the remainder, so 1999 becomes 19币 and 99 becomes 0币; the
            // value must be a boxed int or the cast throws.
            return string.Format("{0}币", cnt / 100);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
