/*
 * Two one-way WPF value converters that swallow every error: one shows an element only when the
 * bound value equals the integer parameter, the other labels a version string.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Zenterix.UpdatePlugin.Convert
{
    public class EnumToVisibility : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                // Boxed enums convert too, so a member with value 3 and parameter "3" give
                // Visible; a null or non-numeric input falls through to Collapsed.
                int target = System.Convert.ToInt32(value);
                int cur = int.Parse(parameter.ToString());
                return target == cur ? Visibility.Visible : Visibility.Collapsed;
            }catch(Exception )
            {
            }
            return Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }

    internal class VersionNumContent : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                string version = value.ToString();
                string prefix = parameter.ToString();
                // Label "New" and value "2.1" give "New：v2.1"; a null value or parameter lands in
                // the catch and returns an empty string.
                return string.Format("{0}：v{1}", prefix, version);
            }catch(Exception)
            {
            }
            return "";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
