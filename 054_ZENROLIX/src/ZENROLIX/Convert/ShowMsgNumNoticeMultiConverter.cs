/*
 * Decides whether a message-count badge shows, from two bound values (a switch state and a count)
 * plus a converter parameter that says which switch state this badge belongs to, so two badges
 * bound to the same values can show one at a time.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace ZENROLIX.Convert
{
    class ShowMsgNumNoticeMultiConverter : IMultiValueConverter
    {
        /// <summary>
        /// 消息数提示可见性转换
        /// </summary>
        ///<param name="values">开关状态与消息数。</param>
        ///<param name="targetType">要转换成的类型。</param>
        ///<param name="parameter">要使用的转换器参数。</param>
        ///<param name="culture">要用在转换器中的区域性。</param>
        public object Convert(object[] values, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {

            try
            {
                // Fewer than two values raises an index exception, which the catch turns into
                // Collapsed.
                if (values!=null && values[0] != null && values[1] != null && parameter != null)
                {
                    string balanceShowSwitch = values[0].ToString();
                    int msgNum = -1;
                    // On a failed parse TryParse sets msgNum to 0, so a non-numeric count keeps
                    // the badge collapsed.
                    int.TryParse(values[1].ToString(), out msgNum);
                    string onOff = parameter.ToString();
                    // For example, values "on" and "3" with parameter "1" give Visible, while the
                    // same values with parameter "0" fall through to Collapsed; a count of 0 never
                    // shows.
                    if (onOff == "1" && balanceShowSwitch == "on" && msgNum > 0)
                    {
                        return Visibility.Visible;
                    }
                    else if (onOff == "0" && balanceShowSwitch == "off" && msgNum > 0)
                    {
                        return Visibility.Visible;
                    }
                }
            }
            catch (Exception ex)
            {

            }


            return Visibility.Collapsed;
        }

        /// <summary>   
        /// 不使用。因为不涉及将目标值传回源属性的方案。
        /// </summary>   
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            // Throws instead of returning null, so a two-way binding cannot write back through
            // this converter.
            throw new NotSupportedException();
        }
    }
}
