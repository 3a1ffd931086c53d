/*
 * Shows an element when the bound value's text contains any of several '#'-separated fragments
 * given as the ConverterParameter, and collapses it otherwise.
 */
using System;
using System.Windows;
using System.Windows.Data;
using BelvaTra.Log;

namespace Zenterix.WatchPageEx.Convert
{
    public class LikeToVisibility : IValueConverter
    {
        private static readonly Lazy<LikeToVisibility> Lazy =
            new Lazy<LikeToVisibility>(() => new LikeToVisibility());

        public static LikeToVisibility Instance => Lazy.Value;

        public object Convert(object value, Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            try
            {
                if (value == null || parameter == null)
                {
                    return Visibility.Collapsed;
                }

                var s = parameter.ToString().Split("#");
                foreach (var st in s)
                {
                    // Matching is case-sensitive and ordinal.
                    if (value.ToString().Contains(st))
                    {
                        return Visibility.Visible;
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception is logged, and the element falls back to Collapsed.
                LogUtils.Error("HyConverter", "EqualToVisibility Convert Exception: " + e.Message);
            }

            return Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
