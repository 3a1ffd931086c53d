/*
 * Decides whether an element tied to one bet type is shown. Input 0 is a state, input 1 is a bet
 * type, and the converter parameter is the bet type the element stands for. For state 3, only the
 * element whose parameter equals the bet type is visible; any other state collapses it. Incomplete
 * inputs leave it visible, while a conversion error collapses it.
 */
using BelvaTra.Log;
using System;
using System.Windows;
using System.Windows.Data;

namespace Zenterix.ExtraBoxs.Module.GambleView.Convert
{
    //竞猜状态与对应隐藏状态
    public class BetStateToVisibility : IMultiValueConverter
    {
        public object Convert(object[] values, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if(values==null||values.Length < 2||values[0]==null
                    ||values[1]==null||parameter==null||
                    values[0]==DependencyProperty.UnsetValue||values[1] ==DependencyProperty.UnsetValue)
                {
                    return Visibility.Visible;
                }

                var state = System.Convert.ToInt32(values[0]);
                var betType = System.Convert.ToInt32(values[1]);
                var paraType = System.Convert.ToInt32(parameter);//参数类型
                if (state == 3)
                {
                    // Example: state 3, bet type 2 and parameter "2" give Visible; parameter "1"
                    // gives Collapsed.
                    return betType == paraType ? Visibility.Visible : Visibility.Collapsed;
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
