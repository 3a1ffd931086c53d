/*
 * Decides the visibility of four elements from a state and a time. Each element passes its number
 * 0 to 3 as the converter parameter, and for any valid pair exactly one of the four is visible.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media.Effects;
using Zenterix.Converter.Interface;

namespace Zenterix.RoomExtra.TreasureBox.Convert
{
    public class TreasureBoxStateToVisibility : System.Windows.Data.IMultiValueConverter
    {
        public object Convert(object[] value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (value[0] == DependencyProperty.UnsetValue || value[1] == DependencyProperty.UnsetValue)
                {
                    return Visibility.Collapsed;
                }
                // Example: state 0 with time 1500 shows only parameter 2, and state 0 with time 0
                // shows only parameter 0. States other than 1 and 2 also follow the time rule.
                var state = System.Convert.ToInt32(value[0]);
                var time = System.Convert.ToUInt32(value[1]);
                // A missing or non-numeric parameter throws, and the element stays collapsed.
                var type = int.Parse(parameter.ToString());

                if (state == 2)
                {
                    return type == 3 ? Visibility.Visible : Visibility.Collapsed;
                }
                if (state == 1)
                {
                    return type == 1 ? Visibility.Visible : Visibility.Collapsed;
                }

                //state==0
                if (time == 0)
                {
                    return type == 0 ? Visibility.Visible : Visibility.Collapsed;
                }
                return type == 2 ? Visibility.Visible : Visibility.Collapsed;
            }
            catch (Exception) { }
            return Visibility.Collapsed;
        }

        public object[] ConvertBack(object value, System.Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
