/*
 * Formats a user level as "LV" plus the number for one-way binding. Any non-null converter
 * parameter shows the next level instead, and the result is capped at 40: 39 with a parameter
 * gives LV40, and 45 gives LV40. Null or unconvertible input yields an empty string.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Zenterix.UserModel.Convert
{
    class UserLevelToString : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (value == null)
                {
                    return "";
                }
                int level = System.Convert.ToInt32(value);
                if (parameter != null)
                {
                    level++;
                }
                if (level > 40)
                {
                    level = 40;
                }
                return $"LV{level}";
            }
            catch
            {
            }
            return "";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
