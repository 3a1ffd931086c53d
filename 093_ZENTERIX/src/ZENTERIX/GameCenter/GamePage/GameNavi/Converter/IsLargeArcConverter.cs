/*
 * Turns a numeric binding value into a bool that is true only when the value exceeds 180. It
 * returns false for null, for unparseable text and after a logged exception, and ConvertBack
 * returns null.
 */
using BelvaTra.Log;
using System;
using System.Globalization;
using System.Windows.Data;

namespace Zenterix.GameCenter.GamePage.GameNavi.Converter
{
    public class IsLargeArcConverter : IValueConverter
    {
        private static readonly Lazy<IsLargeArcConverter> Lazy = new Lazy<IsLargeArcConverter>(() => new IsLargeArcConverter());

        public static IsLargeArcConverter Instance => Lazy.Value;

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (value != null)
                {
                    double.TryParse(value.ToString(), out var width);
                    // Exactly 180 gives false and 180.5 gives true. Unparseable text parses to 0
                    // and so gives false.
                    return width > 180;
                }
            }
            catch (Exception e)
            {
                LogUtils.Error("Zenterix.GameCenter", $"IsLargeArcConverter Convert Exception: {e.Message}", 2);
            }

            return false;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
