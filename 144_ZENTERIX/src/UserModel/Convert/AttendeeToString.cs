using System;
using System.Globalization;
using System.Windows.Data;

namespace Zenterix.UserModel.Convert
{
    /// <summary>
    /// Shortens counts with one truncated decimal: 123456 gives "12.3万", 250000000 gives "2.5亿".
    /// Unparsable input gives an empty string.
    /// </summary>
    class AttendeeToString : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string text = "";
            try
            {
                long num = long.Parse(value.ToString());
                text = num.ToString();
                // Values up to 99999999 stay in 万 form, and up to 9999 are shown in full.
                if (num > 99999999)
                {
                    long num2 = num / 100000000;
                    long num3 = (num % 100000000) / 10000000;
                    text = $"{num2}.{num3}亿";
                }
                else if (num > 9999)
                {
                    long num2 = num / 10000;
                    long num3 = (num % 10000) / 1000;
                    text = $"{num2}.{num3}万";
                }
            }
            catch
            {
            }
            return text;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
