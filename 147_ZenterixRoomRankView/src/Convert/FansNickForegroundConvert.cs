/*
 * Picks the foreground brush for a nickname from the bound value. A value whose text parses as a
 * positive integer gets the red brush; anything else gets the black brush, including null, unset,
 * non-numeric input and any exception. Both brushes are built once in the static constructor and
 * shared by every conversion.
 */
using System;
using System.Windows.Data;
using System.Windows;
using System.Globalization;
using System.Windows.Media;

namespace Zenterix.RoomRankView.Convert
{
    class FansNickForegroundConvert : IValueConverter
    {
        private static SolidColorBrush NormalBrush;
        private static SolidColorBrush SuperFansBrush;

        static FansNickForegroundConvert()
        {
            try
            {
                NormalBrush = new SolidColorBrush(System.Windows.Media.Color.FromRgb(0, 0, 0));
                SuperFansBrush = new SolidColorBrush(System.Windows.Media.Color.FromRgb(240, 0, 0));
            }
            catch
            {
            }
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if ((value == null) || (value == DependencyProperty.UnsetValue))
                {
                    return NormalBrush;
                }
                int iHasVip = -1;
                // TryParse leaves 0 when it fails, so "abc" or "1.5" give the black brush, while
                // "2" gives the red one.
                int.TryParse(value.ToString(), out iHasVip);
                if (iHasVip > 0)
                {
                    return SuperFansBrush;
                }
                return NormalBrush;
            }
            catch
            {

            }
            return NormalBrush;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
