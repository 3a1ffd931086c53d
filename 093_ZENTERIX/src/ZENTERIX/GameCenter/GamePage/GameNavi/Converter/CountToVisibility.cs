/*
 * Converts a numeric binding value to a WPF Visibility, and the converter parameter picks the
 * rule: no parameter shows counts above 1, "-" inverts that, and a nonzero number shows counts up
 * to that limit. Every other path yields Hidden, which keeps the layout space: a null value, a
 * caught exception, or a zero or unparseable parameter.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using BelvaTra.Log;

namespace Zenterix.GameCenter.GamePage.GameNavi.Converter
{
    public class CountToVisibility : IValueConverter
    {
        private static readonly Lazy<CountToVisibility> LazyInstance = new Lazy<CountToVisibility>(() =>
        {
            return new CountToVisibility();
        });

        public static CountToVisibility Instance => LazyInstance.Value;

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (value != null)
                {
                    // Text that does not parse leaves count at 0, so it behaves like an empty
                    // count.
                    long.TryParse(value.ToString(), out var count);
                    if (parameter == null) //如果无参数，默认大于1则展示
                    {
                        return count > 1 ? Visibility.Visible : Visibility.Hidden;
                    }

                    if (parameter.ToString() == "-")
                    {
                        return count > 1 ? Visibility.Hidden : Visibility.Visible;
                    }

                    long.TryParse(parameter.ToString(), out var tempCount);
                    if (tempCount != 0)
                    {
                        // Example: parameter "3" shows counts 0 through 3 and hides counts of 4 or
                        // more.
                        return count <= tempCount ? Visibility.Visible : Visibility.Hidden;
                    }
                }
            }
            catch (Exception e)
            {
                LogUtils.Error("Zenterix.GameCenter", $"CountToVisibility Convert Exception: {e.Message}", 2);
            }

            return Visibility.Hidden;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
