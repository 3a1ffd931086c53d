/*
 * Maps a TV type from 0 to 8 to its TV{n}Hovor.png icon in the TVTypeIcon resources. Each bitmap
 * is cached in a static dictionary keyed by its resource URI. Null, UnsetValue, out-of-range or
 * failing values give null.
 */
using System;
using System.Collections.Generic;
using System.Windows.Data;
using System.Windows.Media.Imaging;

namespace Zenterix.ExtraBoxs.Module.TVView.Convert
{
    class TVTypeToTVImage : IValueConverter
    {
        private static Dictionary<string, BitmapImage> TVImage = new Dictionary<string, BitmapImage>();
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (value == null
                    || value == System.Windows.DependencyProperty.UnsetValue)
                {
                    return null;
                }

                // Convert.ToInt32 accepts strings and other numeric types; a non-numeric value
                // throws and ends at null.
                int iTVType = System.Convert.ToInt32(value);
                if(iTVType < 0 || iTVType > 8)
                {
                    return null;
                }

                string resText = string.Format("pack://application:,,,/Zenterix.ExtraBoxs;Component/Resources/TVView/TVTypeIcon/TV{0}Hovor.png", iTVType);

                //缓存
                if (TVImage.ContainsKey(resText))
                {
                    return TVImage[resText];
                }
                // A failed load throws before Add, so only successfully created bitmaps enter the
                // cache.
                TVImage.Add(resText, new BitmapImage(new Uri(resText)));

                return TVImage[resText];
            }
            catch (Exception ex)
            {
            }
            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
