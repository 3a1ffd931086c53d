/*
 * Returns Visible only when every bound value reads as true, otherwise Collapsed; the shared
 * Instance is created through Lazy's default constructor.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Zenterix.AngleLive.Converter
{
    /// <summary>
    /// Visibility converter
    /// </summary>
    internal class MultiBoolToVisible : IMultiValueConverter
    {
        private static Lazy<MultiBoolToVisible> lazyInstance = new Lazy<MultiBoolToVisible>();
        public static MultiBoolToVisible Instance { get { return lazyInstance.Value; } }

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                // An empty or null values array gives Collapsed, not Visible.
                if (values != null && values.Length > 0)
                {
                    bool isTrue = true;
                    foreach (var value in values)
                    {
                        bool val;
                        // bool.TryParse accepts "True" or "false" in any case; anything else,
                        // including an unset value, counts as false, and a null element makes
                        // ToString throw, which the catch turns into Collapsed.
                        bool.TryParse(value.ToString(), out val);
                        isTrue = isTrue && val;
                    }
                    return isTrue ? Visibility.Visible : Visibility.Collapsed;
                }
            }
            catch { }
            return Visibility.Collapsed;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
