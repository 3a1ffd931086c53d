/*
 * Shows an element when the bound value's text contains any of the '#'-separated substrings in the
 * converter parameter. It collapses the element otherwise, or when either is null. Example:
 * parameter "live#video" with value "myvideo" gives Visible.
 */
using BelvaTra.Log;
using System;
using System.Windows;
using System.Windows.Data;

namespace Zenterix.HomePageEx2.Convert
{
    public class LikeToVisibility : IValueConverter
    {
        public static LikeToVisibility Instance => Lazy.Value;
        static readonly System.Lazy<LikeToVisibility> Lazy = new System.Lazy<LikeToVisibility>(() => new LikeToVisibility());

        public object Convert(
        object value,
        Type targetType,
        object parameter,
        System.Globalization.CultureInfo culture)
        {
            try
            {
                if (value == null || parameter == null)
                    return Visibility.Collapsed;

                var ls = parameter.ToString().Split("#");
                foreach (var s in ls)
                {
                    // The match is case-sensitive and ordinal, and an empty segment, as in "a##b",
                    // matches every value.
                    if (value.ToString().Contains(s))
                        return Visibility.Visible;
                }


            }
            catch (Exception ex)
            {
                LogUtils.Error("HyConverter", $"LikeToVisibility Convert Exception: {ex.Message}");
            }

            return Visibility.Collapsed;
        }

        public object ConvertBack(
            object value,
            Type targetType,
            object parameter,
            System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
