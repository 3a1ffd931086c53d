/*
 * Decides visibility by requiring every bound value to pass the rule of its matching "|"-separated
 * parameter segment, so the segments are joined by AND. A plain segment must equal the value's
 * ToString text ordinally, and a "!" segment must differ from it. The first pair that fails
 * returns Collapsed, and only when all pairs pass does the method reach Visible. Null input, a
 * count mismatch or any exception also give Collapsed.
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
    /// </summary>
    public class MuiltiValuesConvert : IMultiValueConverter
    {
        public static MuiltiValuesConvert Instance => Lazy.Value;
        /// <summary>
        /// Lazy&lt;T&gt; builds the single shared instance on the first read of Instance.
        /// </summary>
        private static readonly Lazy<MuiltiValuesConvert> Lazy = new Lazy<MuiltiValuesConvert>(() => new MuiltiValuesConvert());

        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if(values==null || parameter == null)
                {
                    return Visibility.Collapsed;
                }
                var contents = parameter.ToString().Split( "|" );
                if (contents == null || values.Length != contents.Length)
                {
                    return Visibility.Collapsed;
                }

                // With parameter "1|!0", values [1, 5] give Visible, while [1, 0] give Collapsed
                // because the second value equals the excluded "0".
                for (int i = 0; i < values.Length; i++)
                {
                    var content = contents[i];
                    var isNot = false;
                    // An empty segment or a null value throws in this loop, and the catch maps
                    // that to Collapsed.
                    if(content.Substring(0,1)=="!")
                    {
                        isNot = true;
                        content = content.Substring( 1 );
                    }
                    //等于
                    if (isNot == false)
                    {
                        if (String.Compare(content, values[i].ToString(), StringComparison.Ordinal) != 0)
                        {
                            return Visibility.Collapsed;
                        }
                    }
                    //不等于
                    else
                    {
                        if (String.Compare(content, values[i].ToString(), StringComparison.Ordinal) == 0)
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
