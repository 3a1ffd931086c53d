/*
 * Caches pendant bitmaps by URL. DownLoadImage asks ImageFunc for an image and passes a completion
 * callback, OnCallDownload stores the bitmap with its pixel size, and GetCachePendantImage reads
 * it back. The dictionary is shared between that callback and readers, so every access goes
 * through the same lock. A download has to be requested first, because lookups return null until
 * the callback has stored the image.
 */
using System.Net;
using System.Runtime.CompilerServices;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using BelvaTra.UI;
using System;
using System.Collections.Generic;

namespace Zenterix.ChatView.Model
{
    public class PendantImageInfo
    {
        public int iWidth;
        public int iHeight;
        public BitmapImage bmpImg;
    }

    public class CustomPendantMgr
    {
        private static CustomPendantMgr _instance;

        public static CustomPendantMgr Instance()
        {
            // The shared instance is created on the first call and reused afterwards.
            return _instance ?? (_instance = new CustomPendantMgr());
        }

        private object _lockObj = new object();
        private Dictionary<string, PendantImageInfo> _vDictPendantBitmaps = new Dictionary<string, PendantImageInfo>();
        /// <summary>
        /// Target height in pixels passed with each download request.
        /// </summary>
        private readonly int iCustomVestHeight = 20;

        public CustomPendantMgr()
        {
            // Sets the process-wide default limit of concurrent HTTP connections per host to 50.
            // It applies to every ServicePoint created afterwards, not only to this class, and
            // each construction sets it again.
            ServicePointManager.DefaultConnectionLimit = 50;
        }

        /// <summary>
        /// GetCachePendantImage
        /// </summary>
        public PendantImageInfo GetCachePendantImage(string sImageUrl)
        {
            try
            {
                lock (_lockObj)
                {
                    if (_vDictPendantBitmaps.ContainsKey(sImageUrl))
                    {
                        return _vDictPendantBitmaps[sImageUrl];
                    }
                }
            }
            catch
            {
            }
            // Reached when the URL has not been stored yet and also when the lookup throws, for
            // example when ContainsKey is given a null URL.
            return null;
        }

        /// <summary>
        /// 下载图片
        /// </summary>
        public void DownLoadImage(object callbackObj, string sImageUrl)
        {
            try
            {
                // When the disk-space flag is false the request is skipped entirely, so the URL
                // never reaches the cache.
                if (!PluginImpl.bIsDiskSpaceEnough)
                {
                    LogHelper.LogInfo("disk no more space, won't download.");
                    return;
                }

                BelvaTra.UI.ImageFunc.DownLoadImageInfo info2 = new BelvaTra.UI.ImageFunc.DownLoadImageInfo
                {
                    Url = sImageUrl,
                    BusinessName = "chatView",
                    SaveFile = true,
                    ImageHeight = iCustomVestHeight
                };
                // The URL is carried as the callback key, so OnCallDownload stores the bitmap
                // under the same key that GetCachePendantImage looks up.
                BelvaTra.UI.ImageFunc.CallBackInfo info = new BelvaTra.UI.ImageFunc.CallBackInfo() { Key = sImageUrl };
                BelvaTra.UI.ImageFunc.GetIconImageOnCallBack(info2, OnCallDownload, info);
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// OnCallDownload
        /// </summary>
        private void
            OnCallDownload(BelvaTra.UI.ImageFunc.CallBackInfo info, BitmapImage bmp)
        {
            try
            {
                if (bmp == null)
                {
                    LogHelper.LogError("CustomPendantMgr DownLoadImage Failed,url=" + info.Key);
                    return;
                }

                lock (_lockObj)
                {
                    // Only the first bitmap for a URL is kept; a repeated download of a URL that
                    // is already stored is discarded.
                    if (!_vDictPendantBitmaps.ContainsKey(info.Key))
                    {
                        PendantImageInfo imageInfo = new PendantImageInfo();
                        imageInfo.iHeight = bmp.PixelHeight;
                        imageInfo.iWidth = bmp.PixelWidth;
                        imageInfo.bmpImg = bmp;
                        _vDictPendantBitmaps.Add(info.Key, imageInfo);
                    }
                }

            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }
    }
}
