/*
 * Turns a color string from a binding into a SolidColorBrush, returning a shared dark gray brush
 * for null, empty or unparseable input.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;

namespace Zenterix.RoomExtra.DIYActivity.Convert
{
    public class StringToBrushConvert : IValueConverter
    {
        /// <summary>
        /// Static and rebuilt by each constructor as opaque RGB 52,52,52.
        /// </summary>
        private static SolidColorBrush defaultBrush;
        public StringToBrushConvert()
        {
            try
            {
                defaultBrush = new SolidColorBrush(Color.FromArgb(255,52,52,52));
            }
            catch(Exception e)
            {

            }
        }
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (value != null)
                {
                    string ConvertValue = value.ToString();
                    if (ConvertValue.Length > 0)
                    {
                        BrushConverter brushConverter = new BrushConverter();
                        SolidColorBrush brush = new SolidColorBrush();
                        // BrushConverter accepts forms such as named colors or "#RRGGBB"; a bad
                        // string throws and the catch returns defaultBrush, while a result that is
                        // not a SolidColorBrush comes back as null.
                        brush = brushConverter.ConvertFromString(ConvertValue) as SolidColorBrush;
                        return brush;
                    }
                }
            }
            catch (Exception e)
            {
            }

            return defaultBrush;
        }
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
