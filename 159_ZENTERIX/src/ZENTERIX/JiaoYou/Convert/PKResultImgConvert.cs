/*
 * Maps a PK result string to a win, fail or draw image for display. The constructor loads the
 * three images into static fields. Convert compares the value's text against "kWin", "kFail" and
 * "kDraw". Anything unmatched shows the win image. ConvertBack returns null, so the binding is
 * one-way.
 */
using System;
using System.Windows.Data;
using System.Windows.Media.Imaging;

namespace Zenterix.JiaoYou.Convert
{
    public class PKResultImgConvert : IValueConverter
    {
        private static BitmapImage imgWin = null;    //图片赢
        private static BitmapImage imgFail = null;   //图片输
        private static BitmapImage imgDraw = null;   //平局
        public PKResultImgConvert()
        {
            imgWin = new BitmapImage(new Uri("pack://application:,,,/Zenterix.JiaoYou;Component/Resources/pk/result_win.png"));
            imgFail = new BitmapImage(new Uri("pack://application:,,,/Zenterix.JiaoYou;Component/Resources/pk/result_fail.png"));
            imgDraw = new BitmapImage(new Uri("pack://application:,,,/Zenterix.JiaoYou;Component/Resources/pk/result_draw.png"));
        }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                // A null value leaves an empty string, which matches no case and so falls through
                // to the win image.
                string result = "";
                if (value != null)
                    result = value.ToString();
                // Comparison is exact and case-sensitive, so "kwin" or " kWin" do not match.
                if (result == "kWin")
                {
                    return imgWin;
                }
                else if (result == "kFail")
                {
                    return imgFail;
                }
                else if (result == "kDraw")
                {
                    return imgDraw;
                }
            }
            catch
            { }
            // Default for null, unknown or differently cased results, e.g. "kLose" also shows the
            // win image.
            return imgWin;
            
        }
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
