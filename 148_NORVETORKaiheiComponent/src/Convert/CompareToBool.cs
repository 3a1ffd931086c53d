/*
 * A converter that returns true only when the bound value and the converter parameter are both
 * non-null and their ToString texts are equal. For example, value 2 (an int) and parameter "2"
 * both give "2", so the result is true. A null on either side gives false.
 */
using System;
using System.Windows.Data;

namespace NORVETOR.KaiheiComponent.Convert
{
    class CompareToBool : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter,
System.Globalization.CultureInfo culture)
        {
            try
            {
                if (value != null && parameter != null)//控件没有初始化完成时的操作
                {
                    return value.ToString() == parameter.ToString() ? true : false;//这里做些类型修改为布局可用的类型
                }

            }
            catch
            {
            }
            return false;
        }
        /// <summary>
        /// 这个方法用默认就行了,因为没有双向绑定.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object ConvertBack(object value, Type targetType, object parameter,
System.Globalization.CultureInfo culture)
        {
            // Converting back yields null.
            return null;
        }
    }
}
