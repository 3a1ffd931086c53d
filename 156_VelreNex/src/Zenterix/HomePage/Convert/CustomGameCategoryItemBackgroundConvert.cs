/*
 * Converter that maps a bool selection flag to a background brush: white (255,255,255) when false
 * and the off-white RGB 255,250,244 when true.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;

namespace Zenterix.HomePage.Convert
{
    public class CustomGameCategoryItemBackgroundConvert : IValueConverter
    {
        /// <summary>
        /// The brushes are static, so all instances share them. Each constructor call replaces both
        /// with new brushes of the same colours.
        /// </summary>
        static SolidColorBrush NormalBrush;
        static SolidColorBrush SelectedBrush;
        public CustomGameCategoryItemBackgroundConvert()
        {
            try
            {
                NormalBrush = new SolidColorBrush(Color.FromRgb(255, 255, 255));
                SelectedBrush = new SolidColorBrush(Color.FromRgb(255, 250, 244));
            }
            catch (Exception ex)
            {

            }
        }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                // Unboxing needs a real bool. Null throws NullReferenceException and any other
                // type throws InvalidCastException, and both fall through to NormalBrush, so
                // unknown input renders as unselected.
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
