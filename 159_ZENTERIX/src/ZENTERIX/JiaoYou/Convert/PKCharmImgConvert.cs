/*
 * Picks one of four charm icons for a PK display from a charm total and a side parameter. The
 * parameter is "left" or null for the left anchor, and anything else for the right. Every
 * constructor call reloads the four static images. Convert parses the value as a long and gives
 * the negative icon for totals below zero. Any parse failure falls back to the left non-negative
 * icon. ConvertBack returns null, so the binding is one-way.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media.Imaging;

namespace Zenterix.JiaoYou.Convert
{
    public class PKCharmImgConvert : IValueConverter
    {
        private static BitmapImage LeftPKCharmImg = null;       //左主播魅力图标
        private static BitmapImage LeftPKNegativeCharmImg = null;   //左主播负魅力图标
        private static BitmapImage RightPKCharmImg = null;      //右主播魅力图标
        private static BitmapImage RightNegativeCharmImg = null;    //右主播负魅力图标

        public PKCharmImgConvert()
        {
            // These fields are static but reassigned on every construction, so all instances share
            // whichever images were loaded last.
            LeftPKCharmImg = new BitmapImage(new Uri("pack://application:,,,/Zenterix.JiaoYou;Component/Resources/pk/img_charm_left.png"));
            LeftPKNegativeCharmImg = new BitmapImage(new Uri("pack://application:,,,/Zenterix.JiaoYou;Component/Resources/pk/img_charm_left_1.png"));
            RightPKCharmImg = new BitmapImage(new Uri("pack://application:,,,/Zenterix.JiaoYou;Component/Resources/pk/img_charm_right.png"));
            RightNegativeCharmImg = new BitmapImage(new Uri("pack://application:,,,/Zenterix.JiaoYou;Component/Resources/pk/img_charm_right_1.png"));
        }
  
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                // A null value counts as zero charm, which selects the non-negative icon.
                long totalCharm = 0;
                if (value != null)
                    totalCharm = long.Parse(value.ToString());
                // Any other parameter text, such as "right" or "Left" (case differs), selects the
                // right-hand icons.
                if (parameter == null || parameter.ToString() == "left")
                {
                    if (totalCharm >= 0)
                        return LeftPKCharmImg;
                    else
                        return LeftPKNegativeCharmImg;
                }
                else
                {
                    if (totalCharm >= 0)
                        return RightPKCharmImg;
                    else
                        return RightNegativeCharmImg;
                }
            }
            catch
            { }
            // Reached only when parsing throws, e.g. "12.5", "abc" or a number beyond long range,
            // and then the left icon is returned even for the right side.
            return LeftPKCharmImg;
        }
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
