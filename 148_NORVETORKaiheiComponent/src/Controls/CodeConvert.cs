/*
 * A one-way value converter that shows any bound value as its ToString text. A null value throws
 * inside the try block, so it shows as an empty string.
 */
using System;
using System.Windows.Data;

namespace NORVETOR.KaiheiComponent.Controls
{
    public class CodeConvert : IValueConverter
    {
        /// <summary>
        /// One shared instance that bindings can reference, for example through x:Static, instead
        /// of declaring the converter as a resource.
        /// </summary>
        public static CodeConvert Instance = new CodeConvert();


        public object Convert(object value, Type targetType, object parameter,
System.Globalization.CultureInfo culture)
        {
            string ret = "";
            try
            {
                ret = value.ToString();
            }
            catch
            {
            }
            return ret;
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
            // Binding back from the target is refused, so this converter only works with one-way
            // bindings.
            throw new NotSupportedException();
        }
    }
}
