/*
 * Returns the input header icon for barrage types 0 to 8 from the Zenterix.ExtraBoxs pack
 * resources. Each loaded image is cached in a static dictionary keyed by its URI and shared by all
 * instances. Null, unset, out-of-range or failing input returns null.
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
    class TVTypeToInputHeader : IValueConverter
    {
        private static Dictionary<string, BitmapImage> _headerImage = new Dictionary<string, BitmapImage>();

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (value is null || value == DependencyProperty.UnsetValue) return null;

                int iType = System.Convert.ToInt32(value);
                if (iType < 0 || iType > 8) return null;

                // The type number becomes the file suffix; for example, type 4 resolves to
                // ontv_barragemode_input_header4.png.
                string pngFile = string.Format("pack://application:,,,/Zenterix.ExtraBoxs;Component/Resources/TVView/BarrageMode/TVBarrageInputIcon/ontv_barragemode_input_header{0}.png", iType);

                if (_headerImage.ContainsKey(pngFile))
                {
                    return _headerImage[pngFile];
                }
                // The first request for a URI loads the image and stores it, and later requests
                // return the cached entry directly.
                _headerImage.Add(pngFile, ImageFunc.GetImageCacheFromApplication(pngFile));
                return _headerImage[pngFile];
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
