/*
 * Formats a numeric user level as "LV-n" for binding, capping it at 60 and returning an empty
 * string for null or unconvertible input.
 */
using System;
using System.Globalization;
using System.Windows.Controls;
using System.Windows.Data;
using BelvaTra.UI;

namespace DaldeVio.Module.Person.Converter
{
    class UserLevelToString : IValueConverter
    {
        public static UserLevelToString Instance
        {
            get
            {
                return LazyInstance.Value;
            }
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (value == null)
                {
                    return "";
                }
                    
                int level = System.Convert.ToInt32(value);
                // Any non-null converter parameter, whatever its value, shifts the level up by
                // one, e.g. 41 becomes "LV-42".
                if (parameter != null)
                {
                    level++;
                }

                // The cap applies after the shift, so 59 with a parameter and 75 without one both
                // show "LV-60"; there is no lower bound.
                if (level > 60)
                {
                    level = 60;
                }

                return $"LV-{level}";
            }
            catch (Exception ex)
            {
                PersonLog.Error(ex.Message);
            }

            return "";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
        private static readonly Lazy<UserLevelToString> LazyInstance = new Lazy<UserLevelToString>(() =>
        {
            var instance = new UserLevelToString();
            return instance;
        });
    }
}
