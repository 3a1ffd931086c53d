/*
 * Returns the type icon for barrage types 0 to 8, loaded from the Zenterix.ExtraBoxs pack
 * resources. Each result is cached in a static dictionary keyed by URI and shared by every
 * converter instance. Null, unset, out-of-range or failing input returns null.
 */
using BelvaTra.Log;
using BelvaTra.UI;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media.Imaging;

namespace Zenterix.ExtraBoxs.Module.TVView.Convert
{
    class TVTypeToTVIcon : IValueConverter
    {
        private static Dictionary<string, BitmapImage> TVImage = new Dictionary<string, BitmapImage>();

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (value is null || value == DependencyProperty.UnsetValue) return null;

                int iType = System.Convert.ToInt32(value);
                if (iType < 0 || iType > 8) return null;

                // The file name ends with the type number; for example, type 7 resolves to
                // TVBarrage7.png under TVBarrageTypeIcon.
                string pngFile = string.Format("pack://application:,,,/Zenterix.ExtraBoxs;Component/Resources/TVView/BarrageMode/TVBarrageTypeIcon/TVBarrage{0}.png", iType);

                if (TVImage.ContainsKey(pngFile))
                {
                    return TVImage[pngFile];
                }
                // Only a URI missing from the cache is loaded, so each icon is fetched once and
                // then returned from TVImage.
                TVImage.Add(pngFile, ImageFunc.GetImageCacheFromApplication(pngFile));
                return TVImage[pngFile];
            }
            catch (Exception ex)
            {
                LogUtils.Error("ExtraBoxs.TVView", ex.Message, 2);
            }
            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
