/*
 * Supplies border images for barrage types 0 to 8. The binding parameter chooses the head, middle
 * or tail piece, and a pack URI into the Zenterix.ExtraBoxs resources is built from it. Each piece
 * has its own static dictionary keyed by that URI and shared by all converter instances.
 * ImageFunc.GetImageCacheFromApplication is called only on the first request for a given key, and
 * the stored result is reused after that.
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
    class TVTypeToBorderImage : IValueConverter
    {
        private static Dictionary<string, BitmapImage> _dictTVHeadImage = new Dictionary<string, BitmapImage>();
        private static Dictionary<string, BitmapImage> _dictTVMiddleImage = new Dictionary<string, BitmapImage>();
        private static Dictionary<string, BitmapImage> _dictTVTailImage = new Dictionary<string, BitmapImage>();
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                // A null value, an unset value or a missing parameter returns null, leaving the
                // bound image empty.
                if (value is null || value == DependencyProperty.UnsetValue || parameter is null) return null;

                int iType = System.Convert.ToInt32(value);
                // Types outside 0 to 8 return null without touching the caches.
                if (iType < 0 || iType > 8) return null;

                Dictionary<string, BitmapImage> dictTemp = null;
                string strPicName = string.Empty;

                // The parameter text must match exactly. For example, value 3 with "middle"
                // resolves to TVMiddle3.png, while "Middle" returns null.
                switch (parameter.ToString())
                {
                    case "head":
                        dictTemp = _dictTVHeadImage;
                        strPicName = "TVHead";
                        break;
                    case "middle":
                        dictTemp = _dictTVMiddleImage;
                        strPicName = "TVMiddle";
                        break;
                    case "tail":
                        dictTemp = _dictTVTailImage;
                        strPicName = "TVTail";
                        break;
                    default:
                        return null;
                }

                if (dictTemp is null || string.IsNullOrWhiteSpace(strPicName)) return null;

                string pngFile = string.Format("pack://application:,,,/Zenterix.ExtraBoxs;Component/Resources/TVView/Common/TVBarrageBorder/{0}{1}.png", strPicName, iType);

                // Whatever the loader returns is stored, so later calls for the same URI reuse it
                // without loading again.
                if (!dictTemp.ContainsKey(pngFile))
                {
                    dictTemp.Add(pngFile, ImageFunc.GetImageCacheFromApplication(pngFile));
                }

                return dictTemp[pngFile];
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
