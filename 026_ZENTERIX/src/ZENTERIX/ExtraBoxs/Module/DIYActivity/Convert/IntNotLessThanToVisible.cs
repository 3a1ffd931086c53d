/*
 * Turns a bound integer into a WPF Visibility through one shared, lazily created Instance. With no
 * parameter the element shows when the value is above zero, a "-" parameter inverts that test, and
 * any other parameter is a threshold the value must reach. Anything that cannot be read ends as
 * Hidden.
 */
using System;
using System.Globalization;
using System.Windows;

namespace Zenterix.ExtraBoxs.Module.DIYActivity.Convert
{
    public class IntNotLessThanToVisible : System.Windows.Data.IValueConverter
    {
        public static IntNotLessThanToVisible Instance
        {
            get
            {
                return Lazy.Value;
            }
        }
        private static readonly System.Lazy<IntNotLessThanToVisible> Lazy =
            new System.Lazy<IntNotLessThanToVisible>(() =>
            {
                return new IntNotLessThanToVisible();
            });
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                //没有结果集不显示
                if (parameter == null && value != null)
                {
                    return int.Parse(value.ToString()) > 0 ? Visibility.Visible : Visibility.Hidden;
                }
                if (parameter != null && parameter.ToString() == "-")
                {
                    return int.Parse(value.ToString()) > 0 ? Visibility.Hidden : Visibility.Visible;
                }
                if (parameter != null && value != null)
                {
                    // Example: value 5 with parameter "3" gives Visible, and value 2 with the same
                    // parameter gives Hidden.
                    return int.Parse(value.ToString()) >= int.Parse(parameter.ToString()) ? Visibility.Visible : Visibility.Hidden;
                }
            }
            catch
            {

            }
            // Reached for a null value without a parameter, for text int.Parse rejects, and for
            // any other exception caught above.
            return Visibility.Hidden;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
