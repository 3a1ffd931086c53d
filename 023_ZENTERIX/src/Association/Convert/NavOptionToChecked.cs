/*
 * Reports whether a navigation option is the selected one. The bound value must be a boxed int
 * that is zero or more and equal to the ConverterParameter parsed as an int. Every other case
 * gives false: a null value or parameter, a negative tag, a boxed value of another type, or a
 * parameter that is not an integer.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Zenterix.Association.Convert
{
    public class NavOptionToChecked : IValueConverter
    {
        public static NavOptionToChecked Instance
        {
            get
            {
                return Lazy.Value;
            }
        }
        private static readonly Lazy<NavOptionToChecked> Lazy =
        new Lazy<NavOptionToChecked>(() => new NavOptionToChecked());

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (parameter == null)
                {
                    return false;
                }
                if (value == null)
                {
                    return false;
                }
                // This is a direct unbox, so a boxed long or a string throws InvalidCastException
                // and ends in false rather than being converted.
                int tag = (int)value;
                if (tag < 0)
                {
                    return false;
                }
                // e.g. tag 2 with parameter "2" gives true; a parameter such as "x" makes
                // int.Parse throw, which gives false.
                if (tag == int.Parse(parameter.ToString()))
                {
                    return true;
                }
            }
            catch (Exception)
            {

            }
            return false;
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
