/*
 * Adds two bound values for a multi-binding and returns the total as a double. It falls back to
 * 100 when a value is missing, the sum is not positive, or parsing fails.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Zenterix.ExtraBoxs.Module.GambleView.Convert
{
    public class SumToValue : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (values == null || values.Length < 2 || values[0] == null || values[1] == null)
                {
                    return 100d;
                }
                // Values are parsed from their string form. Anything that does not read as a whole
                // number throws and is logged below; 30 and 70 give 100.0.
                long v1 = long.Parse(values[0].ToString());
                long v2 = long.Parse(values[1].ToString());

                long sum = v1 + v2;
                // A zero or negative total becomes 100: -5 and 3 give 100.0, not -2.
                if ( sum <= 0)
                {
                    sum = 100;
                }
                return (double)(sum);
            }
            catch (Exception ex)
            {
                BelvaTra.Log.LogUtils.Error("ExtraBoxs.GambleView", ex.Message, 2);
            }
            return 100d;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            // Returns null, passing no values back to the sources.
            return null;
        }
    }
}
