/*
 * Turns a bound integer colour code into an opaque SolidColorBrush for chat message text. Null,
 * unset, unparsable or negative input falls back to a white brush with alpha 179, about 70%
 * opaque. Brushes are built once per distinct code and kept in a static dictionary that every use
 * of the converter shares, and Instance hands out one lazily created converter.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;

namespace Zenterix.AngleLive.Converter
{
    public class ChatMsgContentColorConvert : IValueConverter
    {
        private static readonly Lazy<ChatMsgContentColorConvert> LazyInstance = new Lazy<ChatMsgContentColorConvert>(() => {
            return new ChatMsgContentColorConvert();
        }
        );
        private static System.Windows.Media.SolidColorBrush NormalDarkBrush;
        /// <summary>
        /// Cache keyed by the parsed code; it only grows, gaining one entry per distinct
        /// non-negative value seen.
        /// </summary>
        private static Dictionary<int, SolidColorBrush> dictBrush = new Dictionary<int, SolidColorBrush>();

        static ChatMsgContentColorConvert()
        {
            try
            {
                NormalDarkBrush = new System.Windows.Media.SolidColorBrush(Color.FromArgb(179, 255, 255, 255));
            }
            catch { }
        }

        public static ChatMsgContentColorConvert Instance
        {
            get { return LazyInstance.Value; }
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (value == null || value == DependencyProperty.UnsetValue)
                {
                    return NormalDarkBrush;
                }
                int nColor = -1;
                if (!int.TryParse(value.ToString(), out nColor)) nColor = -1;
                if (nColor >= 0)
                {
                    if (dictBrush.ContainsKey(nColor))
                    {
                        return dictBrush[nColor];
                    }
                    // On a little-endian machine byte 0 is the lowest byte, so 16744448 (0xFF8000)
                    // gives red 0xFF, green 0x80 and blue 0x00; the top byte is ignored and
                    // FromRgb always sets alpha to 255.
                    byte[] bytes = System.BitConverter.GetBytes(nColor);
                    var brush = new SolidColorBrush(Color.FromRgb(bytes[2], bytes[1], bytes[0]));
                    dictBrush.Add(nColor, brush);
                    return brush;
                }
            }
            catch { }
            return NormalDarkBrush;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null; //do not use
        }
    }
}
