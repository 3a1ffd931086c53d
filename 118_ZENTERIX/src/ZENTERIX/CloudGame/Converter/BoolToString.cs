/*
 * Two WPF converters that map a bool to one of two values written in the converter parameter as
 * "trueValue-falseValue". BoolToIntConverter reuses the base split and then parses the chosen text
 * as an int.
 */
using System;
using System.Windows.Data;

namespace Zenterix.CloudGame.Converter
{
    /// <summary>
    /// 根据Bool值转换字符串。
    /// parameter 1-0，true返回1，false返回0
    /// </summary>
    /// <seealso cref="System.Windows.Data.IValueConverter" />
    class BoolToStringConvert : IValueConverter
    {
        public virtual object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (parameter is string sParam)
            {
                // The parameter must split into exactly two parts. For example, "1-0" with true
                // gives "1". A parameter such as "a-b-c" gives null.
                var strings = sParam.Split('-');
                if (strings.Length == 2 && value is bool bVal)
                {
                    return bVal ? strings[0] : strings[1];
                }
            }

            return null;
        }

        public virtual object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }

    class BoolToIntConverter : BoolToStringConvert
    {
        public override object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // If the base returns null, or the text is not an integer, the result falls back to 0.
            // For example, "1-0" with false gives 0.
            object v = base.Convert(value, targetType, parameter, culture);
            if (v == null)
            {
                return 0;
            }

            if (v is string sV && int.TryParse(sV, out var result))
            {
                return result;
            }

            return 0;
        }
    }
}
