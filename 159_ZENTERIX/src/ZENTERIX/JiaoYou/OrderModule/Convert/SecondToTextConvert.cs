/*
 * Renders a whole number of seconds with an s suffix, and an empty string for anything else.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Zenterix.JiaoYou.OrderModule.Convert
{
    class SecondToTextConvert : IValueConverter
    {

        private static readonly Lazy<SecondToTextConvert> lazy = new Lazy<SecondToTextConvert>(() => new SecondToTextConvert());
        public static SecondToTextConvert Instance { get { return lazy.Value; } }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value != null)
            {
                int iv = 0;
                // Parsing the ToString output accepts both numbers and numeric strings: 30 or the
                // string 30 give 30s, while null, 1.5 or text that is not a whole number give an
                // empty string.
                if (int.TryParse(value.ToString(), out iv))
                {

                    return string.Format("{0}s", iv);
                }
                return "";
            }

            return "";
        }


        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
