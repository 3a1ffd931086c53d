/*
 * A multi-value converter that maps a level number and an online flag to one of five small level
 * icons. It draws from a normal set for online and a gray set for offline. Both icon arrays are
 * static and filled once, by whichever instance is constructed first while they are null; every
 * instance after that reuses them. The MultiBinding must pass the level as the first value and the
 * online flag as the second. There is no conversion back.
 */
using System;
using System.Windows.Data;
using System.Windows.Media.Imaging;
using ZENTERIX;
using System.Windows;

namespace Zenterix.JiaoYouRoom.Convert
{
    public class PresenterLevelToSmallImage : IMultiValueConverter
    {
        /// <summary>
        /// Each array holds five icons, one per level band, in ascending order from index 0 to 4.
        /// </summary>
        private static BitmapImage[] levelNormalImages;//等级普通
        private static BitmapImage[] levelGrayImages;//等级灰度

        public PresenterLevelToSmallImage()
        {
            try
            {
                // 等级图标(普通)
                if (levelNormalImages == null)
                {
                    // The whole array is built before it is assigned, so an image that throws
                    // leaves the field null rather than half filled. Construction is then retried
                    // by the next instance.
                    levelNormalImages = new BitmapImage[] {
                        new BitmapImage(new Uri("pack://application:,,,/Zenterix.JiaoYou;Component/RoomModule/Resources/PresentLevel/smallIcon/1.png")),
                        new BitmapImage(new Uri("pack://application:,,,/Zenterix.JiaoYou;Component/RoomModule/Resources/PresentLevel/smallIcon/2.png")),
                        new BitmapImage(new Uri("pack://application:,,,/Zenterix.JiaoYou;Component/RoomModule/Resources/PresentLevel/smallIcon/3.png")),
                        new BitmapImage(new Uri("pack://application:,,,/Zenterix.JiaoYou;Component/RoomModule/Resources/PresentLevel/smallIcon/4.png")),
                        new BitmapImage(new Uri("pack://application:,,,/Zenterix.JiaoYou;Component/RoomModule/Resources/PresentLevel/smallIcon/5.png"))
                    };
                }

                // 等级图标(灰色)
                if (levelGrayImages == null)
                {
                    levelGrayImages = new BitmapImage[] {
                        new BitmapImage(new Uri("pack://application:,,,/Zenterix.JiaoYou;Component/RoomModule/Resources/PresentLevel/smallIcon/1_gray.png")),
                        new BitmapImage(new Uri("pack://application:,,,/Zenterix.JiaoYou;Component/RoomModule/Resources/PresentLevel/smallIcon/2_gray.png")),
                        new BitmapImage(new Uri("pack://application:,,,/Zenterix.JiaoYou;Component/RoomModule/Resources/PresentLevel/smallIcon/3_gray.png")),
                        new BitmapImage(new Uri("pack://application:,,,/Zenterix.JiaoYou;Component/RoomModule/Resources/PresentLevel/smallIcon/4_gray.png")),
                        new BitmapImage(new Uri("pack://application:,,,/Zenterix.JiaoYou;Component/RoomModule/Resources/PresentLevel/smallIcon/5_gray.png"))
                    };
                }
            }
            catch (Exception)
            {
                return;
            }
        }

        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if ((values[0] != null) && (values[1] != null))
                {
                    var iLevel = System.Convert.ToInt32(values[0]);
                    // ToBoolean accepts a bool or text such as "True". Anything it cannot convert
                    // throws and ends up as a null result.
                    var bIsOnline = System.Convert.ToBoolean(values[1]);

                    if (bIsOnline)
                    {
                        if (iLevel >= 41)
                            return levelNormalImages[4];
                        else if (iLevel >= 31)
                            return levelNormalImages[3];
                        else if (iLevel >= 21)
                            return levelNormalImages[2];
                        else if (iLevel >= 11)
                            return levelNormalImages[1];
                        else
                            return levelNormalImages[0];
                    }
                    else
                    {
                        // Offline uses the same band edges as online. For example, level 11 gives
                        // 2_gray.png, level 10 gives 1_gray.png, and level 50 gives 5_gray.png.
                        if (iLevel >= 41)
                            return levelGrayImages[4];
                        else if (iLevel >= 31)
                            return levelGrayImages[3];
                        else if (iLevel >= 21)
                            return levelGrayImages[2];
                        else if (iLevel >= 11)
                            return levelGrayImages[1];
                        else
                            return levelGrayImages[0];
                    }
                }
            }
            catch { }
            // Null is returned for a null level or flag, for unconvertible values, and when the
            // arrays failed to load, because the resulting exception is caught above.
            return null;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
