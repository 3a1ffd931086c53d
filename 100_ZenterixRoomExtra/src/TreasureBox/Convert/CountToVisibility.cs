/*
 * Collapses an element when a bound count is 0 and shows it otherwise.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media.Effects;

namespace Zenterix.RoomExtra.TreasureBox.Convert
{
    /// <summary>
    /// 数量
    /// </summary>
    public class CountToVisibility : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                // The unboxing cast needs a boxed uint exactly; an int, null or any other type
                // throws and the element is collapsed.
                return (uint)value == 0 ? Visibility.Collapsed : Visibility.Visible;
            }
            catch (Exception) { }
            return Visibility.Collapsed;
        }

        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
