/*
 * Formats a numeric count as display text for WPF bindings. Values above 9,999 are shortened with
 * a Chinese unit suffix for ten-thousands or hundred-millions, keeping one truncated decimal
 * digit. A single shared instance is exposed through a lazily created static property.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace DaldeVio.Module.Person.Converter
{
    class BeanCountToString : System.Windows.Data.IValueConverter
    {
        private static readonly Lazy<BeanCountToString> LazyInstance =
            new Lazy<BeanCountToString>(() => new BeanCountToString());

        public static BeanCountToString Instance => LazyInstance.Value;

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string str = "";
            try
            {
                if (value == null)
                {
                    return str;
                }

                double ec;
                // If parsing fails, `ec` stays 0, so any non-numeric input is shown as "0" rather
                // than blank.
                double.TryParse(value.ToString(), out ec);

                str = ec.ToString();
                // Example: 123456789 gives 1 hundred-million and a tenths digit of 2, so the text
                // is "1.2亿". The digit is truncated, not rounded.
                if (ec > 99999999L)
                {
                    var iValue = (long)ec;
                    long zhenged = (iValue / 100000000);
                    long xiaoshu = ((iValue % 100000000) / 10000000);
                    str = $"{zhenged}.{xiaoshu}亿";
                }
                else if (ec > 9999L)
                {
                    var iValue = (long)ec;
                    // Example: 56789 gives 5 ten-thousands and a tenths digit of 6, so the text is
                    // "5.6万". Values of 9,999 or less keep the plain `ToString` text.
                    long zhenged = (iValue / 10000);
                    long xiaoshu = ((iValue % 10000) / 1000);
                    str = $"{zhenged}.{xiaoshu}万";
                }
            }
            catch (Exception ex)
            {
                PersonLog.Error(ex.Message);
            }
            return str;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Reverse conversion is not supported and always returns null.
            return null;
        }
    }
}
