/*
 * A WPF converter that builds button text from the parameter followed by a parenthesized integer
 * taken from the bound value. For example, parameter "Apply" with value 3 gives "Apply(3)". A null
 * value or parameter, or a logged exception, yields an empty string. Instance is lazily created,
 * and ConvertBack returns null.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace Zenterix.JiaoyouPage.Converter
{
    /// <summary>
    /// 共享座位上麦按钮
    /// </summary>
    public class SeatApplyButtonConvert : IValueConverter
    {
        /// <summary>
        /// Without a factory, Lazy&lt;T&gt; builds the instance through the public parameterless
        /// constructor.
        /// </summary>
        private static readonly Lazy<SeatApplyButtonConvert> LazyInstance = new Lazy<SeatApplyButtonConvert>();
        public static SeatApplyButtonConvert Instance => LazyInstance.Value;

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (value == null || parameter == null)
                {
                    return "";
                }

                // Non-integer text becomes 0, so value "x" with parameter "Apply" gives
                // "Apply(0)".
                int.TryParse(value.ToString(), out int val);
                return $"{parameter}({val})";
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
            return "";
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
