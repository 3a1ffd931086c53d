/*
 * A multi-binding converter that shows an element only when every bound value meets its condition,
 * unlike the any-match MuiltiOneValueNoCaseConvert. The '|'-separated parameter supplies one
 * condition per value, in order. Each condition is matched case-insensitively, and a leading '!'
 * requires a mismatch. A failed condition, a count mismatch, null input or an exception returns
 * Visibility.Collapsed. Instance is a lazily created shared converter, and ConvertBack returns
 * null.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace Zenterix.JiaoyouPage.Converter
{
    public class MuiltiValuesNoCaseConvert : IMultiValueConverter
    {
        private static readonly Lazy<MuiltiValuesNoCaseConvert> Lazy = new Lazy<MuiltiValuesNoCaseConvert>(() => new MuiltiValuesNoCaseConvert());

        public static MuiltiValuesNoCaseConvert Instance => Lazy.Value;

        public object Convert(object[] values, Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            try
            {
                if ((values == null) || (parameter == null))
                    return Visibility.Collapsed;

                string[] param = parameter.ToString()?.ToLower().Split("|");
                // Conditions pair with values by position, so "live|!0" needs exactly two values.
                // An empty values array never passes, because Split yields at least one condition.
                if ((param == null) || (values.Length != param.Length))
                    return Visibility.Collapsed;

                for (int i = 0; i < values.Length; i++)
                {
                    string single = param[i];
                    bool isReverse = false;
                    if (single.Length > 0 && single.Substring(0, 1) == "!")
                    {
                        isReverse = true;
                        single = single.Substring(1);
                    }

                    // For a negated test, equal text fails the whole check at once. Differing
                    // text, including a null value, moves on to the next pair.
                    if (isReverse)
                    {
                        if (string.Compare(single, values[i]?.ToString()?.ToLower(), StringComparison.Ordinal) != 0)
                        {
                            continue;
                        }
                        return Visibility.Collapsed;
                    }

                    // A plain test needs an exact match. A null value here throws, and the catch
                    // below turns that into Collapsed.
                    if (string.Compare(single, values[i].ToString()?.ToLower(), StringComparison.Ordinal) != 0)
                    {
                        return Visibility.Collapsed;
                    }
                }
                // Reached only when every pair has passed. For example, {"Live", 2} with "live|!0"
                // gives Visible, while {"Live", 0} fails at the second pair.
                return Visibility.Visible;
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
