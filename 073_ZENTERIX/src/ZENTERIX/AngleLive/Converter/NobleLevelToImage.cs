/*
 * Maps a bound noble object to its level image, or to null when there is none. The static
 * constructor loads six level images and one image for attribute type 66 through
 * ImageFunc.GetImageCacheFromApplication. Convert normalises the value through
 * NobleCommon.GenerateNobleLevelInfoByObject and picks from those images.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media.Imaging;
using BelvaTra.UI;

namespace Zenterix.AngleLive.Converter
{
    /// <summary>
    /// 贵族等级转为相应图片
    /// </summary>
    public class NobleLevelToImage : IValueConverter
    {
        private static Lazy<NobleLevelToImage> lazyInstance = new Lazy<NobleLevelToImage>();
        /// <summary>
        /// Images for levels 1 to 6, stored at index level minus one.
        /// </summary>
        private static BitmapImage[] _nobleImgs;
        private static BitmapImage imgLevelGod;

        static NobleLevelToImage()
        {
            // If any load throws, the exception is swallowed; an array whose initializer threw
            // stays null, and the later indexing in Convert throws into its own catch and returns
            // null.
            try
            {
                if (_nobleImgs == null)
                {
                    // Order matters: position 0 holds level 1 and position 5 holds level 6,
                    // matching the switch in Convert.
                    _nobleImgs = new BitmapImage[] 
                    {
                        ImageFunc.GetImageCacheFromApplication("pack://application:,,,/Zenterix.AngleLive;Component/Module/Chat/Resources/Noble/jian.png"),
                        ImageFunc.GetImageCacheFromApplication("pack://application:,,,/Zenterix.AngleLive;Component/Module/Chat/Resources/Noble/qi.png"),
                        ImageFunc.GetImageCacheFromApplication("pack://application:,,,/Zenterix.AngleLive;Component/Module/Chat/Resources/Noble/ling.png"),
                        ImageFunc.GetImageCacheFromApplication("pack://application:,,,/Zenterix.AngleLive;Component/Module/Chat/Resources/Noble/jue.png"),
                        ImageFunc.GetImageCacheFromApplication("pack://application:,,,/Zenterix.AngleLive;Component/Module/Chat/Resources/Noble/wang.png"),
                        ImageFunc.GetImageCacheFromApplication("pack://application:,,,/Zenterix.AngleLive;Component/Module/Chat/Resources/Noble/di.png")
                    };
                }
                // The image for attribute type 66, which Convert returns before any level check.
                imgLevelGod = ImageFunc.GetImageCacheFromApplication("pack://application:,,,/Zenterix.AngleLive;Component/Module/Chat/Resources/Noble/chaoshen.png");
            }
            catch (Exception)
            { }
        }

        public static NobleLevelToImage Instance
        {
            get { return lazyInstance.Value; }
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                // A null or unrecognised value gives null here, and the method then returns null,
                // so the binding gets no image.
                var noble = NobleCommon.GenerateNobleLevelInfoByObject(value);
                if (noble != null)
                {
                    if (noble.iAttrType == 66)
                    {
                        return imgLevelGod;
                    }
                    // Levels 1 to 6 map directly to array slots, while zero, negative or higher
                    // levels break out to the null return; for example, level 4 gives
                    // _nobleImgs[3] and level 7 gives null.
                    switch (noble.iNobleLevel)
                    {
                        case 1:
                            return _nobleImgs[0];
                        case 2:
                            return _nobleImgs[1];
                        case 3:
                            return _nobleImgs[2];
                        case 4:
                            return _nobleImgs[3];
                        case 5:
                            return _nobleImgs[4];
                        case 6:
                            return _nobleImgs[5];
                        default:
                            break;
                    }
                }
            }
            catch (Exception)
            { }
            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null; //do not use
        }
    }
}
