/*
 * Maps a HourRankItemType value to a Visibility. With no parameter, only kCommonRank is Visible;
 * with the parameter "-" the result is inverted, so kCurrentPresenterRank is Visible. A value of
 * any other type returns Collapsed.
 */
using System;
using System.Windows.Data;
using System.Windows;
using System.Globalization;
using Zenterix.RoomRankView.ViewModel.JiaoYou;

namespace Zenterix.RoomRankView.Convert
{
    class HourUserTypeToVisibility: IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is HourRankItemType)
            {
                try
                {
                    var showValue = (HourRankItemType)value;
                    if (parameter == null && (value != null))
                    {
                        return ( showValue == HourRankItemType.kCommonRank) ? Visibility.Visible : Visibility.Collapsed;
                    }
                    // "-" is the only parameter that inverts the result; any other non-null
                    // parameter, such as "x", skips both branches and ends Collapsed.
                    if ((parameter != null) && (parameter.ToString() == "-"))
                    {
                        return (showValue == HourRankItemType.kCommonRank) ? Visibility.Collapsed : Visibility.Visible;
                    }
                }
                catch
                {

                }
            }
            return Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
