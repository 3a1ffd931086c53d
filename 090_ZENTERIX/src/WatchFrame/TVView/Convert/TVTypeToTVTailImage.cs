/*
 * Resolves a type from 0 to 8 to the tail piece of the background as a bitmap from a pack URI in
 * the TVView assembly. A static dictionary shared by every instance caches each image after its
 * first load. Bad input or a failed load returns null.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media.Imaging;

namespace Zenterix.WatchFrame.TVView.Convert
{
    class TVTypeToTVTailImage : IValueConverter
    {
        private static Dictionary<string, BitmapImage> TVTailImage = new Dictionary<string, BitmapImage>();

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (value == null || value == DependencyProperty.UnsetValue)
                {
                    return null;
                }
                int tvType = System.Convert.ToInt32(value);
                // The bounds are inclusive, so 8 selects TVTail8.png and 9 returns null.
                if (tvType < 0 || tvType > 8)
                {
                    return null;
                }
                string pack_url = string.Format(@"pack://application:,,,/Zenterix.WatchFrame.TVView;Component/Resource/BarrageTVBg/TVTail{0}.png", tvType);
                if (TVTailImage.ContainsKey(pack_url))
                {
                    return TVTailImage[pack_url];
                }
                // A missing resource throws here, before the add, so no failed entry is ever
                // cached.
                TVTailImage.Add(pack_url, new BitmapImage(new Uri(pack_url)));
                return TVTailImage[pack_url];
            }
            catch (Exception)
            {
            }
            return null;
        }

        /// <summary>
        /// Always returns null, so no image is ever mapped back to a type.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
