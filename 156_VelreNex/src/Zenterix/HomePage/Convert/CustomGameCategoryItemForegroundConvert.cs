/*
 * Converter that maps a bool selection flag to a text brush: dark grey (102,102,102) when false
 * and the same orange (255,150,0) as the border converter when true.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;

namespace Zenterix.HomePage.Convert
{
    public class CustomGameCategoryItemForegroundConvert : IValueConverter
    {
        /// <summary>
        /// Static brushes are shared by every instance, and each constructor call replaces them
        /// with new brushes of the same colours.
        /// </summary>
        static SolidColorBrush NormalBrush;
        static SolidColorBrush SelectedBrush;
        public CustomGameCategoryItemForegroundConvert()
        {
            try
            {
                NormalBrush = new SolidColorBrush(Color.FromRgb(102, 102, 102));
                SelectedBrush = new SolidColorBrush(Color.FromRgb(255, 0x96, 0));
            }
            catch (Exception ex)
            {

            }
        }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                // A null or non-bool value makes the unboxing throw; the catch then returns the
                // grey NormalBrush.
                return ((bool)value) ? SelectedBrush : NormalBrush;
            }
            catch
            {}
            return NormalBrush;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
