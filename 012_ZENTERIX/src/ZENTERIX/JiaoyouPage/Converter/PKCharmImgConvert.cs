/*
 * A WPF converter that picks a PK charm image from a numeric value and a side parameter. There is
 * a left set and a right set, each with one image for values of zero or more and another for
 * negative values. The constructor loads the four images from the assembly's Resources/pk pack
 * URIs into static fields shared by all instances. Instance creates the converter lazily, and
 * ConvertBack returns null. Any exception is logged through LogHelper, and the left normal image
 * is then returned.
 */
using System;
using System.Windows.Data;
using System.Windows.Media.Imaging;
using BelvaTra.UI;

namespace Zenterix.JiaoyouPage.Converter
{
    public class PKCharmImgConvert : IValueConverter
    {
        private static readonly Lazy<PKCharmImgConvert> Lazy = new Lazy<PKCharmImgConvert>(() => new PKCharmImgConvert());
        /// <summary>
        /// These fields are static but set in the constructor, so they are null until the first
        /// instance exists, and each new instance reloads all four.
        /// </summary>
        private static BitmapImage _leftPkCharmImg;
        private static BitmapImage _leftPkNegativeCharmImg;
        private static BitmapImage _rightPkCharmImg;
        private static BitmapImage _rightNegativeCharmImg;

        public static PKCharmImgConvert Instance => Lazy.Value;

        public PKCharmImgConvert()
        {
            _leftPkCharmImg = ImageFunc.GetImageCacheFromApplication("pack://application:,,,/Zenterix.JiaoyouPage;Component/Resources/pk/img_charm_left.png");
            _leftPkNegativeCharmImg = ImageFunc.GetImageCacheFromApplication("pack://application:,,,/Zenterix.JiaoyouPage;Component/Resources/pk/img_charm_left_1.png");
            _rightPkCharmImg = ImageFunc.GetImageCacheFromApplication("pack://application:,,,/Zenterix.JiaoyouPage;Component/Resources/pk/img_charm_right.png");
            _rightNegativeCharmImg = ImageFunc.GetImageCacheFromApplication("pack://application:,,,/Zenterix.JiaoyouPage;Component/Resources/pk/img_charm_right_1.png");
        }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                // Remains 0 for a null value or text that long.TryParse rejects, since a failed
                // parse writes 0; such input shows the normal image.
                long negative = 0;
                if (value != null)
                {
                    long.TryParse(value.ToString(), out negative);
                }

                // The match is case-sensitive: only null or exactly "left" picks the left images,
                // and "Left", "right" and any other text fall to the right side.
                if (parameter == null || parameter.ToString() == "left")
                {
                    // The boundary is inclusive, so value 0 keeps the normal image and only values
                    // of -1 or below switch.
                    if (negative >= 0)
                        return _leftPkCharmImg;  //正常底框
                    
                    return _leftPkNegativeCharmImg;  //负魅力值底框
                }

                //右边pk框
                if (negative >= 0)
                {
                    return _rightPkCharmImg; //正常底框
                }

                // For example, value "-3" with parameter "right" returns this image.
                return _rightNegativeCharmImg; //负魅力值底框
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }

            // Only a caught exception reaches this line, because each branch above returns.
            return _leftPkCharmImg;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
