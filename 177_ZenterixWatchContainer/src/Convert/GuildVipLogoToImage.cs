/*
 * Converts a bound value into a guild VIP badge image for a one-way WPF binding. A static
 * dictionary caches each BitmapImage by key, so a path or URI is loaded once and the same instance
 * is reused. The type initializer adds the packaged default image to the cache. Convert falls back
 * to that default when the value is null or empty, or when it is neither cached nor an existing
 * file.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Windows.Data;
using System.Windows.Media.Imaging;

namespace Zenterix.WatchContainer.Convert
{
    class GuildVipLogoToImage : IValueConverter
    {
        /// <summary>
        /// Shared by all converter instances. Keys are the default pack URI or file paths exactly
        /// as passed in, so two spellings of one path are cached separately.
        /// </summary>
        private static Dictionary<string, BitmapImage> DiamondFansBmp = new Dictionary<string, BitmapImage>();
        static GuildVipLogoToImage()
        {
            try
            {
                string key = @"pack://application:,,,/Zenterix.WatchContainer;Component/Resources/guildVip.png";
                if (!DiamondFansBmp.ContainsKey(key))
                {
                    DiamondFansBmp.Add(key, new BitmapImage(new Uri(key)));
                }
            }
            catch (Exception)
            {
            }
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                string defaultImage = @"pack://application:,,,/Zenterix.WatchContainer;Component/Resources/guildVip.png";
                if (value != null)
                {
                    String str = value.ToString();
                    if (str == null || str.Length == 0)
                    {
                        if (!DiamondFansBmp.ContainsKey(defaultImage))
                        {
                            DiamondFansBmp.Add(defaultImage, new BitmapImage(new Uri(defaultImage)));
                        }
                        return DiamondFansBmp[defaultImage];
                    }
                    if (DiamondFansBmp.ContainsKey(str))
                    {
                        return DiamondFansBmp[str];
                    }
                    // An uncached string is loaded only when it names an existing local file.
                    // OnLoad makes WPF read the whole image at EndInit, so the file is not kept
                    // open afterwards.
                    if (File.Exists(str))
                    {
                        BitmapImage bmp = new BitmapImage();
                        bmp.BeginInit();
                        bmp.CacheOption = BitmapCacheOption.OnLoad;
                        bmp.UriSource = new Uri(str);
                        bmp.EndInit();
                        DiamondFansBmp[str] = bmp;
                        return DiamondFansBmp[str];
                    }
                }
                if (!DiamondFansBmp.ContainsKey(defaultImage))
                {
                    DiamondFansBmp.Add(defaultImage, new BitmapImage(new Uri(defaultImage)));
                }
                return DiamondFansBmp[defaultImage];
            }
            catch (Exception)
            {
            }
            // Reached only when loading throws; the binding then gets null instead of an image.
            return null;
        }

        /// <summary>
        /// One-way converter: writing back through the binding always yields null.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
