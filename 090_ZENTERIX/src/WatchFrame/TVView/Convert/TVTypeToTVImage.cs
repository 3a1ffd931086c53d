/*
 * Maps a bound integer from 0 to 8 to a bitmap loaded from a pack URI in the TVView assembly, for
 * WPF bindings. Each image is built once and kept in a static cache that every instance shares.
 * Null, unset, out-of-range or unconvertible input, and any load failure, all yield null.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media.Imaging;

namespace Zenterix.WatchFrame.TVView.Convert
{
    class TVTypeToTVImage : IValueConverter
    {
        /// <summary>
        /// Keyed by the full pack URI, so it holds at most nine entries.
        /// </summary>
        private static Dictionary<string, BitmapImage> TVImage = new Dictionary<string, BitmapImage>();

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (value == null || value == DependencyProperty.UnsetValue)
                {
                    return null;
                }
                int tvType = System.Convert.ToInt32(value);
                // For example, 3 passes and selects TV3Hovor.png, while 9 or -1 returns null
                // without touching the cache.
                if (tvType < 0 || tvType > 8)
                {
                    return null;
                }
                string pack_url = string.Format(@"pack://application:,,,/Zenterix.WatchFrame.TVView;Component/Resource/TVTypeIcon/TV{0}Hovor.png", tvType);
                if (TVImage.ContainsKey(pack_url))
                {
                    return TVImage[pack_url];
                }

                TVImage.Add(pack_url, new BitmapImage(new Uri(pack_url)));
                return TVImage[pack_url];
            }
            catch (Exception)
            {
            }
            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
