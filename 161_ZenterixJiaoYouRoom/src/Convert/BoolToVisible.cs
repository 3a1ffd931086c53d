/*
 * Turns boolean-like binding values into WPF Visibility for one or two sources. Each value is
 * parsed from its string form, so both bool and "True"/"false" strings work, and null or
 * unparseable input falls back to Collapsed.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Zenterix.JiaoYouRoom.Convert
{
    class BoolToVisible : IValueConverter
    {

        /// <summary>
        /// Any non-null parameter inverts the result: value true with parameter "x" gives
        /// Collapsed, and value false gives Visible. Text that isn't a boolean throws
        /// FormatException, which the catch turns into Collapsed.
        /// </summary>
        public  object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {

                if (value == null)
                {
                    return Visibility.Collapsed;
                }
                else
                {
                    if (parameter == null )
                    {
                        return Boolean.Parse(value.ToString()) ? Visibility.Visible : Visibility.Collapsed;
                    }
                    else
                    {
                        return !Boolean.Parse(value.ToString()) ? Visibility.Visible : Visibility.Collapsed;
                    }
                }
            }
            catch { }

            return Visibility.Collapsed;
        }

        /// <summary>
        /// Returns null, so this converter only serves one-way bindings.
        /// </summary>
        public object ConvertBack(object value, Type targetType,
            object parameter, CultureInfo culture)
        {
            return null;
        }
    }

    class TwoBoolToVisible : IMultiValueConverter
    {
        /// <summary>
        /// Visible only when the first two values both parse as true. Fewer than two values, a null
        /// or a non-boolean all end as Collapsed through the null check or the catch.
        /// </summary>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (values[0] != null && values[1] != null)
                {
                    if (Boolean.Parse(values[0].ToString())
                        && Boolean.Parse(values[1].ToString()))
                    {
                        return Visibility.Visible;
                    }
                }
            }
            catch { }

            return Visibility.Collapsed;
        }

        public object[] ConvertBack(object value,
            Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
