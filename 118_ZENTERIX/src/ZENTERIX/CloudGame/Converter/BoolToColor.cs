using System;
using System.Windows.Data;

namespace Zenterix.CloudGame.Converter
{
    /// <summary>
    /// 根据bool转换成对应的颜色
    /// </summary>
    class BoolToColor : IValueConverter
    {
        /// <summary>
        /// Converts the specified value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="targetType">Type of the target.</param>
        /// <param name="parameter">绝地求生:#AADDEE
        /// The parameter, 两个颜色，分号分割，第一个是true 颜色，第二个是false,FE5D5D;101A38
        /// 注意：该颜色后续统一为一条全局色值#101A38
        /// </param>
        /// <param name="culture">The culture.</param>
        /// <returns>System.Object.</returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Non-bool values, null included, give null so the binding falls back to its own
            // default.
            if (value is bool boolValue)
            {
                var colors = ParseColor(parameter);
                // The parameter must split into exactly two parts, true colour first then false,
                // for example "#FE5D5D;#101A38".
                if (colors == null || colors.Length != 2)
                {
                    return null;
                }

                return boolValue ? colors[0] : colors[1];
            }

            return null;
        }

        /// <summary>
        /// Parses the color parameter.
        /// </summary>
        /// <param name="parameter">绝地求生:#AADDEE</param>
        /// <returns>System.String[].</returns>
        private string[] ParseColor(object parameter)
        {
            if (parameter == null)
            {
                return null;
            }

            if (!(parameter is string sParam))
            {
                return null;
            }

            // Split is by ';' only, so extra spaces stay in the colour strings.
            return sParam.Split(';');
        }

        /// <summary>
        /// Converts the back.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="targetType">Type of the target.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="culture">The culture.</param>
        /// <returns>System.Object.</returns>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // One-way only; nothing converts back.
            return null;
        }
    }
}
