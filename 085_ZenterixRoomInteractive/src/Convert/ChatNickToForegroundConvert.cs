/*
 * Turns a bound value holding a packed integer colour into a SolidColorBrush for nick text, and
 * uses a fixed blue brush as the default. The static constructor puts that default into the cache
 * under key -1. Convert parses the value as an integer and returns the brush already cached for
 * it. For an unseen non-negative integer it builds a brush and caches it. ConvertBack always
 * returns null.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Windows.Data;
using System.Windows.Media;

namespace Zenterix.RoomInteractive.Convert
{
    class ChatNickToForegroundConvert : IValueConverter
    {
        static SolidColorBrush NormalBrush;
        /// <summary>
        /// The cache is shared by every instance and keyed by the parsed integer. A colour is built
        /// once, and each later use returns the same brush object.
        /// </summary>
        static Dictionary<int, SolidColorBrush> dictBrush = new Dictionary<int, SolidColorBrush>();
        static ChatNickToForegroundConvert()
        {
            try
            {
                NormalBrush = new SolidColorBrush(Color.FromRgb(59, 158, 254));
                dictBrush.Add(-1, NormalBrush);
            }
            catch (Exception) { }
        }
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                // Both null and WPF's UnsetValue marker, which a binding passes when it has no
                // value yet, get the default brush.
                if (null != value && value != System.Windows.DependencyProperty.UnsetValue)
                {
                    int nColor = -1;
                    // When the parse fails nColor is set back to -1, so non-numeric text maps to
                    // the default brush.
                    if (!int.TryParse(value.ToString(), out nColor)) nColor = -1;
                    if (dictBrush.ContainsKey(nColor))
                    {
                        return dictBrush[nColor];
                    }
                    else
                    {
                        // Negative numbers other than -1 are never cached. They simply get the
                        // default brush each time.
                        if (nColor >= 0)
                        {
                            // The bytes come in machine byte order. On a little-endian machine,
                            // 16711680 (0xFF0000) gives bytes {0,0,255,0} and so FromRgb(255,0,0),
                            // pure red. The top byte is ignored.
                            byte[] bytes = BitConverter.GetBytes(nColor);
                            SolidColorBrush newBrush = new SolidColorBrush(Color.FromRgb(bytes[2], bytes[1], bytes[0]));
                            dictBrush.Add(nColor, newBrush);
                            return newBrush;
                        }
                        else
                        {
                            return NormalBrush;
                        }
                    }
                }
                else
                {
                    return NormalBrush;
                }
            }
            catch (Exception) { }
            return NormalBrush;
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
