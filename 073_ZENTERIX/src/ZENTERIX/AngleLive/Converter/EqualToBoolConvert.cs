/*
 * Reports whether a bound value equals the converter parameter by comparing their ToString()
 * forms, so an enum value Red matches the parameter string "Red".
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Zenterix.AngleLive.Converter
{
    public class EqualToBoolConvert : IValueConverter
    {
        private static readonly Lazy<EqualToBoolConvert> lazy = new Lazy<EqualToBoolConvert>(() => { return new EqualToBoolConvert(); });
        public static EqualToBoolConvert Instance { get { return lazy.Value; } }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                // A missing value or parameter always yields false, and the string comparison is
                // ordinal and case-sensitive.
                if (value == null || parameter == null)
                {
                    return false;
                }
                if (value.ToString() == parameter.ToString())
                {
                    return true;
                }
            }
            catch { }
            return false;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
