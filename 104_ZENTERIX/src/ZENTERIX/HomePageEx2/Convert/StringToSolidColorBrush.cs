/*
 * Turns a colour string into a SolidColorBrush using WPF's ColorConverter. Each brush is kept in a
 * per-instance dictionary keyed by the exact text, so repeated strings reuse one brush. Null,
 * empty or unparseable input returns a single shared white brush.
 */
using System;
using System.Collections.Generic;
using System.Windows.Data;
using System.Windows.Media;

namespace Zenterix.HomePageEx2.Convert
{
    public class StringToSolidColorBrush : IValueConverter
    {
        static System.Lazy<StringToSolidColorBrush> lazyInstance = new System.Lazy<StringToSolidColorBrush>();
        public static StringToSolidColorBrush Instance => lazyInstance.Value;
        Dictionary<string, SolidColorBrush> dictColorBrush = new Dictionary<string, SolidColorBrush>();
        static SolidColorBrush whiteBrush = new SolidColorBrush(Colors.White);

        public object Convert(
            object value,
            Type targetType,
            object parameter,
            System.Globalization.CultureInfo culture)
        {
            try
            {
                if (value != null)
                {
                    var sColor = value.ToString();
                    if (sColor.Length > 0)
                    {
                        // Keys are the raw text, so "#FFF" and "#FFFFFF" get separate entries.
                        if (dictColorBrush.ContainsKey(sColor))
                        {
                            return dictColorBrush[sColor];
                        }

                        // A string that ColorConverter rejects throws here and the empty catch
                        // returns white. Nothing is added for it, so such a string is parsed again
                        // on every call.
                        var brush = new SolidColorBrush((Color)ColorConverter.ConvertFromString(sColor));
                        dictColorBrush.Add(sColor, brush);
                        return brush;
                    }
                }
            }
            catch { }

            return whiteBrush;
        }

        public object ConvertBack(
                                    object value,
                                    Type targetType,
                                    object parameter,
                                    System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
