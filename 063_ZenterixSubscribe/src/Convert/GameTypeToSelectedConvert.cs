/*
 * Multi-binding converter that tells whether its first two bound values have the same string form.
 * It returns false when either value is null or anything throws.
 */
using System;
using System.Windows.Data;
using System.Globalization;

namespace Zenterix.Subscribe.Convert
{
    /// <summary>
    /// 获取游戏类别选择状态
    /// </summary>
    public class GameTypeToSelectedConvert : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (values[0] != null && values[1] != null)
                {
                    // Comparing ToString results lets values of different types match, such as the
                    // number 3 and the string "3".
                    return values[0].ToString() == values[1].ToString();
                }
            }
            catch
            {
            }
            return false;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
