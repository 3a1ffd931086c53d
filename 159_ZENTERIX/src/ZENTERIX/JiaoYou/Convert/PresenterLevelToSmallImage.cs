using System;
using System.Windows.Data;
using System.Windows.Media.Imaging;

namespace Zenterix.JiaoYou.Convert
{
    /// <summary>
    /// Chooses one of five small level badge icons for a presenter, either lit or grayed, from two
    /// bound values. values[0] is the level and values[1] is a flag that picks the normal set over
    /// the gray set. Two static arrays are filled by the first construction, and the null checks
    /// make later instances reuse them. Convert turns the level into an index in bands of ten. It
    /// returns null when either value is null, when fewer than two values are bound, or when a
    /// conversion throws. ConvertBack returns null.
    /// </summary>
    public class PresenterLevelToSmallImage : IMultiValueConverter
    {
        /// <summary>
        /// Slots 0 to 4 hold badges for levels up to 10, 11–20, 21–30, 31–40 and 41 or more.
        /// </summary>
        private static BitmapImage[] levelNormalImages = null;
        private static BitmapImage[] levelGrayImages = null;
        public PresenterLevelToSmallImage()
        {
            try
            {
                // A swallowed load failure leaves later slots null. The array is then non-null, so
                // no later instance reloads it.
                if (levelNormalImages == null)
                {
                    levelNormalImages = new BitmapImage[5];
                    levelNormalImages[0] = new BitmapImage(new Uri("pack://application:,,,/Zenterix.JiaoYou;Component/Resources/PresentLevel/smallIcon/1.png"));
                    levelNormalImages[1] = new BitmapImage(new Uri("pack://application:,,,/Zenterix.JiaoYou;Component/Resources/PresentLevel/smallIcon/2.png"));
                    levelNormalImages[2] = new BitmapImage(new Uri("pack://application:,,,/Zenterix.JiaoYou;Component/Resources/PresentLevel/smallIcon/3.png"));
                    levelNormalImages[3] = new BitmapImage(new Uri("pack://application:,,,/Zenterix.JiaoYou;Component/Resources/PresentLevel/smallIcon/4.png"));
                    levelNormalImages[4] = new BitmapImage(new Uri("pack://application:,,,/Zenterix.JiaoYou;Component/Resources/PresentLevel/smallIcon/5.png"));
                }
                if (levelGrayImages == null)
                {
                    levelGrayImages = new BitmapImage[5];
                    levelGrayImages[0] = new BitmapImage(new Uri("pack://application:,,,/Zenterix.JiaoYou;Component/Resources/PresentLevel/smallIcon/1_gray.png"));
                    levelGrayImages[1] = new BitmapImage(new Uri("pack://application:,,,/Zenterix.JiaoYou;Component/Resources/PresentLevel/smallIcon/2_gray.png"));
                    levelGrayImages[2] = new BitmapImage(new Uri("pack://application:,,,/Zenterix.JiaoYou;Component/Resources/PresentLevel/smallIcon/3_gray.png"));
                    levelGrayImages[3] = new BitmapImage(new Uri("pack://application:,,,/Zenterix.JiaoYou;Component/Resources/PresentLevel/smallIcon/4_gray.png"));
                    levelGrayImages[4] = new BitmapImage(new Uri("pack://application:,,,/Zenterix.JiaoYou;Component/Resources/PresentLevel/smallIcon/5_gray.png"));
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
                // Both the level and the flag must be bound and non-null, otherwise no image is
                // returned.
                if (values[0] != null && values[1] != null)
                {
                    int level = System.Convert.ToInt32(values[0]);
                    // ToBoolean accepts true/false values or the strings "True"/"False". Other
                    // text, such as "1", throws and yields null.
                    if (System.Convert.ToBoolean(values[1]))
                    {
                        // Tested from the top band down. For example, level 40 fails 41, passes 31
                        // and gives index 3. Levels of 10 or below, including negatives, use index
                        // 0.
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
            // Reached for null inputs, a short values array, or a conversion that throws.
            return null;
        }
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
