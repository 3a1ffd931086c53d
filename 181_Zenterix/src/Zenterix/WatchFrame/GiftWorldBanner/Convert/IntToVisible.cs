/*
 * Maps an integer, or a match with the converter parameter, to Visible or Collapsed, and falls
 * back to Collapsed whenever no branch matches or parsing throws. ConvertBack always returns null,
 * so the binding runs one way only.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace Zenterix.WatchFrame.GiftWorldBanner.Convert
{
    /// <summary>
    /// 将整数装换成可见性
    /// </summary>
    public class IntToVisible : IValueConverter
    {
        /// <summary>
        /// 将整数装转成可见性
        /// </summary>
        /// <param name="value">整数</param>
        /// <param name="targetType">目标类型</param>
        /// <param name="parameter">空、"-" 或 比较值</param>
        /// <param name="culture">目标区域</param>
        /// <returns>Visible 或者 Collapsed</returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                // With no parameter, any positive number is Visible; for example 3 gives Visible,
                // while 0 or -1 give Collapsed.
                if (null == parameter && null != value)
                {
                    return (Int32.Parse(value.ToString()) > 0) ? Visibility.Visible : Visibility.Collapsed;
                }
                else if (null != parameter && "-" == parameter.ToString())
                {
                    return (Int32.Parse(value.ToString()) > 0) ? Visibility.Collapsed : Visibility.Visible;
                }
                else if (null != parameter && null != value)
                {
                    return (parameter.ToString() == value.ToString()) ? Visibility.Visible : Visibility.Collapsed;
                }
            }
            catch { }

            return Visibility.Collapsed;
        }

        /// <summary>
        /// 此为单项显示，此函数未实现
        /// </summary>
        /// <param name="value">源值</param>
        /// <param name="targetType">源值</param>
        /// <param name="parameter">源值</param>
        /// <param name="culture">源值</param>
        /// <returns>未实现返回null</returns>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
