/*
 * Maps a numeric type value from 0 to 8 to a TV head bitmap loaded from a pack URI resource. Each
 * bitmap is cached in a static dictionary keyed by its URI, so repeated bindings reuse one
 * instance. Null, unset, out-of-range or unconvertible values give null.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media.Imaging;

namespace Zenterix.RoomExtra.TVView.Convert
{
    class TVTyptToTVHeadImage : IValueConverter
    {
        private static Dictionary<string, BitmapImage> TVHeadImage = new Dictionary<string, BitmapImage>();
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if ((value == null) || (value == DependencyProperty.UnsetValue))
                {
                    return null;
                }

                int typedata = System.Convert.ToInt32(value);
                // For example, "3" converts to 3 and selects TVHead3.png, while 9 or -1 return
                // null before any URI is built.
                if (typedata < 0 || typedata > 8)
                {
                    return null;
                }
                // 链接
                string strUrl = string.Format("pack://application:,,,/Zenterix.RoomExtra;Component/Resources/TVView/BarrageTVBg/TVHead{0}.png", typedata);
                // 加快性能
                if (TVHeadImage.ContainsKey(strUrl))
                {
                    return TVHeadImage[strUrl];
                }
                else
                {
                    // If the bitmap constructor throws, nothing is added and the catch returns
                    // null, so a later call tries the load again.
                    TVHeadImage.Add(strUrl, new BitmapImage(new Uri(strUrl)));
                    return TVHeadImage[strUrl];
                }
            }
            catch (Exception)
            {
            }
            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {

            // One-way only: converting back always yields null.
            return null;

        }

    }
}
