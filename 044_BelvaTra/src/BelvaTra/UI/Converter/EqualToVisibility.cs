using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace BelvaTra.UI.Converter
{
    public class EqualToVisibility : IValueConverter
    {
        private static readonly Lazy<EqualToVisibility> Lazy = new Lazy<EqualToVisibility>(() => new EqualToVisibility());
        public static EqualToVisibility Instance => Lazy.Value;

        /// <summary>
        /// Visible when the value reads the same as the parameter (an enum value against its
        /// number, for example), else Collapsed.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null || parameter == null)
            {
                return Visibility.Collapsed;
            }
            string text = value is Enum ? System.Convert.ToInt64(value).ToString() : value.ToString();
            return text == parameter.ToString() || value.ToString() == parameter.ToString() ? Visibility.Visible : Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
