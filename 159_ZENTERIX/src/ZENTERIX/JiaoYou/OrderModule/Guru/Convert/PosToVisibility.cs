/*
 * Shows an element only for a bound int that is zero or more; null, a negative number or a value
 * that is not a boxed int collapses it.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace Zenterix.JiaoYou.OrderModule.Guru.Convert
{
    class PosToVisibility : IValueConverter
    {
        private static readonly Lazy<PosToVisibility> lazy = new Lazy<PosToVisibility>(() => { return new PosToVisibility(); });
        public static PosToVisibility Instance { get { return lazy.Value; } }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (value == null)
                {
                    return Visibility.Collapsed;
                }
                // The cast throws for a long or a string, which lands in the catch. Example: 0
                // gives Visible, and -1 gives Collapsed.
                int sec = (int)value;
                if (sec < 0)
                {
                    return Visibility.Collapsed;
                }
                return Visibility.Visible;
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
