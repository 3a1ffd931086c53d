/*
 * Picks an image from two bound strings in a multi-binding, preferring the second, and falls back
 * to a shared default picture when neither is usable or loading fails.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media.Imaging;

namespace Zenterix.RoomExtra.DIYActivity.Convert
{
    class MultiToImageConvert : IMultiValueConverter
    {
        /// <summary>
        /// Static, so each new converter instance reloads it from the pack resource; if that load
        /// throws, the image from an earlier instance, or null, stays.
        /// </summary>
        private static BitmapImage defaultImg;
        public MultiToImageConvert()
        {
            try
            {
                defaultImg = new BitmapImage(new Uri("pack://application:,,,/Zenterix.WatchFrame.RankingView;Component/Resources/anchorDefaultPicBig.png"));
            }
            catch (Exception e)
            {

            }
        }
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                // Fewer than two values throws here and ends in defaultImg; a string of one
                // character or less counts as absent.
                string TempLocalUrl = values[0]?.ToString();
                string TempUrl = values[1]?.ToString();
                string ImageUrl = null;
                if (TempUrl != null && TempUrl.Length > 1)
                {
                    ImageUrl = TempUrl;
                }
                else if (TempLocalUrl != null && TempLocalUrl.Length > 1)
                {
                    ImageUrl = TempLocalUrl;
                }
                // Any exception here, such as from a path that cannot form a Uri, falls through to
                // defaultImg.
                if (ImageUrl != null && ImageUrl.Length > 1)
                {
                    // Only strings that pass the strict absolute well-formed check use the
                    // one-step constructor; others go through BeginInit and EndInit with a Uri
                    // built from the same text.
                    var isUrl = Uri.IsWellFormedUriString(ImageUrl, UriKind.Absolute);
                    if (isUrl)
                        return new BitmapImage(new Uri(ImageUrl));
                    BitmapImage image = new BitmapImage();
                    image.BeginInit();
                    image.UriSource = new Uri(ImageUrl);
                    image.EndInit();
                    return image;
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
    }

}
