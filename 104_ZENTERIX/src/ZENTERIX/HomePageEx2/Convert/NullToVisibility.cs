/*
 * Shows an element only when the bound value is null and collapses it for anything else, including
 * an empty string. The parameter is ignored, and the shared instance is created the first time
 * Instance is read.
 */
using BelvaTra.Log;
using System;
using System.Windows;
using System.Windows.Data;

namespace Zenterix.HomePageEx2.Convert
{
    public class NullToVisibility : IValueConverter
    {
        public static NullToVisibility Instance => Lazy.Value;
        static readonly System.Lazy<NullToVisibility> Lazy = new System.Lazy<NullToVisibility>(() => new NullToVisibility());

        public object Convert(
        object value,
        Type targetType,
        object parameter,
        System.Globalization.CultureInfo culture)
        {
            try
            {
                // This is a plain null check, so values such as 0 or false still collapse.
                if (value == null)
                    return Visibility.Visible;
                else
                    return Visibility.Collapsed;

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
