/*
 * Turns a meme id into an image in two steps. The id is first looked up in the id-to-path table
 * held by MemePathConverter. That path string is then handed to MemePathConverter's shared
 * instance, which loads and caches the bitmap. A null id becomes an empty string, so the lookup
 * finds nothing and the error image comes back; exceptions are logged and also end in the error
 * image.
 */
using System;
using System.Collections.Concurrent;
using System.Text;
using System.Windows.Data;
using System.Windows.Media.Imaging;

namespace Zenterix.ExtraBoxs.Module.TVView.Convert
{
    //id转Local
    public class MemeIDConverter : IValueConverter
    {
        /// <summary>
        /// Shared instance, created once by the static constructor.
        /// </summary>
        public static MemeIDConverter Instance { get; private set; }

        static MemeIDConverter()
        {
            Instance = new MemeIDConverter();
        }

        /// <summary>
        /// Error bitmap kept after the first successful load; it is separate from
        /// MemePathConverter's own copy.
        /// </summary>
        private static BitmapImage errBmp;

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                string memeId = "";
                if (value != null)
                {
                    memeId = value.ToString();
                }
                
                // An unknown or empty id yields null here, and MemePathConverter.Convert answers a
                // null value with its error image.
                string localpath = MemePathConverter.GetMemeLocalPath(memeId);
                return MemePathConverter.Instance.Convert(localpath, null, null, null);
            }
            catch (Exception exception)
            {
                LogHelper.LogError("MemeID Convert In LocalPathToImage" + exception.Message.ToString());
            }
            return GetErrorImage();
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }

        //报错的图片
        private BitmapImage GetErrorImage()
        {
            try
            {
                // The bitmap is built only on first use. If construction throws, the catch returns
                // null and the next call tries again.
                if (errBmp == null)
                {
                    errBmp = new BitmapImage(new Uri("pack://application:,,,/Zenterix.ExtraBoxs;Component/Resources/TVView/MemeEmojiError.png"));
                }
                return errBmp != null ? errBmp : new BitmapImage(new Uri("pack://application:,,,/Zenterix.ExtraBoxs;Component/Resources/TVView/MemeEmojiError.png"));
            }
            catch
            {
                
            }
            return null;
        }
    }
}
