/*
 * WPF value converter that shows an element only when the bound value, parsed as a long, is
 * greater than the converter parameter, also parsed as a long. Any null, unparsable, equal or
 * smaller case gives Collapsed. A lazily created shared Instance can be used instead of a new
 * converter.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace Zenterix.Person.Converter
{
    public class IntBiggerToVisibility : IValueConverter
    {
        private static readonly Lazy<IntBiggerToVisibility> LazyInstance = new Lazy<IntBiggerToVisibility>(() => new IntBiggerToVisibility());
        public static IntBiggerToVisibility Instance => LazyInstance.Value;

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (value != null && parameter != null)
                {
                    // Both inputs go through ToString before parsing. For example, with parameter
                    // "0" a value of 5 gives Visible, while a value of 0 or "abc" falls through to
                    // Collapsed.
                    if (long.TryParse(parameter.ToString(), out var p) && long.TryParse(value.ToString(), out var v))
                    {
                        return v > p ? Visibility.Visible : Visibility.Collapsed;
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
            return Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // ConvertBack returns null, so two-way bindings get no value back through this
            // converter.
            return null;
        }
    }
}
