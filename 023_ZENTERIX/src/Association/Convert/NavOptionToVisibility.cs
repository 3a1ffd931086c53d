/*
 * The Visibility counterpart of NavOptionToChecked. The result is Visible only when the bound
 * value is a boxed non-negative int equal to the ConverterParameter parsed as an int. Every other
 * case gives Hidden, including null inputs, negative tags and failed casts or parses.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Zenterix.Association.Convert
{
    public class NavOptionToVisibility : IValueConverter
    {
        public static NavOptionToVisibility Instance
        {
            get
            {
                return Lazy.Value;
            }
        }
        private static readonly Lazy<NavOptionToVisibility> Lazy =
        new Lazy<NavOptionToVisibility>(() => new NavOptionToVisibility());

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (parameter == null)
                {
                    return Visibility.Hidden;
                }
                if (value == null)
                {
                    return Visibility.Hidden;
                }
                // This unboxes directly, so only a boxed int gets past this line; any other type
                // is caught and gives Hidden.
                int tag = (int)value;
                if (tag < 0)
                {
                    return Visibility.Hidden;
                }
                // int.Parse throws FormatException for text such as "A", and the catch turns that
                // into Hidden; e.g. tag 2 with parameter "2" gives Visible.
                if (tag == int.Parse(parameter.ToString()))
                {
                    return Visibility.Visible;
                }
                return Visibility.Hidden;

            }
            catch (Exception)
            {

            }
            return Visibility.Hidden;
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
