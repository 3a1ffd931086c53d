/*
 * Multi-binding converter that returns Visible when the first two bound values have the same
 * ToString text, and Collapsed otherwise, including when either value is null.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows;

namespace Zenterix.HomePage.Convert
{
    /// <summary>
    /// MutliBing 转换器
    /// 比较两个参数是否相等，如果相等则返回VISIABLE，否则返回COLLAPSED
    /// 主要用法：直接获得参数后的可见性
    /// </summary>
    class CompareToVisible : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (values[0] != null && values[1] != null)
                {
                    // An exception, such as one from an array shorter than two, also yields
                    // Collapsed.
                    return (values[0].ToString() == values[1].ToString()) ? Visibility.Visible : Visibility.Collapsed;
                }
            }
            catch { }
            return Visibility.Collapsed;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
