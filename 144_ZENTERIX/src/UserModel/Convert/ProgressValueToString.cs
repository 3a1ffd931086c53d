/*
 * Joins two bound numbers into a "current/total" label, so 3 and 10 become "3/10". Fewer than two
 * values, a null value or a value that fails Int32 conversion gives an empty string, and
 * converting back is not supported.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Zenterix.UserModel.Convert
{
    class ProgressValueToString : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values.Length < 2 || values[0] == null || values[1] == null)
            {
                return "";
            }
            try
            {
                int current = System.Convert.ToInt32(values[0]);
                int total = System.Convert.ToInt32(values[1]);
                return $"{current}/{total}";
            }
            catch (Exception)
            {
            }
            return "";
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
