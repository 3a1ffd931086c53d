/*
 * Returns the orange highlight brush when the text of values[0] equals the text of values[1] and
 * is not empty, and the dark grey normal brush otherwise. A null array or a null in either slot
 * also gives the normal brush, and so does an array with fewer than two values, through the catch.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace Zenterix.Association.Convert
{
    public class VipLogToForeground : IMultiValueConverter
    {
        public static VipLogToForeground Instance
        {
            get
            {
                return Lazy.Value;
            }
        }
        private static readonly Lazy<VipLogToForeground> Lazy =
        new Lazy<VipLogToForeground>(() => new VipLogToForeground());
        private static SolidColorBrush NorBrush = new SolidColorBrush(Color.FromRgb(68, 68, 68));
        private static SolidColorBrush HighLightBrush = new SolidColorBrush(Color.FromRgb(255, 137, 0));
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (values == null || values[0] == null ||
                    values[1] == null)
                {
                    return NorBrush;
                }
                // The empty check keeps two blank values from counting as a match; "" and "" give
                // the normal brush, while 7 and "7" give the highlight.
                if (values[0].ToString() == values[1].ToString() && values[0].ToString() != "")
                {
                    return HighLightBrush;
                }
            }
            catch { }
            return NorBrush;
        }
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
