/*
 * Shows an element only while input 0, a state, is 1 and input 1, a count of remaining seconds, is
 * above 0: state 1 with 30 seconds left is Visible, while state 1 with 0 or state 2 with 30 is
 * Collapsed. Both inputs are parsed from their text, so non-numeric text, including that of an
 * unset value, throws, is logged and collapses the element.
 */
using BelvaTra.Log;
using System;
using System.Windows;
using System.Windows.Data;

namespace Zenterix.ExtraBoxs.Module.GambleView.Convert
{
    //离封盘结束时间大于0，且竞猜状态为1的时候visible，否则隐藏
    class LeaveTimeAndStateToVisible : IMultiValueConverter
    {
        public object Convert(object[] values, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (values == null ||values.Length < 2 || values[0] == null || values[1] == null)
                {
                    return Visibility.Collapsed;
                }

                var ganbleState = int.Parse(values[0].ToString());
                //离开时间
                var betOffleaveTime = int.Parse(values[1].ToString());

                //状态为1，剩余时间大于0
                if (ganbleState == 1 && betOffleaveTime > 0)
                {
                    return Visibility.Visible;
                }
            }
            catch (Exception ex)
            {
                LogUtils.Error("ExtraBoxs.GambleView", ex.Message);
            }
            return Visibility.Collapsed;
        }

        public object[] ConvertBack(object value, System.Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
