/*
 * Turns a bound value into a Visibility, and the converter parameter chooses one of three rules.
 * With no parameter, positive integers are shown. With a parameter of "-", positive integers are
 * hidden. Any other parameter shows the element only when its text equals the value's text. Every
 * path that matches no rule, or that throws while parsing, ends as Collapsed.
 */
#region

using System;
using System.Windows;
using System.Windows.Data;

#endregion

namespace Zenterix.WatchFrame.GiftWorldBanner.Convert
{
    /// <summary>
    ///     int
    /// </summary>
    public class IntToVisible : IValueConverter
    {
        /// <summary>
        ///     The hander for convert
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public Object Convert(Object value, Type targetType, Object parameter,
                              System.Globalization.CultureInfo culture)
        {
            try
            {
                // 无参数时，大于0的显示
                if (parameter == null && value != null)
                {
                    // For example, 3 gives Visible, while 0 or -2 give Collapsed. Text that is not
                    // an integer throws and ends as Collapsed.
                    return int.Parse(value.ToString()) > 0
                               ? Visibility.Visible
                               : Visibility.Collapsed;
                }
                // 参数为"-"时，大于0的不显示
                if (parameter != null && parameter.ToString() == "-")
                {
                    // This is the inverse of the first rule: 5 collapses and 0 shows. A null value
                    // throws on ToString here, so it also ends as Collapsed.
                    return int.Parse(value.ToString()) > 0
                               ? Visibility.Collapsed
                               : Visibility.Visible;
                }
                // 返回相等的时候显示
                if (parameter != null && value != null )
                {
                    // The comparison is done on strings, so parameter "2" matches value 2 but "02"
                    // does not.
                    return parameter.ToString() == value.ToString() ? Visibility.Visible :Visibility.Collapsed;
                }
            }
            catch
            {
            }
            // Reached when both value and parameter are null, when nothing matched, or after any
            // exception.
            return Visibility.Collapsed;
        }

        /// <summary>
        ///     The hander for convert back
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public Object ConvertBack(Object value, Type targetType, Object parameter,
                                  System.Globalization.CultureInfo culture)
        {
            return null;
        }


    }
}
