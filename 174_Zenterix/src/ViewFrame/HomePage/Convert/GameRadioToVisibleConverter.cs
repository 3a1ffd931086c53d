/*
 * A multi-binding converter that returns true when the GameItem in values[0] has the same ID as
 * values[1], such as marking the selected game's radio.
 */
using Zenterix.ViewFrame.HomePage.Model;
using System;
using System.Globalization;
using System.Windows.Data;

namespace Zenterix.ViewFrame.HomePage.Convert
{
    /// <summary>
    /// UI数据转换类
    /// </summary>
    public class GameRadioToVisibleConverter : IMultiValueConverter
    {

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Needs at least two values. A null entry or a first value that isn't a GameItem
            // yields false.
            if (values[0] != null && values[1] != null )
            {
                GameItem item = values[0] as GameItem;
                if (item == null)
                {
                    return false;
                }
                // The IDs are compared as text, so an int 5 and a string "5" are treated as equal.
                return ( item.iGameID.ToString()== values[1].ToString());
            }

            return false;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
