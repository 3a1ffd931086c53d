/*
 * Adds the first two bound values of a multi-binding and returns the sum as a top-only Thickness,
 * through one shared instance.
 */
using System;
using System.Globalization;
using System.Windows;

namespace Zenterix.ExtraBoxs.Module.DIYActivity.Convert
{
    public class MultiIntTopAddToMarginConvert : System.Windows.Data.IMultiValueConverter
    {
        public static MultiIntTopAddToMarginConvert Instance
        {
            get
            {
                return Lazy.Value;
            }
        }
        private static readonly System.Lazy<MultiIntTopAddToMarginConvert> Lazy =
            new System.Lazy<MultiIntTopAddToMarginConvert>(() =>
            {
                return new MultiIntTopAddToMarginConvert();
            });
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                int size = System.Convert.ToInt32(values[0].ToString());
                int size1 = System.Convert.ToInt32(values[1].ToString());
                int left = 0;
                // Example: values 30 and 12 give Thickness(0, 42, 0, 0), and the other sides stay
                // zero.
                int top = size + size1;
                int right = 0;
                int bottom = 0;
                return new Thickness(left, top, right, bottom);
            }
            catch (Exception)
            {

            }
            // Fewer than two values, a null value or text that is not an integer is caught and
            // gives null, so the margin gets no converted value.
            return null;
        }

        public object[] ConvertBack(object value, Type[] targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
