/*
 * Maps a bound integer colour code to the brush used for chat nicknames, defaulting to a blue
 * brush. Like the message-colour converter, it decodes the low three bytes as RGB and caches one
 * brush per code in a static dictionary. Here the default brush is also stored under key -1, so
 * input that is -1 or fails to parse is answered from the cache.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;

namespace Zenterix.AngleLive.Converter
{
    public class ChatNickToForegroundConvert : IValueConverter
    {
        private static readonly Lazy<ChatNickToForegroundConvert> LazyInstance = new Lazy<ChatNickToForegroundConvert>(() => {
            return new ChatNickToForegroundConvert();
        }
        );
        private static System.Windows.Media.SolidColorBrush NormalBrush;
        private static Dictionary<int, SolidColorBrush> dictBrush = new Dictionary<int, SolidColorBrush>();

        static ChatNickToForegroundConvert()
        {
            try
            {
                NormalBrush = new SolidColorBrush(Color.FromRgb(0x3B, 0x9E, 0xFE));
                // Seeding -1 lets the cache lookup below return the default for any input that
                // fails to parse, because TryParse failure sets nColor back to -1.
                dictBrush.Add(-1, NormalBrush);
            }
            catch (Exception) { }
        }

        public static ChatNickToForegroundConvert Instance
        {
            get { return LazyInstance.Value; }
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (value == null || value == DependencyProperty.UnsetValue)
                {
                    return NormalBrush;
                }
                int nColor = -1;
                if (!int.TryParse(value.ToString(), out nColor)) nColor = -1;
                if (dictBrush.ContainsKey(nColor))
                {
                    return dictBrush[nColor];
                }
                // Negative codes other than -1 are not cached and fall through to the default
                // brush.
                if (nColor >= 0)
                {
                    byte[] bytes = System.BitConverter.GetBytes(nColor);
                    var brush = new SolidColorBrush(Color.FromRgb(bytes[2], bytes[1], bytes[0]));
                    dictBrush.Add(nColor, brush);
                    return brush;
                }
                return NormalBrush;
            }
            catch (Exception) { }
            return NormalBrush;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null; //do not use
        }
    }
}
