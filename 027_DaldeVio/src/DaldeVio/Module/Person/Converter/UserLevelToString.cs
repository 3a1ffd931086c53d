/*
 * Formats a level number as "LV-n" text for WPF bindings, capped at 60. A non-null converter
 * parameter shifts the shown level up by one. Null or non-convertible values produce an empty
 * string.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace DaldeVio.Module.Person.Converter
{
    class UserLevelToString : System.Windows.Data.IValueConverter
    {
        private static readonly Lazy<UserLevelToString> LazyInstance =
            new Lazy<UserLevelToString>(() => new UserLevelToString());

        public static UserLevelToString Instance => LazyInstance.Value;

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (value == null)
                {
                    return "";
                }

                // `Convert.ToInt32` throws for values that cannot be converted; that exception is
                // logged and the method returns "".
                var level = System.Convert.ToInt32(value);
                // Any non-null parameter adds one before the cap is applied. For example, 59
                // becomes "LV-60", and 60 becomes 61, which is then capped back to "LV-60".
                if (parameter != null)
                {
                    level++;
                }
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
    }
}
