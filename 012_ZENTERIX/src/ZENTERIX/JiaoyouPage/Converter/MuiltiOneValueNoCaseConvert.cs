/*
 * A multi-binding converter that shows an element when at least one bound value meets its
 * condition. The parameter holds one '|'-separated condition per value. Each condition is a
 * case-insensitive exact match, or a required mismatch when it starts with '!'. A null values
 * array or parameter, a condition count that differs from the value count, or any exception yields
 * Visibility.Collapsed. Instance is a lazily created shared converter, and ConvertBack returns
 * null.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace Zenterix.JiaoyouPage.Converter
{
    public class MuiltiOneValueNoCaseConvert : IMultiValueConverter
    {
        private static readonly Lazy<MuiltiOneValueNoCaseConvert> Lazy = new Lazy<MuiltiOneValueNoCaseConvert>(() => new MuiltiOneValueNoCaseConvert());

        public static MuiltiOneValueNoCaseConvert Instance => Lazy.Value;

        public object Convert(object[] values, Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            try
            {
                if ((values == null) || (parameter == null))
                    return Visibility.Collapsed;

                // Lowercasing the parameter and each value makes matching case-insensitive;
                // "True|!0" splits into "true" and "!0".
                string[] param = parameter.ToString()?.ToLower().Split('|');
                // Conditions pair with values by position, so three values need exactly two '|'
                // separators.
                if ((param == null) || (values.Length != param.Length))
                    return Visibility.Collapsed;

                for (int i = 0; i < values.Length; i++)
                {
                    string single = param[i];
                    bool isReverse = false;
                    // A leading "!" is removed and inverts the test. A lone "!" leaves an empty
                    // condition, which any non-empty value text fails to equal.
                    if (single.Length > 0 && single.Substring(0, 1) == "!")
                    {
                        isReverse = true;
                        single = single.Substring(1);
                    }

                    // The comparison is ordinal after lowercasing. A null value never equals a
                    // condition, because Compare orders null before every string.
                    if (!isReverse)
                    {
                        //不是反转条件
                        if (string.Compare(single, values[i]?.ToString()?.ToLower(), StringComparison.Ordinal) == 0)
                        {
                            return Visibility.Visible;
                        }
                    }
                    else
                    {
                        // A null value counts as different, so a "!" condition is met by null.
                        if (string.Compare(single, values[i]?.ToString()?.ToLower(), StringComparison.Ordinal) != 0)
                        {
                            return Visibility.Visible;
                        }
                    }
                }
                // For example, values {"True", 3} with "false|!2" return Visible at the second
                // pair. With "false|!3", neither pair passes and the method ends here.
                return Visibility.Collapsed;
            }
            catch
            {
                return Visibility.Collapsed;
            }
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter,
            System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
