/*
 * Maps a bound value to a bool, either by testing for blank text or by comparing its text with the
 * converter parameter.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace ZENROLIX.Convert
{
    class StringToBoolConvert : IValueConverter
    {
        /// <summary>
        /// 字符串转布尔
        /// </summary>
        ///<param name="value">要转换的值。</param>
        ///<param name="targetType">要转换成的类型。</param>
        ///<param name="parameter">要使用的转换器参数。</param>
        ///<param name="culture">要用在转换器中的区域性。</param>
        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {

            try
            {
                
                if(value != null && parameter!= null)
                {
                    // A "-" parameter inverts the blank test: whitespace-only text such as "  "
                    // gives true.
                    if ("-" == parameter.ToString())
                    {
                        return value.ToString().Trim()== "" ? true : false;
                    }
                    else
                    {
                        // Compares exact text, case-sensitive: value "abc" with parameter "abc" is
                        // true, but "ABC" is false.
                        return value.ToString() == parameter.ToString() ? true : false;
                    }
                }
                else if (value != null)
                {
                    // Without a parameter, any non-blank text is true.
                    return value.ToString().Trim() == "" ? false : true;
                }
                // A null value gives false whatever the parameter.
                return false;

            }
            catch (Exception ex)
            {
                
            }
            return false;
        }

        /// <summary>   
        /// 不使用。因为不涉及将目标值传回源属性的方案。
        /// </summary>   
        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
