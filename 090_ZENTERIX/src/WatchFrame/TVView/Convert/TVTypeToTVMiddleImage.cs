/*
 * Picks the middle background piece for a type from 0 to 8, as a bitmap from a pack URI in the
 * TVView assembly. The static dictionary is shared by all instances, so each of the nine images
 * loads at most once per process. Exceptions are swallowed and reach the binding as null.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media.Imaging;

namespace Zenterix.WatchFrame.TVView.Convert
{
    class TVTypeToTVMiddleImage : IValueConverter
    {
        private static Dictionary<string, BitmapImage> TVMiddleImage = new Dictionary<string, BitmapImage>();

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (value == null || value == DependencyProperty.UnsetValue)
                {
                    return null;
                }
                // Doubles are rounded and numeric strings parsed, while non-numeric text throws
                // and is caught.
                int tvType = System.Convert.ToInt32(value);
                if (tvType < 0 || tvType > 8)
                {
                    return null;
                }
                string pack_url = string.Format(@"pack://application:,,,/Zenterix.WatchFrame.TVView;Component/Resource/BarrageTVBg/TVMiddle{0}.png", tvType);
                if (TVMiddleImage.ContainsKey(pack_url))
                {
                    return TVMiddleImage[pack_url];
                }

                // If the bitmap can't be created, nothing is added and the next call tries again.
                TVMiddleImage.Add(pack_url, new BitmapImage(new Uri(pack_url)));
                return TVMiddleImage[pack_url];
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
