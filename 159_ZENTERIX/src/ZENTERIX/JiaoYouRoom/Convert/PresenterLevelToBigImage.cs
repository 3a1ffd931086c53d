/*
 * A multi-value converter that picks one of five large level icons from a level number and an
 * online flag. It uses a colored set when online and a gray set otherwise. The icon arrays are
 * static: the first instance whose constructor finds them null builds them, and every later
 * instance shares them. Convert expects the MultiBinding to supply the level first and the online
 * flag second. ConvertBack returns null, so the binding is one-way.
 */
using System;
using System.Windows.Data;
using System.Windows.Media.Imaging;
using ZENTERIX;
using System.Windows;

namespace Zenterix.JiaoYouRoom.Convert
{
    public class PresenterLevelToBigImage : IMultiValueConverter
    {
        /// <summary>
        /// Indexes 0 to 4 hold the icons for the five level bands. Both arrays must keep five
        /// entries, since Convert indexes up to 4.
        /// </summary>
        private static BitmapImage[] levelNormalImages;//级别图标
        private static BitmapImage[] levelGrayImages;//级别图标-灰色

        public PresenterLevelToBigImage()
        {
            try
            {
                // 级别图标(普通)
                if (levelNormalImages == null)
                {
                    // The array is assigned only after all five images are built. If creating any
                    // image throws, the field stays null and the next constructor tries again.
                    levelNormalImages = new BitmapImage[] {
                        new BitmapImage(new Uri("pack://application:,,,/Zenterix.JiaoYou;Component/RoomModule/Resources/PresentLevel/bigIcon/1.png")),
                        new BitmapImage(new Uri("pack://application:,,,/Zenterix.JiaoYou;Component/RoomModule/Resources/PresentLevel/bigIcon/2.png")),
                        new BitmapImage(new Uri("pack://application:,,,/Zenterix.JiaoYou;Component/RoomModule/Resources/PresentLevel/bigIcon/3.png")),
                        new BitmapImage(new Uri("pack://application:,,,/Zenterix.JiaoYou;Component/RoomModule/Resources/PresentLevel/bigIcon/4.png")),
                        new BitmapImage(new Uri("pack://application:,,,/Zenterix.JiaoYou;Component/RoomModule/Resources/PresentLevel/bigIcon/5.png"))
                    };
                }

                // 级别图标(灰色)
                if (levelGrayImages == null)
                {
                    levelGrayImages = new BitmapImage[] {
                        new BitmapImage(new Uri("pack://application:,,,/Zenterix.JiaoYou;Component/RoomModule/Resources/PresentLevel/bigIcon/1_gray.png")),
                        new BitmapImage(new Uri("pack://application:,,,/Zenterix.JiaoYou;Component/RoomModule/Resources/PresentLevel/bigIcon/2_gray.png")),
                        new BitmapImage(new Uri("pack://application:,,,/Zenterix.JiaoYou;Component/RoomModule/Resources/PresentLevel/bigIcon/3_gray.png")),
                        new BitmapImage(new Uri("pack://application:,,,/Zenterix.JiaoYou;Component/RoomModule/Resources/PresentLevel/bigIcon/4_gray.png")),
                        new BitmapImage(new Uri("pack://application:,,,/Zenterix.JiaoYou;Component/RoomModule/Resources/PresentLevel/bigIcon/5_gray.png"))
                    };
                }
            }
            catch (Exception)
            {
                // A failed load is swallowed here. Convert then reads a null array, catches the
                // resulting exception, and the binding receives null.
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
                    var bIsOnline = System.Convert.ToBoolean(values[1]);

                    if (bIsOnline)
                    {
                        // The bands are: 41 and up use index 4, 31-40 index 3, 21-30 index 2,
                        // 11-20 index 1, and 10 or less (including zero and negatives) index 0.
                        // For example, level 27 online gives 3.png.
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
            // Reached when either value is null, when a value cannot be converted, when fewer than
            // two values are passed, or when the arrays failed to load.
            return null;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
