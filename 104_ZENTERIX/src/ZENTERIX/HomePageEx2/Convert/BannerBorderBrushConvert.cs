/*
 * Turns a bound value into a border brush. The brush is opaque yellow when the value's text parses
 * as boolean true. It is a faint, mostly transparent white for null, for any other text, or after
 * an error. Each call builds a new brush.
 */
using System;
using System.Windows.Data;
using System.Windows.Media;

namespace Zenterix.HomePageEx2.Convert
{
    public class BannerBorderBrushConvert : IValueConverter
    {
        /// <summary>
        /// Lazy&lt;T&gt; with no factory uses the parameterless constructor, so one shared
        /// converter is built the first time Instance is read.
        /// </summary>
        static readonly Lazy<BannerBorderBrushConvert> LazyInstance = new Lazy<BannerBorderBrushConvert>();
        public static BannerBorderBrushConvert Instance => LazyInstance.Value;

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (value == null)
                    return new SolidColorBrush(Color.FromArgb(0x15, 0xff, 0xff, 0xff));

                // Only text that bool.TryParse accepts, such as "True" or "true", selects yellow;
                // "1" or "yes" stays false.
                bool.TryParse(value.ToString(), out var isChecked);
                if (isChecked)
                    return new SolidColorBrush(Color.FromArgb((byte)0xff, 0xff, 0xd7, 0x36));
                else
                    return new SolidColorBrush(Color.FromArgb((byte)0x15, 0xff, 0xff, 0xff));
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
            return new SolidColorBrush(Color.FromArgb((byte)0x15, 0xff, 0xff, 0xff));
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
