/*
 * Builds size-specific cache keys for image URLs and loads an image from the local file cache or
 * by download, passing the result to a callback.
 */
using BelvaTra.Tools;
using BelvaTra.UI;
using System;
using System.Windows.Media.Imaging;

namespace Zenterix.GameCenter.Helpers
{
    public class ImageDownLoadHelper
    {
        /// <summary>
        /// 获取url md5
        /// </summary>
        /// <param name="sUrl"></param>
        /// <returns></returns>
        public static string GetUrlMd5(string sUrl, int width, int height)
        {
            string sMd5 = StringTools.NewGetStringMD5(sUrl);
            sMd5 = string.Format("{0}-{1}-{2}", width, height, sMd5);
            return sMd5;
        }

        /// <summary>
        /// 获取图片 异步
        /// </summary>
        public static async void GetFileCacheImageOrDownLoad(string sMd5, string sUrl, int width, int height, Action<string, BitmapImage> act)
        {
            BitmapImage bmp = null;

            try
            {
                if (string.IsNullOrWhiteSpace(sUrl))
                    return;

                bmp = ImageFunc.GetCacheImageFromFile(sUrl, width, height);
                if (bmp is null)
                {
                    //从下载获取
                    bmp = await ImageFunc.GetIconImageAsync(new ImageFunc.DownLoadImageInfo()
                    {
                        Url = sUrl,
                        BusinessName = "gamepage",
                        SaveFile = true,
                        ImageWidth = width,
                        ImageHeight = height,
                    });
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }

            act?.Invoke(sMd5, bmp);
        }
    }
}
