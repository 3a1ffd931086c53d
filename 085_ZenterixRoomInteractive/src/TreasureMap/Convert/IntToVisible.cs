/*
 * WPF one-way converter from a value to a Visibility, with three modes chosen by the parameter.
 * With no parameter, a value that parses to an integer above 0 is Visible. A "-" parameter inverts
 * that test. Any other parameter is Visible only when its text equals the value's text. A null
 * value, a parse failure or any unmatched case gives Collapsed.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using BelvaTra.Dispatcher;
using Wup;

namespace Zenterix.RoomInteractive.TreasureMap.Convert
{
    /// <summary>
    /// 整数大于0，则显示元素，否则，不显示
    /// </summary>
    public class IntToVisible : IValueConverter
    {
        /// <summary>
        /// 转换逻辑
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object Convert(object value, Type targetType, object parameter,
                                                    CultureInfo culture)
        {
            try
            {
                // 这种方式判断，没有参数判断
                if (parameter == null && value != null)
                {
                    // For example, "3" gives Visible, and "0" or "-2" give Collapsed.
                    return int.Parse(value.ToString())> 0 ? Visibility.Visible : Visibility.Collapsed;
                }
                // 参数输入的是-，也就是对value进行刚刚相反的结果
                else if(parameter!=null && parameter.ToString() =="-")                           
                {
                   // Inverted: 0 gives Visible and 5 gives Collapsed. A null value throws here and
                   // is caught, so the result is Collapsed.
                   return  int.Parse(value.ToString()) >0 ? Visibility.Collapsed:Visibility.Visible;
                }
                // 相等判断
                else if(parameter!=null && value!=null)
                {
                 // This compares strings, so a parameter "2" matches the int 2 but not the text
                 // "02".
                 return   parameter.ToString() == value.ToString() ? Visibility.Visible : Visibility.Collapsed;
                }
            }
            catch
            {
            }
            return Visibility.Collapsed;
        }
        
        public object ConvertBack(object value, Type targetType, object parameter,CultureInfo culture)
        {
            // There is no reverse conversion, so bindings should use this converter one way only.
            return null;
        }
    }
}
