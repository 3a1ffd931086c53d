/*
 * Multi-binding converter that decides whether a bet control shows. When the first bound value is
 * 3, it shows only if the second value equals the converter parameter; any other state collapses
 * it. Missing or unset inputs keep it visible, conversion errors collapse it, and ConvertBack
 * returns null, so the binding works one way.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Zenterix.RoomExtra.GambleView.Convert
{
    public class BetStateToVisibility : IMultiValueConverter
    {

        public object Convert(object[] values, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (values == null || values.Length < 2 || values[0] == null || values[1] == null || parameter == null
                    || values[0] == DependencyProperty.UnsetValue || values[1] == DependencyProperty.UnsetValue)
                {
                    return Visibility.Visible;
                }

                int state = System.Convert.ToInt32(values[0]);
                int bet = System.Convert.ToInt32(values[1]);
                int betChanged = System.Convert.ToInt32(parameter);
                // State 3 with bet 2 and parameter "2" gives Visible; with bet 1 it gives
                // Collapsed.
                if (state == 3) //can bet
                {
                    return bet == betChanged ? Visibility.Visible : Visibility.Collapsed;
                }
            }
            catch (System.Exception)
            {
            }

            return Visibility.Collapsed;
        }

        public object[] ConvertBack(object value, System.Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
