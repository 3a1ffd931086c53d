/*
 * A WPF converter that maps a PK result, read as the exact text of the bound value, to one of
 * three images. The constructor loads the images from Resources/pk into static fields. "kWin",
 * "kFail" and "kDraw" select their own images. The comparison is ordinal and case-sensitive; any
 * other text, including null, falls through to the win image, as does a logged exception. Instance
 * gives a lazily created shared converter, and ConvertBack returns null.
 */
using System;
using System.Windows.Data;
using System.Windows.Media.Imaging;
using BelvaTra.UI;

namespace Zenterix.JiaoyouPage.Converter
{
    public class PKResultImgConvert : IValueConverter
    {
        private static readonly Lazy<PKResultImgConvert> Lazy = new Lazy<PKResultImgConvert>(() => new PKResultImgConvert());
        /// <summary>
        /// These fields are static and reassigned whenever the constructor runs; they are null
        /// until an instance is created.
        /// </summary>
        private static BitmapImage _imgWin;
        private static BitmapImage _imgFail;
        private static BitmapImage _imgDraw;

        public static PKResultImgConvert Instance => Lazy.Value;

        public PKResultImgConvert()
        {
            _imgWin = ImageFunc.GetImageCacheFromApplication("pack://application:,,,/Zenterix.JiaoyouPage;Component/Resources/pk/result_win.png");
            _imgFail = ImageFunc.GetImageCacheFromApplication("pack://application:,,,/Zenterix.JiaoyouPage;Component/Resources/pk/result_fail.png");
            _imgDraw = ImageFunc.GetImageCacheFromApplication("pack://application:,,,/Zenterix.JiaoyouPage;Component/Resources/pk/result_draw.png");
        }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                // Stays empty when value is null, so null matches none of the names below.
                string result = "";
                if (value != null)
                {
                    result = value.ToString();
                }

                // string == is ordinal and case-sensitive, so "kdraw" or "Draw" match nothing and
                // end with the win image.
                if (result == "kWin")
                {
                    return _imgWin;
                }
                if (result == "kFail")
                {
                    return _imgFail;
                }
                if (result == "kDraw")
                {
                    return _imgDraw;
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }

            // This default serves both unmatched text and caught exceptions.
            return _imgWin;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
