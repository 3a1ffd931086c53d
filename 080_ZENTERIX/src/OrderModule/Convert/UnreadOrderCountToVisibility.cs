/*
 * Shows an element only when a bound unread-order count is 2 or more. It collapses the element for
 * null, for 0 or 1, and for text that is not a whole int.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace Zenterix.OrderModule.Convert
{
    class UnreadOrderCountToVisibility: IValueConverter
    {
        public static UnreadOrderCountToVisibility Instance => Lazy.Value;
        private static readonly Lazy<UnreadOrderCountToVisibility> Lazy = new Lazy<UnreadOrderCountToVisibility>(() => new UnreadOrderCountToVisibility());

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (value == null)
                {
                    return Visibility.Collapsed;
                }
                // A failed parse leaves intV at 0, so "abc" collapses just like a count of 0 or 1.
                int.TryParse(value.ToString(), out int intV);
                return intV >= 2 ? Visibility.Visible : Visibility.Collapsed;
            }
            catch (Exception e)
            {
                // Any exception is passed by message to LogHelper.LogError and then falls through
                // to Collapsed.
                LogHelper.LogError(e.Message);
            }
            return Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
