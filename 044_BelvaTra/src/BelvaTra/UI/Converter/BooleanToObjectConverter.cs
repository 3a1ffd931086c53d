using System;
using System.Globalization;
using System.Windows.Data;

namespace BelvaTra.UI.Converter
{
    /// <summary>
    /// TrueValue for true, FalseValue for anything else.
    /// </summary>
    public class BooleanToObjectConverter : IValueConverter
    {
        public object TrueValue { get; set; }

        public object FalseValue { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is bool b && b ? TrueValue : FalseValue;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Equals(value, TrueValue);
        }
    }
}
