/*
 * Binding converter that returns true when the value and the parameter have the same string form,
 * for example value 2 with parameter "2".
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace NORVETOR.WatchWithChattingComponent.Convert
{
    /// <summary>
    /// 比较值与参数是否相同
    /// </summary>
    class CompareToBool : IValueConverter
    {
        #region 实现IValueConverter接口的成员
        /// <summary>
        /// Converter类型需要实现的方法
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (value != null && parameter != null)
                {
                    return value.ToString() == parameter.ToString() ? true : false;
                }
            }
            catch
            {
                // 无法识别此类型
            }

            // A null value or parameter, or an exception from ToString, gives false.
            return false;
        }

        /// <summary>
        /// 把绑定的结果实施给绑定的源避免此类转换
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // ConvertBack returns null, so nothing is written back to the source.
            return null;
        }
        #endregion
    }

}
