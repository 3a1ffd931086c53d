/*
 * Compares the first two values of a multi-binding as integers. The result is Visible when the
 * first is at least the second, or, with parameter "-", when it is strictly less. Example: 3 and 3
 * give Visible by default and Collapsed with "-". A null array, fewer than two values, or a value
 * that does not parse gives Collapsed, and values after the second are ignored.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace Zenterix.HomePageEx2.Convert
{
    public class GreaterToVisibleConvert : IMultiValueConverter
    {
        private static readonly Lazy<GreaterToVisibleConvert> LazyInstance = new Lazy<GreaterToVisibleConvert>();
        public static GreaterToVisibleConvert Instance => LazyInstance.Value;

        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (values == null)
                {
                    return Visibility.Collapsed;
                }

                if (values.Length > 1)
                {
                    // A null element throws on ToString; the catch logs it and the result is
                    // Collapsed.
                    if (!int.TryParse(values[0].ToString(), out var i1))
                    {
                        return Visibility.Collapsed;
                    }
                    if (!int.TryParse(values[1].ToString(), out var i2))
                    {
                        return Visibility.Collapsed;
                    }

                    if (parameter != null && parameter.ToString() == "-")
                    {
                        return i1 < i2 ? Visibility.Visible : Visibility.Collapsed;
                    }

                    return i1 >= i2 ? Visibility.Visible : Visibility.Collapsed;
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
            return Visibility.Collapsed;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
