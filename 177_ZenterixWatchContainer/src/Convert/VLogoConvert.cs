/*
 * Turns an image address string into a cached BitmapImage for a one-way binding, or null for a
 * null or empty value. Each well-formed absolute URI is loaded once and kept in a static
 * dictionary that all instances share.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media.Imaging;

namespace Zenterix.WatchContainer.Convert
{
    class VLogoConvert : IValueConverter
    {
        private static Dictionary<string, BitmapImage> VLogoBmp = new Dictionary<string, BitmapImage>();

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (value != null)
                {
                    String str = value.ToString();
                    if (str == null || str.Length == 0)
                    {
                        return null;
                    }
                    if (VLogoBmp.ContainsKey(str))
                    {
                        return VLogoBmp[str];
                    }
                    // Only well-formed absolute URIs are loaded. Any other uncached string finds
                    // no entry at the lookup below, and the catch turns that into a null result.
                    if (Uri.IsWellFormedUriString(str, UriKind.Absolute))
                    {
                        BitmapImage bmp = new BitmapImage();
                        bmp.BeginInit();
                        bmp.CacheOption = BitmapCacheOption.OnLoad;
                        bmp.UriSource = new Uri(str);
                        bmp.EndInit();
                        VLogoBmp[str] = bmp;
                    }
                    return VLogoBmp[str];
                }
            }
            catch (Exception)
            {
            }
            return null;
        }

        /// <summary>
        /// One-way converter: writing back always yields null.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }

    }
}
