/*
 * Chooses one of five large level badge icons for a presenter, lit or grayed, from two bound
 * values. values[0] is the level and values[1] is a flag that picks normal over gray. The first
 * construction fills two static arrays, and later instances reuse them because of the null checks.
 * Convert maps levels in bands of ten to an array index. It returns null when either value is
 * null, when fewer than two values are bound, or when a conversion throws. ConvertBack returns
 * null, so the binding is one-way.
 */
using System;
using System.Windows.Data;
using System.Windows.Media.Imaging;

namespace Zenterix.JiaoYou.Convert
{
    public class PresenterLevelToBigImage : IMultiValueConverter
    {
        /// <summary>
        /// Index 0 to 4 holds the badge for levels up to 10, 11–20, 21–30, 31–40 and 41 or above.
        /// </summary>
        private static BitmapImage[] levelNormalImages = null;
        private static BitmapImage[] levelGrayImages = null;
        public PresenterLevelToBigImage()
        {
            try
            {
                // If loading throws partway, the exception is swallowed and the unfilled slots
                // stay null. Because the array is no longer null, later instances do not retry the
                // load.
                if (levelNormalImages == null)
                {
                    levelNormalImages = new BitmapImage[5];
                    levelNormalImages[0] = new BitmapImage(new Uri("pack://application:,,,/Zenterix.JiaoYou;Component/Resources/PresentLevel/bigIcon/1.png"));
                    levelNormalImages[1] = new BitmapImage(new Uri("pack://application:,,,/Zenterix.JiaoYou;Component/Resources/PresentLevel/bigIcon/2.png"));
                    levelNormalImages[2] = new BitmapImage(new Uri("pack://application:,,,/Zenterix.JiaoYou;Component/Resources/PresentLevel/bigIcon/3.png"));
                    levelNormalImages[3] = new BitmapImage(new Uri("pack://application:,,,/Zenterix.JiaoYou;Component/Resources/PresentLevel/bigIcon/4.png"));
                    levelNormalImages[4] = new BitmapImage(new Uri("pack://application:,,,/Zenterix.JiaoYou;Component/Resources/PresentLevel/bigIcon/5.png"));
                }
                if (levelGrayImages == null)
                {
                    levelGrayImages = new BitmapImage[5];
                    levelGrayImages[0] = new BitmapImage(new Uri("pack://application:,,,/Zenterix.JiaoYou;Component/Resources/PresentLevel/bigIcon/1_gray.png"));
                    levelGrayImages[1] = new BitmapImage(new Uri("pack://application:,,,/Zenterix.JiaoYou;Component/Resources/PresentLevel/bigIcon/2_gray.png"));
                    levelGrayImages[2] = new BitmapImage(new Uri("pack://application:,,,/Zenterix.JiaoYou;Component/Resources/PresentLevel/bigIcon/3_gray.png"));
                    levelGrayImages[3] = new BitmapImage(new Uri("pack://application:,,,/Zenterix.JiaoYou;Component/Resources/PresentLevel/bigIcon/4_gray.png"));
                    levelGrayImages[4] = new BitmapImage(new Uri("pack://application:,,,/Zenterix.JiaoYou;Component/Resources/PresentLevel/bigIcon/5_gray.png"));
                }
            }
            catch (Exception)
            {

            }

        }
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                // A null in either binding gives no image rather than a guessed badge.
                if (values[0] != null && values[1] != null)
                {
                    int level = System.Convert.ToInt32(values[0]);
                    // A string flag must read "True" or "False". Text such as "1" throws, and the
                    // result is then null.
                    if (System.Convert.ToBoolean(values[1]))
                    {
                        // Checks run from the highest band down. For example, level 25 fails the
                        // 41 and 31 checks and passes 21, giving index 2. Level 0 or a negative
                        // level falls through to index 0.
                        if (level >= 41) return levelNormalImages[4];
                        if (level >= 31) return levelNormalImages[3];
                        if (level >= 21) return levelNormalImages[2];
                        if (level >= 11) return levelNormalImages[1];
                        return levelNormalImages[0];
                    }
                    else
                    {
                        if (level >= 41) return levelGrayImages[4];
                        if (level >= 31) return levelGrayImages[3];
                        if (level >= 21) return levelGrayImages[2];
                        if (level >= 11) return levelGrayImages[1];
                        return levelGrayImages[0];
                    }
                }
            }
            catch
            { }
            // Null is returned for a null value, a missing second binding, or a failed conversion,
            // so nothing is drawn.
            return null;
        }
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }

}
