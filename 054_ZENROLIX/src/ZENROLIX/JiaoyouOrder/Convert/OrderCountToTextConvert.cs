/*
 * Turns an order-taking count into display text and switches to units of ten thousand (万) from
 * 10000 upward; a null value, or one that is not a boxed long, gives an empty string.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace ZENROLIX.JiaoyouOrder.Convert
{
    public class OrderCountToTextConvert : IValueConverter
    {
        private static readonly Lazy<OrderCountToTextConvert> lazy = new Lazy<OrderCountToTextConvert>(() => new OrderCountToTextConvert());

        public static OrderCountToTextConvert Instance => lazy.Value;

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
            {
                return "";
            }
            try
            {
                // The unbox needs a boxed long exactly; a boxed int throws InvalidCastException,
                // and the catch turns that into an empty string.
                long i = (long)value;           //数量
                if (i <= 9999)                  //如果少于万
                {
                    string s = $"已接单{i}次";
                    return s;
                }
                else
                {
                    if (i % 10000 == 0)         //如果是整万
                    {
                        string s = $"已接单{i / 10000}万次";
                        return s;
                    }
                    else                        //多于万
                    {
                        // The remainder is padded to four digits: 12345 splits into 1 and 2345,
                        // giving 1.2345万, and 10005 gives 1.0005万.
                        string s = $"已接单{i / 10000}.{i % 10000:D4}万次";
                        return s;
                    }
                }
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
