/*
 * Turns a color string such as "#FF0000" or "Red" into a SolidColorBrush for WPF binding, caching
 * each brush by its exact string so that repeated values reuse one instance. Anything that is not
 * a non-blank string, or that ColorConverter rejects with a FormatException, falls back to a
 * shared white brush.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace Zenterix.VideoPage.Converter
{
    /// <summary>
    /// 字符串转颜色画笔
    /// </summary>
    public class StringToSolidColorBrush : IValueConverter
    {
        /// <summary>
        /// The cache is keyed by the raw string and entries are never removed; "red" and "Red" are
        /// separate keys.
        /// </summary>
        private readonly Dictionary<string, SolidColorBrush> _dictColorBrush = new Dictionary<string, SolidColorBrush>();

        private static readonly Lazy<StringToSolidColorBrush> lazyInstance = new Lazy<StringToSolidColorBrush>();
        private static readonly SolidColorBrush DefaultBrush = new SolidColorBrush(Colors.White);
        public static StringToSolidColorBrush Instance => lazyInstance.Value;

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (value is string sValue && !string.IsNullOrWhiteSpace(sValue))
                {
                    if (this._dictColorBrush.TryGetValue(sValue, out var solidColorBrush))
                    {
                        return solidColorBrush;
                    }
                    // A parse failure throws before the cache write, so bad strings are never
                    // stored and are parsed again on each call.
                    var brush = new SolidColorBrush((Color)ColorConverter.ConvertFromString(sValue));
                    this._dictColorBrush[sValue] = brush;
                    return brush;
                }
            }
            catch (FormatException ex)
            {
                LogHelper.LogError("StringToSolidColorBrush Invalid color format: " + ex.Message);
            }
            return DefaultBrush;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
