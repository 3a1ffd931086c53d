/*
 * Converts a color string such as "#FF0000" or "Red" into a SolidColorBrush. It caches one brush
 * per distinct string and falls back to a shared white brush for null, empty or unparsable input.
 */
using System;
using System.Collections.Generic;
using System.Windows.Data;
using System.Windows.Media;

namespace Zenterix.HomePage2.Convert
{
    public class StringToSolidColorBrush : IValueConverter
    {
        /// <summary>
        /// Lazy&lt;T&gt; without a factory builds the instance through the class's public
        /// parameterless constructor.
        /// </summary>
        private static Lazy<StringToSolidColorBrush> lazyInstance = new Lazy<StringToSolidColorBrush>();

        private static SolidColorBrush whiteBrush = new SolidColorBrush(Colors.White);

        public static StringToSolidColorBrush Instance => lazyInstance.Value;

        /// <summary>
        /// Per-instance cache keyed by the exact input text, so "red" and "Red" are stored
        /// separately; entries are never removed.
        /// </summary>
        private Dictionary<string, SolidColorBrush> dictColorBrush = new Dictionary<string, SolidColorBrush>();

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (value != null)
                {
                    string input = value.ToString();
                    if (input.Length > 0)
                    {
                        if(dictColorBrush.ContainsKey(input))
                        {
                            return dictColorBrush[input];
                        }

                        // ColorConverter throws on text it cannot parse, and the catch then
                        // returns white without caching, so the same bad string is parsed again on
                        // every call.
                        SolidColorBrush brush = new SolidColorBrush((Color)ColorConverter.ConvertFromString(input));
                        dictColorBrush.Add(input, brush);
                        return brush;
                    }
                }
            }
            catch
            {
            }

            return whiteBrush;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
