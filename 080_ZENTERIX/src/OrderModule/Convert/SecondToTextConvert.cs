/*
 * Turns a bound value into a seconds label such as "30s" when its text parses as an int. Null, or
 * anything that does not parse such as "1.5", becomes an empty string.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace Zenterix.OrderModule.Convert
{
    class SecondToTextConvert: IValueConverter
    {
        public static SecondToTextConvert Instance => Lazy.Value;
        private static readonly Lazy<SecondToTextConvert> Lazy = new Lazy<SecondToTextConvert>(() => new SecondToTextConvert());

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
            {
                return "";
            }
            if (int.TryParse(value.ToString(), out int intValue))
            {
                // Negative numbers pass through unchanged, so -5 shows as "-5s".
                return $"{intValue}s";
            }
            else
            {
                return "";
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
