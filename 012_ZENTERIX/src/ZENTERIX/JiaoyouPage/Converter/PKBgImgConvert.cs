/*
 * A WPF converter that picks a PK team background image from a numeric value and a side parameter.
 * There is a left set and a right set, each with one image for zero or above and another for
 * negative values. The constructor loads the four images from the assembly's Resources/pk pack
 * URIs into static fields shared by all instances. Instance creates one converter lazily, and
 * ConvertBack returns null. Exceptions are logged through LogHelper, and the left normal image is
 * returned as the fallback.
 */
using System;
using System.Windows.Data;
using System.Windows.Media.Imaging;
using BelvaTra.UI;

namespace Zenterix.JiaoyouPage.Converter
{
    public class PKBgImgConvert : IValueConverter
    {
        private static readonly Lazy<PKBgImgConvert> Lazy = new Lazy<PKBgImgConvert>(() => new PKBgImgConvert());
        /// <summary>
        /// These fields are static but assigned by the constructor, so they stay null until an
        /// instance exists, and every construction reassigns all four.
        /// </summary>
        private static BitmapImage _leftPkBgImg;
        private static BitmapImage _leftPkNegativeBgImg;
        private static BitmapImage _rightPkBgImg;
        private static BitmapImage _rightNegativeBgImg;

        public static PKBgImgConvert Instance => Lazy.Value;

        public PKBgImgConvert()
        {
            _leftPkBgImg = ImageFunc.GetImageCacheFromApplication("pack://application:,,,/Zenterix.JiaoyouPage;Component/Resources/pk/bg_team_left.png");
            _leftPkNegativeBgImg = ImageFunc.GetImageCacheFromApplication("pack://application:,,,/Zenterix.JiaoyouPage;Component/Resources/pk/bg_team_left_1.png");
            _rightPkBgImg = ImageFunc.GetImageCacheFromApplication("pack://application:,,,/Zenterix.JiaoyouPage;Component/Resources/pk/bg_team_right.png");
            _rightNegativeBgImg = ImageFunc.GetImageCacheFromApplication("pack://application:,,,/Zenterix.JiaoyouPage;Component/Resources/pk/bg_team_right_1.png");
        }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                // Stays 0 when value is null or not a whole number in long range, because
                // long.TryParse writes 0 on failure; "abc" therefore gets the normal image.
                long negative = 0;
                if (value != null)
                {
                    long.TryParse(value.ToString(), out negative);
                }

                // The test is case-sensitive: only null or exactly "left" selects the left set,
                // and "Left", "right" or any other text selects the right set.
                if (parameter == null || parameter.ToString() == "left")
                {
                    // Zero counts as non-negative: "0" gives the normal image and "-1" gives the
                    // negative one.
                    if (negative >= 0)
                        return _leftPkBgImg;  //正常底框
                    
                    return _leftPkNegativeBgImg;  //负魅力值底框
                }

                //右边pk框
                if (negative >= 0)
                {
                    return _rightPkBgImg; //正常底框
                }

                // For example, value "-20" with parameter "right" ends here.
                return _rightNegativeBgImg; //负魅力值底框
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }

            // Reached only after a caught exception, because every path inside the try returns.
            return _leftPkBgImg;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
