/*
 * Shows or hides tab content by comparing the tab index in values[0] with the selected index in
 * values[1]. An optional flag in values[2] forces Collapsed.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace Zenterix.GameCenter.Converter
{
    public class TabVisibilityConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            
            try
            {
                if (values == null) return Visibility.Collapsed;
                if (values.Length == 0) return Visibility.Collapsed;
                
                Int32.TryParse(values[0].ToString(), out var index);
                Int32.TryParse(values[1].ToString(), out var selectedIndex);
                bool useCollapsed = false;
                if (values.Length > 2)
                {
                    bool.TryParse(values[2].ToString(), out useCollapsed);
                }
                
                // The collapse flag overrides both the index comparison and the parameter.
                if(useCollapsed==true)
                    return Visibility.Collapsed;
                
                // The parameter "-" inverts the result. With index 2 and selected index 2, the
                // content is Visible normally but Collapsed with "-"; indices 1 and 2 give
                // Collapsed normally and Visible with "-".
                if (parameter!=null &&parameter.ToString()== "-")
                {
                    if (selectedIndex == index)
                        return Visibility.Collapsed;
                    else
                        return Visibility.Visible;
                }
                if (selectedIndex!=index)
                    return Visibility.Collapsed;
                else
                    return Visibility.Visible;
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
            // Reached only after an exception, such as a single-element array or a null entry, so
            // failures hide the content.
            return Visibility.Collapsed;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
        
        private static readonly Lazy<TabVisibilityConverter> LazyInstance = new Lazy<TabVisibilityConverter>();
        public static TabVisibilityConverter Instance => LazyInstance.Value;
    }
}
