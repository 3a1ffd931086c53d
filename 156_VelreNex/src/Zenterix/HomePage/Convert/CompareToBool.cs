/*
 * Multi-binding converter that returns true when the first two bound values have the same ToString
 * text, and false otherwise.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Zenterix.HomePage.Convert
{
    /// <summary>
    /// MutliBing 转换器
    /// 比较两个参数是否相等，如果相等则返回TRUE，否则返回FALSE
    ///  主要用法：直接获得参数后的输出结果
    /// </summary>
    class CompareToBool : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                // Comparing text makes the int 1 equal the string "1". Fewer than two values
                // throws, and the catch turns that into false.
                if (values[0] != null && values[1] != null)
                {
                    return (values[0].ToString() == values[1].ToString()) ? true : false;
                }
            }
            catch { }
            return false;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
