/*
 * Chooses an image source from two bound strings, preferring the second value over the first. It
 * falls back to a default image held in a static field. That default is loaded in the constructor,
 * which runs when Instance is first read, so it exists before Convert can be reached through
 * Instance.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media.Imaging;

namespace Zenterix.ExtraBoxs.Module.DIYActivity.Convert
{
    public class MultiToImageConvert : IMultiValueConverter
    {

        public static MultiToImageConvert Instance
        {
            get
            {
                return Lazy.Value;
            }
        }
        static BitmapImage defaultImg;
        public MultiToImageConvert()
        {
            try
            {
                //默认图片
                defaultImg = new BitmapImage(new Uri("pack://application:,,,/Zenterix.WatchFrame.RankingView;Component/Resources/anchorDefaultPicBig.png"));
            }
            catch (Exception e)
            {
                // ignored
            }
        }

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                String strSilver = values[0]?.ToString();
                String strGold = values[1]?.ToString();
                string str = null;
                // A string counts only if it is longer than one character, so empty or
                // one-character values skip to the other input or to the default.
                if (strGold != null && strGold.Length > 1)
                {
                    str = strGold;
                }
                else if (strSilver != null && strSilver.Length > 1)
                {
                    str = strSilver;
                }
                if (str != null && str.Length > 1)
                {
                    // A well-formed absolute URI becomes a BitmapImage directly. Other strings go
                    // through BeginInit and EndInit. A string that new Uri rejects throws into the
                    // catch and yields the default image.
                    if (Uri.IsWellFormedUriString(str, UriKind.Absolute))
                    {
                        return new BitmapImage(new Uri(str));
                    }
                    BitmapImage bImg = new BitmapImage();
                    bImg.BeginInit();
                    bImg.UriSource = new Uri(str);
                    bImg.EndInit();
                    // Freeze makes the image read-only, so other threads can use it.
                    bImg.Freeze();
                    return bImg;
                }
            }
            catch (Exception e)
            {

            }
            return defaultImg;
        }

        public object[] ConvertBack(object value, Type[] targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
        static readonly System.Lazy<MultiToImageConvert> Lazy = new System.Lazy<MultiToImageConvert>(() =>
        {
            return new MultiToImageConvert();
        });
    }
}
