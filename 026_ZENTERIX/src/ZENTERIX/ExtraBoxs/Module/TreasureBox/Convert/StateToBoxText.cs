/*
 * Turns a two-value binding, a remaining time in milliseconds and an active flag, into the
 * treasure box button text. While either value is missing or the flag is false it shows a fixed
 * label; otherwise it shows minutes and seconds as mm:ss.
 */
using BelvaTra.Log;
using System;
using System.Windows.Data;


namespace Zenterix.ExtraBoxs.Module.TreasureBox.Convert
{
    public class StateToBoxText : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                // 初始化时还未返回数据
                if (values == null || values[0] == null || values[1] == null)
                {
                    return "百宝箱";
                }

                var state = bool.Parse(values[1].ToString());
                if (!state)
                {
                    return "百宝箱";
                }

                // Only the Minutes and Seconds parts are printed: 125000 ms gives 02:05, and
                // 3725000 ms (one hour, two minutes, five seconds) also gives 02:05. A value that
                // fails to parse ends in the catch, and the converter returns the boolean false.
                uint time = uint.Parse(values[0].ToString());
                TimeSpan ts = TimeSpan.FromMilliseconds(time);
                return $"{ts.Minutes:D2}:{ts.Seconds:D2}";
            }
            catch
            {

            }

            return false;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }


    }
}
