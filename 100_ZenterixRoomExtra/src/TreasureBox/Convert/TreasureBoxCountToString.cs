/*
 * Formats a prize count from an id and count pair. Id -1 returns the converter parameter
 * unchanged; any other id gives "x " plus the count, so 3 gives "x 3".
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media.Effects;
using Zenterix.Converter.Interface;

namespace Zenterix.RoomExtra.TreasureBox.Convert
{
    public class TreasureBoxCountToString : System.Windows.Data.IMultiValueConverter
    {
        public object Convert(object[] value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                var id = System.Convert.ToInt32(value[0]);
                // Both values are converted before the id check, so a count that cannot convert
                // yields "" even for id -1.
                var count = System.Convert.ToInt32(value[1]);

                if (id == -1)
                {
                    return parameter;
                }
                return String.Format("x {0}", count);
            }
            catch (Exception) { }
            return "";
        }

        public object[] ConvertBack(object value, System.Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
