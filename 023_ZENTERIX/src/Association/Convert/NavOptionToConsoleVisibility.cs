/*
 * Shows an element only when the bound navigation tag is a boxed int greater than 3. Tags 0 to 3,
 * negatives, null and values of other types give Hidden.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Zenterix.Association.Convert
{
    public class NavOptionToConsoleVisibility : IValueConverter
    {
        public static NavOptionToConsoleVisibility Instance
        {
            get
            {
                return Lazy.Value;
            }
        }
        private static readonly Lazy<NavOptionToConsoleVisibility> Lazy =
        new Lazy<NavOptionToConsoleVisibility>(() => new NavOptionToConsoleVisibility());

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (value == null)
                {
                    return Visibility.Hidden;
                }
                // This unboxes directly, so a boxed long or a string throws and the catch leaves
                // the result Hidden; e.g. 4 gives Visible and 3 gives Hidden.
                int tag = (int)value;
                if (tag > 3)
                {
                    return Visibility.Visible;
                }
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
