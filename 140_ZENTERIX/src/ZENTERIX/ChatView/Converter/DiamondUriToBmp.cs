/*
 * Turns a bound value into a diamond rank bitmap for WPF bindings, using one static cache keyed by
 * the URI string. The static constructor preloads the built-in default image. Convert returns a
 * cached image for a known key, loads and caches an existing local file, and otherwise falls back
 * to the default. Errors are swallowed: the static constructor leaves the cache empty, and Convert
 * returns null.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Windows.Data;
using System.Windows.Media.Imaging;

namespace Zenterix.ChatView.Converter
{
    class DiamondUriToBmp : IValueConverter
    {
        private static readonly Lazy<DiamondUriToBmp> LazyInstance = new Lazy<DiamondUriToBmp>(() => { return new DiamondUriToBmp(); });
        /// <summary>
        /// Static, so every converter instance shares the loaded images; entries are never removed.
        /// </summary>
        static Dictionary<string, BitmapImage> _diamondFansBmp = new Dictionary<string, BitmapImage>();
        public static DiamondUriToBmp Instance
        {
            get { return LazyInstance.Value; }
        }

        static DiamondUriToBmp()
        {
            try
            {
                string defaultHeadUri = "pack://application:,,,/Zenterix.ChatView;Component/Resources/Rank/diamond_3.png";
                if (!_diamondFansBmp.ContainsKey(defaultHeadUri))
                {
                    _diamondFansBmp.Add(defaultHeadUri, new BitmapImage(new Uri(defaultHeadUri)));
                }

            }
            catch (Exception)
            {
            }

        }

        #region IValueConverter 成员

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                string defaultHeadUri = "pack://application:,,,/Zenterix.ChatView;Component/Resources/Rank/diamond_3.png";
                if (value != null)
                {
                    string sUri = value.ToString();
                    // A value whose ToString gives null or "" gets the default image, which is
                    // added to the cache here if the static constructor failed to add it.
                    if (sUri == null || sUri.Length == 0)
                    {
                        if (!_diamondFansBmp.ContainsKey(defaultHeadUri))
                        {
                            _diamondFansBmp.Add(defaultHeadUri, new BitmapImage(new Uri(defaultHeadUri)));
                        }
                        return _diamondFansBmp[defaultHeadUri];
                    }

                    if (_diamondFansBmp.ContainsKey(sUri))
                    {
                        return _diamondFansBmp[sUri];
                    }

                    // Only local paths are loaded, so an uncached value that is not an existing
                    // file, such as a web address, falls through to the default. A relative path
                    // that exists still makes new Uri throw, which lands in the catch and yields
                    // null.
                    if (File.Exists(sUri))
                    {
                        BitmapImage bmp = new BitmapImage();
                        bmp.BeginInit();
                        // OnLoad reads the whole image at EndInit, so the file is not held open
                        // afterwards.
                        bmp.CacheOption = BitmapCacheOption.OnLoad;
                        bmp.UriSource = new Uri(sUri);
                        bmp.EndInit();
                        _diamondFansBmp[sUri] = bmp;
                        return _diamondFansBmp[sUri];
                    }
                }

                if (!_diamondFansBmp.ContainsKey(defaultHeadUri))
                {
                    _diamondFansBmp.Add(defaultHeadUri, new BitmapImage(new Uri(defaultHeadUri)));
                }

                return _diamondFansBmp[defaultHeadUri];
            }
            catch (Exception)
            {
            }
            return null;
        }

        /// <summary>
        /// Returns null; there is no mapping from an image back to a URI.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }

        #endregion IValueConverter 成员
    }
}
