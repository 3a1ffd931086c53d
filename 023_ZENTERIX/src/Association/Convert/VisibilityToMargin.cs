/*
 * Gives an element a right margin of 14 when the bound Visibility is Visible, and no margin
 * otherwise. Null, Hidden, Collapsed, or a value that is not a boxed Visibility gives a zero
 * margin.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Zenterix.Association.Convert
{
    public class VisibilityToMargin : IValueConverter
    {
        public static VisibilityToMargin Instance
        {
            get
            {
                return Lazy.Value;
            }
        }
        private static readonly Lazy<VisibilityToMargin> Lazy =
        new Lazy<VisibilityToMargin>(() => new VisibilityToMargin());

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (value == null)
                {
                    return new Thickness(0, 0, 0, 0);
                }
                // Unboxing throws InvalidCastException for other types, such as a bool, and the
                // catch turns that into the zero margin.
                if ((Visibility)value == Visibility.Visible)
                {
                    return new Thickness(0, 0, 14, 0);
                }
            }
            catch { }
            return new Thickness(0, 0, 0, 0);

        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
