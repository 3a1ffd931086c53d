/*
 * Maps a TV type index 0..8 to the TV{index}Hovor.png icon under TVTypeIcon, caching each loaded
 * BitmapImage in a static dictionary keyed by its URI. Null, UnsetValue, indexes outside the range
 * and any load error return null.
 */
using Zenterix.RoomExtra.TVView.Model;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media.Imaging;
using System.Windows.Data;
using System.Globalization;

namespace Zenterix.RoomExtra.TVView.Convert
{
    class TVTypeToTVImage : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (value == null || value == DependencyProperty.UnsetValue)
                {
                    return null;
                }
                int index = System.Convert.ToInt32(value);
                // Example: value 3 builds the TV3Hovor.png path; value 9 returns null before the
                // cache is touched.
                if (index < 0 || index > 8)
                {
                    return null;
                }
                string sPath = $"pack://application:,,,/Zenterix.RoomExtra;Component/Resources/TVView/TVTypeIcon/TV{index}Hovor.png";
                if (TVImage.ContainsKey(sPath))
                {
                    return TVImage[sPath];
                }

                // Reached only on a cache miss; a failed load throws before Add, leaving the key
                // absent so a later call retries.
                TVImage.Add(sPath, new BitmapImage(new Uri(sPath)));
                return TVImage[sPath];

            }
            catch (System.Exception)
            {

            }
            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }

        static Dictionary<string, BitmapImage> TVImage = new Dictionary<string, BitmapImage>();
    }
}
