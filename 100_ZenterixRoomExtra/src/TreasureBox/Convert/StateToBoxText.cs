/*
 * Chooses the treasure-box label from a millisecond count and a flag. If either value is missing
 * or the flag is false it shows the fixed text; otherwise it shows the count as mm:ss.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media.Effects;
using Zenterix.Converter.Interface;

namespace Zenterix.RoomExtra.TreasureBox.Convert
{
    //状态取得状态
    public class StateToBoxText : System.Windows.Data.IMultiValueConverter
    {
        public object Convert(object[] values, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (values == null || values[0] == null || values[1] == null)
                {
                    return "百宝箱";
                }
                // The flag is read through its string form, so a boxed bool and the text "True" or
                // "False" both parse. Example: 90,000 ms gives "01:30".
                if (!bool.Parse(values[1].ToString()))
                {
                    return "百宝箱";
                }
                TimeSpan time = TimeSpan.FromMilliseconds(uint.Parse(values[0].ToString()));
                return String.Format("{0:D2}:{1:D2}", time.Minutes, time.Seconds);
            }
            catch
            {
            }
            return false;
        }

        public object[] ConvertBack(object value, System.Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
