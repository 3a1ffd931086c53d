/*
 * Loads an image for a URL, first from a local file cache and otherwise by download, and hands it
 * to a callback together with a caller-chosen key. GetUrlMd5 builds that key from the URL and the
 * requested size.
 */
using System;
using System.Windows.Media.Imaging;
using BelvaTra.Tools;
using BelvaTra.UI;

namespace Zenterix.OrderModule.Helpers
{
    public class ImageDownLoadHelper
    {
        public static string GetUrlMd5(string sUrl, int width = 0, int height = 0)
        {
            // md5
            var md5 = StringTools.NewGetStringMD5(sUrl);
            // Prefixing the size keeps one URL at different sizes apart, e.g. width 100 and height
            // 50 give "100-50-" followed by the hash.
            md5 = $"{width}-{height}-{md5}";
            return md5;
        }
        
        public static async void GetFileCacheImageOrDownLoad(string sMd5, string sUrl, int width, int height, Action<string, BitmapImage> act)
        {
            BitmapImage bmp = null;
            try
            {
                if (string.IsNullOrWhiteSpace(sUrl))
                {
                    // A blank URL returns here, before the callback, so the caller gets no reply
                    // at all.
                    return;
                }
                bmp = ImageFunc.GetCacheImageFromFile(sUrl, width, height);
                if (bmp == null)
                    bmp = await ImageFunc.GetIconImageAsync(
                        new ImageFunc.DownLoadImageInfo
                        {
                            Url = sUrl,
                            BusinessName = "orderModule",
                            SaveFile = true,
                            ImageWidth = width,
                            ImageHeight = height
                        });
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
            // Also reached after a failed load, so the callback can receive a null image.
            act?.Invoke(sMd5, bmp);
        }
    }
}
