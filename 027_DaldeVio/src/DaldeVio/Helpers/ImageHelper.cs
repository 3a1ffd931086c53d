/*
 * Caches images loaded from application resources in a process-wide thread-safe map keyed by path.
 * It also provides the URL cache-key helper and the cache-or-download helper, the latter tagged
 * with its own business name. The download helper calls its callback from a finally block, so the
 * callback also fires, with a null image, for a blank URL or after an error.
 */
using BelvaTra;
using BelvaTra.UI;
using System;
using System.Collections.Concurrent;
using System.Windows.Media.Imaging;

namespace DaldeVio.Helpers
{
    public class ImageHelper
    {
        // 获取指定运用程序根目录下的静态资源
        static readonly ConcurrentDictionary<string, BitmapImage> MapDefaultImage = new ConcurrentDictionary<string, BitmapImage>();

        public static BitmapImage GetDefaultImage(string sPath)
        {
            try
            {
                // 如果本地已存在数据，直接返回
                if (MapDefaultImage.ContainsKey(sPath))
                {
                    // The check and the read are separate steps; two threads loading the same new
                    // path may both load it, and the last write is kept.
                    return MapDefaultImage[sPath];
                }

                // 初始化位图对象
                var sin = ImageFunc.GetImageCacheFromApplication(sPath);
                if (sin is not null)
                {
                    // Failed loads are not cached, so a missing resource is tried again and logged
                    // on every call.
                    MapDefaultImage[sPath] = sin;
                }
                else
                {
                    LogHelper.LogError("GetDefaultImage error, sPath:" + sPath);
                }

                return sin;
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.ToString());
            }

            return null;
        }

        //获取url链接md5
        public static string GetUrlMd5(string sUrl, int width, int height)
        {
            string sFileNameMd5 = BelvaTra.Tools.StringTools.NewGetStringMD5(sUrl);
            sFileNameMd5 = $"{width}-{height}-{sFileNameMd5}";
            return sFileNameMd5;
        }

        public static async void GetFileCacheImageOrDownLoad(string sMd5, string sUrl, int width, int height, Action<string, BitmapImage> act)
        {
            BitmapImage bmp = null;
            try
            {
                if (string.IsNullOrWhiteSpace(sUrl))
                {
                    return;
                }
                bmp = ImageFunc.GetCacheImageFromFile(sUrl, width, height);
                if (bmp is null)
                {
                    // Downloads are saved to file, so a later call for the same URL and size can
                    // be served from the file cache.
                    bmp = await ImageFunc.GetIconImageAsync(new ImageFunc.DownLoadImageInfo() { Url = sUrl, BusinessName = "welfareCenter", SaveFile = true, ImageWidth = width, ImageHeight = height });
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
