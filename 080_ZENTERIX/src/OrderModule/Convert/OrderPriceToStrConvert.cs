/*
 * Formats a bound integer price as a whole number of "币" by dividing it by 100, and returns null
 * for a null value.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace Zenterix.OrderModule.Convert
{
    class OrderPriceToStrConvert: IValueConverter
    {
        public static OrderPriceToStrConvert Instance => Lazy.Value;
        private static readonly Lazy<OrderPriceToStrConvert> Lazy = new Lazy<OrderPriceToStrConvert>(() => new OrderPriceToStrConvert());

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
            {
                return null;
            }
            int.TryParse(value.ToString(), out int intValue);
            // Integer division drops the remainder: 1999 gives "19币", and text that fails to parse
            // as int gives "0币".
            return $"{intValue / 100}币";
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
