/*
 * Turns a checked flag into the background brush for a banner item: faint white when the value
 * reads as true, transparent otherwise.
 */
using System;
using System.Windows.Data;
using System.Windows.Media;

namespace Zenterix.GameCenter.Converter
{
    public class CheckBannerItemBgConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (value == null) return new SolidColorBrush(Colors.Transparent);
                
                // bool.TryParse ignores case, so a bool, "True" or "true" all match; any other
                // text, including "1", leaves isChecked false.
                bool.TryParse(value.ToString(), out var isChecked);
                // Alpha 26 out of 255 gives white at about 10 percent opacity. A new brush is
                // built on every call.
                if (isChecked == true)
                    return new SolidColorBrush(Color.FromArgb(26, 255, 255, 255));
                else
                    return new SolidColorBrush(Colors.Transparent);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
            return new SolidColorBrush(Colors.Transparent);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
        
        /// <summary>
        /// With no factory, Lazy builds the instance through the public parameterless constructor
        /// on first access.
        /// </summary>
        private static readonly Lazy<CheckBannerItemBgConverter> LazyInstance = new Lazy<CheckBannerItemBgConverter>();
        public static CheckBannerItemBgConverter Instance => LazyInstance.Value;
    }
    
}
