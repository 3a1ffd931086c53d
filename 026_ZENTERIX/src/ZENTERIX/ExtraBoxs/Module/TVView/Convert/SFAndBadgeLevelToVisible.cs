/*
 * Multi-value converter that shows an element only in mode 3, and only when either of two badge
 * levels is zero or below. The mode is parsed from its string form and both levels are unboxed as
 * int, so a value of another boxed type throws and yields Collapsed.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace Zenterix.ExtraBoxs.Module.TVView.Convert
{
    //翻牌桌绑定
    internal class SFAndBadgeLevelToVisible : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (values.Length == 3 || values[0] != null || values[1] != null || values[2] != null)
                {
                    var mode = int.Parse(values[0].ToString());
                    var iBadgeLevel = (int)values[1];
                    var iBadgeLevelSell = (int)values[2];
                    if (mode == 3)
                    {
                        // Either level at or below zero is enough: levels 0 and 5 give Visible,
                        // while levels 2 and 5 give Collapsed.
                        if (iBadgeLevelSell <= 0 || iBadgeLevel <= 0)
                        {
                            return Visibility.Visible;
                        }
                    }
                }
            }
            catch (Exception e)
            {

            }
            // Reached for other modes, for two positive levels and after any exception.
            return Visibility.Collapsed;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
