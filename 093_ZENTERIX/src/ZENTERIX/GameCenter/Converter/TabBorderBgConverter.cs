/*
 * Colours a tab border by comparing the tab's index in values[0] with the selected index in
 * values[1]: translucent yellow for the selected tab, fainter white for the others.
 */
using System;
using System.Windows.Data;
using System.Windows.Media;

namespace Zenterix.GameCenter.Converter
{
    public class TabBorderBgConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            
            try
            {
                if (values == null) return new SolidColorBrush(Colors.Transparent) ;
                if (values.Length == 0) return new SolidColorBrush(Colors.Transparent) ;
                
                // Values that fail to parse become 0, so two non-numeric values compare equal and
                // look selected. A single-element array throws on values[1] and ends in the
                // transparent fallback.
                Int32.TryParse(values[0].ToString(), out var index);
                Int32.TryParse(values[1].ToString(), out var selectedIndex);
                
                // Alpha 39 out of 255 is about 15 percent opacity; alpha 20 is about 8 percent.
                if (index==selectedIndex)
                    return new SolidColorBrush(Color.FromArgb(39,255,215,54));
                else
                    return new SolidColorBrush(Color.FromArgb(20,255,255,255));
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
            return new SolidColorBrush(Colors.Transparent);
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
        
        private static readonly Lazy<TabBorderBgConverter> LazyInstance = new Lazy<TabBorderBgConverter>();
        public static TabBorderBgConverter Instance => LazyInstance.Value;
    }
}
