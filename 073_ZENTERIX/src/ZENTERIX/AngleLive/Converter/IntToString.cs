/*
 * Formats a bound count as text clamped to between "0" and "99+". Null input gives an empty
 * string, and errors are logged before the same empty string is returned.
 */
using BelvaTra.UI;
using System;
using System.Globalization;
using System.Windows.Data;

namespace Zenterix.AngleLive.Converter
{
    internal class IntToString : IValueConverter
    {
        private static readonly Lazy<IntToString> Lazy = new Lazy<IntToString>(() => { return new IntToString(); });

        public static IntToString Instance { get { return Lazy.Value; } }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (value != null)
                {
                    int nVal;
                    // An unparsable value leaves nVal at 0 and so shows "0"; for example, 150
                    // shows "99+", 42 shows "42" and -3 shows "0".
                    int.TryParse(value.ToString(), out nVal);
                    if (nVal < 0)
                    {
                        return "0";
                    }
                    if (nVal > 99)
                    {
                        return "99+";
                    }
                    return nVal.ToString();
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
            return "";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
