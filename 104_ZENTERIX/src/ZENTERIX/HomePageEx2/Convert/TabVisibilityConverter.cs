/*
 * Decides a tab element's visibility from a multi-binding of two integers and an optional boolean.
 * When the third value parses as true, the result is Collapsed. Otherwise equal integers give
 * Visible, or, with parameter "-", unequal ones do. Example: 2, 2, false gives Visible by default
 * and Collapsed with "-".
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace Zenterix.HomePageEx2.Convert
{
    /// <summary>
    /// TabVisibilityConverter
    /// </summary>
    public class TabVisibilityConverter : IMultiValueConverter
    {
        private static readonly Lazy<TabVisibilityConverter> LazyInstance = new Lazy<TabVisibilityConverter>();
        public static TabVisibilityConverter Instance => LazyInstance.Value;

        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (values == null)
                {
                    return Visibility.Collapsed;
                }

                if (values.Length > 0)
                {
                    // Text that does not parse becomes 0. A single-element array makes values[1]
                    // throw, and the catch turns that into Collapsed.
                    int.TryParse(values[0].ToString(), out var i1);
                    int.TryParse(values[1].ToString(), out var i2);

                    bool isShow = false;//是否显示推广卡片
                    if (values.Length > 2)
                    {
                        bool.TryParse(values[2].ToString(), out isShow);
                    }
                    // A true third value overrides both the comparison and the parameter.
                    if (isShow)
                        return Visibility.Collapsed;

                    if (parameter != null && parameter.ToString() == "-")
                    {
                        return i2 == i1 ? Visibility.Collapsed : Visibility.Visible;
                    }

                    return i2 != i1 ? Visibility.Collapsed : Visibility.Visible;
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.ToString());
            }
            return Visibility.Collapsed;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
