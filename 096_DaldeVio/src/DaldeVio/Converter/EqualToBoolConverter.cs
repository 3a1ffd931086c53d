/*
 * A WPF value converter that yields true when the bound value and the converter parameter have the
 * same string form, and false otherwise; one shared, lazily created instance is exposed through
 * Instance.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace DaldeVio.Converter
{
    class EqualToBoolConverter : System.Windows.Data.IValueConverter
    {
        private static readonly Lazy<EqualToBoolConverter> Lazy = new Lazy<EqualToBoolConverter>(() => new EqualToBoolConverter());

        public static EqualToBoolConverter Instance => Lazy.Value;

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (value == null || parameter == null)
                {
                    return false;
                }

                // Comparing ToString results lets an int 3 match a XAML parameter "3"; the string
                // comparison is ordinal and case-sensitive, so "Dark" against "dark" gives false.
                return value.ToString() == parameter.ToString();
            }
            catch (Exception ex)
            {
                LogHelper.LogError("EqualToBoolConverter Convert Exception: " + ex.Message);
            }

            return false;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Binding back is not supported; null is returned.
            return null;
        }
    }
}
