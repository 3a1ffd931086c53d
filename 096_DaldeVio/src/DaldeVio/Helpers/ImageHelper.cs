/*
 * Image helpers: a process-wide cache of packaged default images keyed by path, a URL-plus-size
 * cache key, and a cache-or-download fetch that reports through a callback. The Ui enum supplies
 * the decode sizes callers pass as width and height.
 */
using System;
using System.Collections.Concurrent;
using System.Windows.Media.Imaging;
using BelvaTra.Tools;
using BelvaTra.UI;

namespace DaldeVio.Helpers
{
    public class ImageHelper
    {
        /// <summary>
        /// Decode sizes, in pixels, of the welfare images; they match the slots in the welfare views.
        /// </summary>
        public enum Ui
        {
            TaskTagIconHeight = 16,
            TaskAwardIconWidthHeight = 24,
            TaskIconHeight = 40,
            TaskBgHeight = 72,
            PointMall_ItemWidthHeight = 80,
        }

        /// <summary>
        /// 图片缓存
        /// </summary>
        private static readonly ConcurrentDictionary<string, BitmapImage> MapDefaultImage = new ConcurrentDictionary<string, BitmapImage>();

        /// <summary>
        /// Only successful loads are cached, so a failing path is tried and logged again on each
        /// call. A null sPath throws inside ContainsKey; the catch logs it and null is returned.
        /// </summary>
        public static BitmapImage GetDefaultImage(string sPath)
        {
            try
            {
                if (MapDefaultImage.ContainsKey(sPath))
                {
                    return MapDefaultImage[sPath];
                }

                var fs = ImageFunc.GetImageCacheFromApplication(sPath);
                if(fs != null)
                {
                    MapDefaultImage[sPath] = fs;
                }
                else
                {
                    LogHelper.LogError("GetDefaultImage error, sPath:" + sPath);
                }

                return fs;
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.ToString());
            }

            return null;
        }


        /// <summary>
        /// 页面的图片拉取相关
        /// </summary>
        /// <param name="sUrl"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <returns></returns>
        public static string GetUrlMd5(string sUrl, int width, int height)
        {
            // Same key format as Helper.GetUrlMd5, but height is required: width 24, height 24
            // gives "24-24-<md5>".
            var md5 = StringTools.NewGetStringMD5(sUrl);
            md5 = $"{width}-{height}-{md5}";
            return md5;
        }

        /// <summary>
        /// Unlike the Helper version, act runs in finally, so it fires on every path: with null for
        /// a blank URL, a failed download or an exception. Downloads carry the welfareCenter
        /// business name.
        /// </summary>
        public static async void GetFileCacheImageOrDownLoad(string sMd5, string sUrl, int width, int height, Action<string, BitmapImage> act)
        {
            BitmapImage bmp = null;
            try
            {
                if (string.IsNullOrWhiteSpace(sUrl))
                {
                    return;
                }

                var busName = "welfareCenter";
                bmp = ImageFunc.GetCacheImageFromFile(sUrl, width, height);
                if (bmp == null)
                {
                    var par = new ImageFunc.DownLoadImageInfo()
                    {
                        Url = sUrl,
                        BusinessName = busName,
                        SaveFile = true,
                        ImageWidth = width,
                        ImageHeight = height,
                    };
                    bmp = await ImageFunc.GetIconImageAsync(par);
                }

            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.ToString());
            }
            finally
            {
                act?.Invoke(sMd5, bmp);
            }
        }
    }
}
