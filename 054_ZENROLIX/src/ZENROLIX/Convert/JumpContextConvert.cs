/*
 * Turns a JumpType value into the caption text of a binding target, for one-way bindings only,
 * since ConvertBack returns null.
 */
using ZENROLIX.Model;
using System;
using System.Globalization;
using System.Windows.Data;

namespace ZENROLIX.Convert
{
    public class JumpContextConvert : IValueConverter
    {
        /// <summary>
        /// 内容转换
        /// </summary>
        ///<param name="value">要绑定到源的值。</param>
        ///<param name="targetType">要转换成的类型。</param>
        ///<param name="parameter">要使用的转换器参数。</param>
        ///<param name="culture">要用在转换器中的区域性。</param>
        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {

           try
            {
                if (value != null )
                {
                    // A value that is not a JumpType throws here; the catch below swallows it, and
                    // the method returns an empty string.
                    JumpType intent = (JumpType) value;
                    // NoPage and every JumpType other than JiaoYouOrder yield the same caption, so
                    // only JiaoYouOrder changes the text.
                    if (intent == JumpType.NoPage)//无跳转
                    {
                        return "查看详情";
                    }
                    else if (intent == JumpType.JiaoYouOrder)
                    {
                        return "去接单";//去接单
                    }
                    else
                    {
                        return "查看详情";
                    }


                }

            }
            catch (Exception ex)
            {

            }
            // Reached for a null value or a failed cast.
            return "";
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
