/*
 * Turns a bound count into a visibility, showing the element only when the count is at least two;
 * null or non-int input collapses it.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace Zenterix.JiaoYou.OrderModule.Guru.Convert
{
    class UnreadOrderCountToVisibility : IValueConverter
    {
        private static readonly Lazy<UnreadOrderCountToVisibility> lazy = new Lazy<UnreadOrderCountToVisibility>(() => { return new UnreadOrderCountToVisibility(); });
        public static UnreadOrderCountToVisibility Instance { get { return lazy.Value; } }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (value == null)
                {
                    return Visibility.Collapsed;
                }
                int cnt = (int)value;
                // The threshold is two, not one: a count of 1 gives Collapsed and 2 or more gives
                // Visible. A non-int value throws into the catch and also collapses.
                return cnt >= 2 ? Visibility.Visible : Visibility.Collapsed;
            }
            catch { }
            return Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
