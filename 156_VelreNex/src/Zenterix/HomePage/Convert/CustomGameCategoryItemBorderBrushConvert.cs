/*
 * Converter that maps a bool selection flag to a border brush: light grey (221,221,221) when false
 * and orange (255,150,0, since 0x96 is 150) when true.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;

namespace Zenterix.HomePage.Convert
{
    public class CustomGameCategoryItemBorderBrushConvert : IValueConverter
    {
        /// <summary>
        /// Static brushes are shared by every instance, and each constructor call recreates both
        /// with the same colours.
        /// </summary>
        static SolidColorBrush NormalBrush;
        static SolidColorBrush SelectedBrush;
        public CustomGameCategoryItemBorderBrushConvert()
        {
            try
            {
                NormalBrush =  new SolidColorBrush(Color.FromRgb(221, 221, 221));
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
                // A null or non-bool value makes the unboxing throw; the catch then returns
                // NormalBrush, so the border looks unselected.
                return ((bool)value) ? SelectedBrush : NormalBrush;
            }
            catch
            { }
            return NormalBrush;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
