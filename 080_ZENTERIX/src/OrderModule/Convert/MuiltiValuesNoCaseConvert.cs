/*
 * Runs an AND-style visibility test like the case-sensitive variant, lowering the parameter and
 * each value with the current culture before an ordinal comparison. Every value must pass its
 * "|"-separated segment: a plain segment must match and a "!" segment must differ, otherwise
 * Collapsed is returned at once. Visible comes only after all pairs pass. Null input, a count
 * mismatch or an exception give Collapsed.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace Zenterix.OrderModule.Convert
{
    /// <summary>
    /// | 分割不同值
    /// !表示不等于
    /// 最后转回可见性
    /// 或多个值
    /// 忽视大小写
    /// </summary>
    public class MuiltiValuesNoCaseConvert: IMultiValueConverter
    {
        private static MuiltiValuesNoCaseConvert _instance = null;
        public static MuiltiValuesNoCaseConvert Instance => _instance ?? (_instance = new MuiltiValuesNoCaseConvert());
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (values == null || parameter == null)
                {
                    return Visibility.Collapsed;
                }
                var contents = parameter.ToString()?.ToLower().Split( "|" );
                if (contents == null || values.Length != contents.Length)
                {
                    return Visibility.Collapsed;
                }

                for (int i = 0; i < values.Length; i++)
                {
                    var content = contents[i];
                    var isNot = false;
                    // The length check lets an empty segment through as a plain segment, so it
                    // matches only a value whose text is empty.
                    if (content.Length > 0 && content.Substring(0, 1) == "!")
                    {
                        isNot = true;
                        content = content.Substring( 1 );
                    }
                    //等于
                    if (isNot == false)
                    {
                        // Here a null value throws and ends in Collapsed. The "!" branch below
                        // uses ?., so a null value counts as different there and passes.
                        if (String.Compare(content, values[i].ToString()?.ToLower(), StringComparison.Ordinal) != 0)
                        {
                            return Visibility.Collapsed;
                        }
                    }
                    //不等于
                    else
                    {
                        if (String.Compare(content, values[i]?.ToString()?.ToLower(), StringComparison.Ordinal) == 0)
                        {
                            return Visibility.Collapsed;
                        }
                    }
                }
            }
            catch
            {
                return Visibility.Collapsed;
            }
            return Visibility.Visible;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
