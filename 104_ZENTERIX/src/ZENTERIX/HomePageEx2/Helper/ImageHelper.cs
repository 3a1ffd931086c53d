/*
 * Looks up images through two caches. Default images are loaded from the application by path and
 * kept in a process-wide dictionary. Remote images are read from a file cache, or downloaded and
 * saved. GetUrlMd5 builds a key that joins the size and a hash of the URL; for example, width 100
 * and height 50 give "100-50-" followed by the hash.
 */
using BelvaTra.UI;
using System;
using System.Collections.Concurrent;
using System.Windows.Media.Imaging;

namespace Zenterix.HomePageEx2.Helper
{
    public class ImageHelper
    {
        private static readonly ConcurrentDictionary<string, BitmapImage> MapDefaultImage = new ConcurrentDictionary<string, BitmapImage>();

        public static BitmapImage GetDefaultImage(string sPath)
        {
            try
            {
                if (MapDefaultImage.ContainsKey(sPath))
                {
                    return MapDefaultImage[sPath];
                }

                var bmp = ImageFunc.GetImageCacheFromApplication(sPath);
                // A failed load is not cached, so the next call for that path tries again.
                if (bmp != null)
                {
                    MapDefaultImage[sPath] = bmp;
                }
                else
                {
                    LogHelper.LogError("GetDefaultImage error, sPath:" + sPath);
                }
                return bmp;
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.ToString());
            }
            return null;
        }

        public static string GetUrlMd5(string sUrl, int width, int height)
        {
            var urlMd5 = BelvaTra.Tools.StringTools.NewGetStringMD5(sUrl);
            urlMd5 = $"{width}-{height}-{urlMd5}";
            return urlMd5;
        }


        /// <summary>
        /// 先读取本地缓存（可配置是否自动下载）,添加数据
        /// </summary>
        /// <param name="sMd5"></param>
        /// <param name="sUrl"></param>
        /// <param name="act"></param>
        public static async void GetFileCacheImageOrDownLoad(string sMd5, string sUrl, int width, int height, Action<string, BitmapImage> act)
        {
            BitmapImage bmp = null;
            try
            {
                if (string.IsNullOrWhiteSpace(sUrl))
                    return;

                bmp = ImageFunc.GetCacheImageFromFile(sUrl, width, height);
                if (bmp == null)
                {
                    bmp = await ImageFunc.GetIconImageAsync(new ImageFunc.DownLoadImageInfo
                    {
                        Url = sUrl,
                        BusinessName = "welfareCenter",
                        SaveFile = true,//保存下载图片，缓存共后面使用
                        ImageWidth = width,
                        ImageHeight = height
                    });
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.ToString());
            }
            finally
            {
                // act runs on every path, with bmp null for a blank URL or after an error. Because
                // the method is async void and returns to its caller at the first await, this
                // callback is the only way results reach the caller.
                act?.Invoke(sMd5, bmp);
            }
        }
    }
}
