/*
 * Formats a presenter's growth rank for display. Ranks from 1 to 999 show as the number itself,
 * and every other integer shows as "999+". Text that cannot be read as an integer yields an empty
 * string.
 */
using System;
using System.Windows.Data;

namespace Zenterix.JiaoYou.Convert
{
    class PresenterGrowRankToString : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (value == null)
                {
                    return "999+";
                }
                else
                {
                    // Throws for text such as "1.5" or values beyond int range, which lands on the
                    // empty-string return.
                    int v = System.Convert.ToInt32(value.ToString());
                    // Zero or negative ranks, e.g. -3, are shown like an over-range rank such as
                    // 1000.
                    if (v <= 0)
                    {
                        return "999+";
                    }
                    if (v > 999)
                    {
                        return "999+";
                    }
                    return v.ToString();
                }
            }
            catch
            {

            }
            return "";
        }
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
