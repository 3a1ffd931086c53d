/*
 * Builds guard badge icons. A badge image, taken from a local file cache or downloaded in the
 * background, is scaled to 20 pixels high and overlaid with the guard level, drawn from bundled
 * digit images. GuardKeyToIcon drives the process: it gets the badge from GetGuardBadgeImg and the
 * level from GetGuardLevelImg, which splits the level into digits and has CreateNumberBitmap paint
 * them after a prefix image. Composed icons, level images and badges each live in their own locked
 * dictionary, and the composed-icon and level caches are emptied whenever they exceed 100 entries.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using BelvaTra.Log;
using System.Windows;
using BelvaTra.Tools;
using BelvaTra.UI;
using PriviZa.Config;

namespace Zenterix.ChatView.Model
{
    /// <summary>
    /// 获取守护图标工具类
    /// </summary>
    public class GetGuardIconHelper
    {
        /// <summary>
        /// Lazy creates the instance on first access through the public parameterless constructor,
        /// with thread-safe initialization by default.
        /// </summary>
        private static readonly Lazy<GetGuardIconHelper> LazyInstance = new Lazy<GetGuardIconHelper>();

        public static GetGuardIconHelper Instance
        {
            get
            {
                return LazyInstance.Value;
            }
        }

        /// <summary>
        /// Bundled fallback badges keyed by guard type value, plus -1 for the generic icon. It is
        /// filled only in the constructor and read without locking.
        /// </summary>
        private readonly Dictionary<int, BitmapImage> _dictLocalGuardBmpList = new Dictionary<int, BitmapImage>();
        /// <summary>
        /// Digit images 0 to 9, indexed by digit value when GetGuardLevelImg splits a level into
        /// digits.
        /// </summary>
        private readonly Dictionary<int, BitmapImage> _dictNumberBmpList = new Dictionary<int, BitmapImage>();
        /// <summary>
        /// Badge bitmaps keyed by URL. They are written from the download callback as well as from
        /// lookups, so every access is locked.
        /// </summary>
        private readonly Dictionary<string, BitmapImage> _dictGuardBmpList = new Dictionary<string, BitmapImage>();
        private readonly Dictionary<int, RenderTargetBitmap> _dictGuardLevel = new Dictionary<int, RenderTargetBitmap>();
        /// <summary>
        /// Finished composed icons keyed by URL hash and level.
        /// </summary>
        private readonly Dictionary<string, ImageSource> _dictGuardIconList = new Dictionary<string, ImageSource>();
        private readonly BitmapImage _vBmp = null;

        private const int iBadgeIconHeight = 20;
        private const int iNumberWidth = 6;
        private const int iNumberHeight = 8;

        public GetGuardIconHelper()
        {
            // If any load throws, the remaining loads are skipped and the exception is only
            // logged, so the tables may end up partly filled.
            try
            {
                _dictLocalGuardBmpList.Add(0, ImageFunc.GetImageCacheFromApplicationEx(
                "pack://application:,,,/Zenterix.ChatView;Component/Resources/Guard/guard_1.png", 0,
                iBadgeIconHeight));
                _dictLocalGuardBmpList.Add(2, ImageFunc.GetImageCacheFromApplicationEx(
                "pack://application:,,,/Zenterix.ChatView;Component/Resources/Guard/guard_2.png", 0,
                iBadgeIconHeight));
                _dictLocalGuardBmpList.Add(3, ImageFunc.GetImageCacheFromApplicationEx(
                "pack://application:,,,/Zenterix.ChatView;Component/Resources/Guard/guard_3.png", 0,
                iBadgeIconHeight));
                _dictLocalGuardBmpList.Add(-1, ImageFunc.GetImageCacheFromApplicationEx(
               "pack://application:,,,/Zenterix.ChatView;Component/Resources/Chat/icon_open_guard.png", 0,
               iBadgeIconHeight));

                for (int i = 0; i < 10; i++)
                {
                    _dictNumberBmpList.Add(i, ImageFunc.GetImageCacheFromApplication(string.Format(
                        "pack://application:,,,/Zenterix.ChatView;Component/Resources/Guard/{0}.png", i)));
                }

                _vBmp = ImageFunc.GetImageCacheFromApplication(
                 "pack://application:,,,/Zenterix.ChatView;Component/Resources/Guard/v.png");

            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        public ImageSource GuardKeyToIcon(string sUrl, int iLevel, int iType = -1)
        {
            // An empty URL or a level of zero or below produces no icon.
            if (string.IsNullOrEmpty(sUrl) || iLevel <= 0) return null;
            ImageSource vResult = null;
            try
            {
                // The cache key joins the URL's MD5 with the level, for example "<hash>_12" for
                // level 12, so the same badge at different levels is cached separately.
                var sGuardMedalInfo = string.Concat(sUrl.NewGetStringMD5(), "_", iLevel);
                lock (_dictGuardIconList)
                {
                    _dictGuardIconList.TryGetValue(sGuardMedalInfo, out vResult);
                }
                if (vResult != null) return vResult;
                // On the first request for an uncached URL this returns null while the download is
                // pending, and a later call finds the downloaded bitmap.
                var vBadgeImg = GetGuardBadgeImg(sUrl);
                var isLocal = false;
                if (vBadgeImg == null)
                {
                    // The guard type value is used directly as the key into the bundled badge
                    // table. Any other type falls back to the generic icon stored under -1.
                    switch (iType)
                    {
                        case (int)GuardType.Silver:
                        case (int)GuardType.Gold:
                        case (int)GuardType.Diamond:
                            _dictLocalGuardBmpList.TryGetValue(iType, out vBadgeImg);
                            break;
                        default:
                            isLocal = true;
                            _dictLocalGuardBmpList.TryGetValue(-1, out vBadgeImg);
                            break;
                    }
                }
                // The generic icon is returned as it is, with no level overlay and no caching, so
                // later calls retry the badge lookup.
                if (isLocal)
                {
                    vResult = vBadgeImg;
                }
                else
                {
                    var vGuardLevelBmp = GetGuardLevelImg(iLevel);
                    var iWidth = vBadgeImg.PixelWidth;
                    var iHeight = vBadgeImg.PixelHeight;
                    var dv = new DrawingVisual();
                    var dc = dv.RenderOpen();
                    // A badge that is not 20 pixels high is scaled to keep its proportions. For
                    // example, a 30x40 badge becomes 30*20/40 = 15 pixels wide.
                    if (iHeight != iBadgeIconHeight)
                    {
                        iWidth = vBadgeImg.PixelWidth * iBadgeIconHeight / vBadgeImg.PixelHeight;
                    }
                    var rect = new Rect(0, 0, iWidth, iBadgeIconHeight);
                    dc.DrawImage(vBadgeImg, rect);

                    // The level image is placed starting at x 14, y 12, on top of the badge.
                    rect = new Rect(14, 12, vGuardLevelBmp.PixelWidth,
                        vGuardLevelBmp.PixelHeight);
                    dc.DrawImage(vGuardLevelBmp, rect);
                    dc.Close();
                    dc = null;
                    // The canvas is wide enough for both the badge and the level overlay. With a
                    // 15 pixel badge and a 20 pixel level image, the width is max(14+20, 15) = 34.
                    var iMaxWidth = Math.Max(14 + vGuardLevelBmp.PixelWidth, iWidth);
                    var iMaxHeight = iBadgeIconHeight;

                    var vComposedRtb = new RenderTargetBitmap(iMaxWidth, iMaxHeight, 96, 96, PixelFormats.Pbgra32);
                    vComposedRtb.Render(dv);
                    // Freezing makes the bitmap read-only, so the cached instance can be shared
                    // and used from any thread.
                    vComposedRtb.Freeze();
                    vResult = vComposedRtb;

                    lock (_dictGuardIconList)
                    {
                        // Single entries are never evicted; once the cache exceeds 100 items it is
                        // cleared completely.
                        if (_dictGuardIconList.Count > 100)
                        {
                            _dictGuardIconList.Clear();
                        }
                        // TryAdd keeps an entry that another caller added in the meantime instead
                        // of throwing.
                        _dictGuardIconList.TryAdd(sGuardMedalInfo, vResult);
                    }
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }

            return vResult;
        }

        private BitmapImage GetGuardBadgeImg(string sUrl)
        {
            BitmapImage vBmp = null;
            try
            {
                lock (_dictGuardBmpList)
                {
                    _dictGuardBmpList.TryGetValue(sUrl, out vBmp);
                }
                if (vBmp != null) return vBmp;

                // The local image file cache is tried before downloading, and a hit is stored in
                // the dictionary for the next lookup.
                vBmp = ImageFunc.GetCacheImageFromFile(sUrl, 0, iBadgeIconHeight);
                if (vBmp != null)
                {
                    lock (_dictGuardBmpList)
                    {
                        _dictGuardBmpList[sUrl] = vBmp;
                    }

                    return vBmp;
                }
                var info2 = new ImageFunc.DownLoadImageInfo
                {
                    Url = sUrl,
                    BusinessName = "chatView",
                    SaveFile = true,
                    ImageHeight = iBadgeIconHeight
                };

                var info = new ImageFunc.CallBackInfo
                {
                    Key = sUrl
                };
                // vBmp stays null on this path; the bitmap reaches the dictionary only through
                // OnIconDownloadFinish.
                ImageFunc.GetIconImageOnCallBack(info2, OnIconDownloadFinish, info);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }

            return vBmp;
        }

        private void OnIconDownloadFinish(ImageFunc.CallBackInfo info,
            BitmapImage bmp)
        {
            try
            {
                if (info == null) return;
                if (bmp != null && !String.IsNullOrWhiteSpace(info.Key))
                {
                    lock (_dictGuardBmpList)
                    {
                        // TryAdd leaves an existing entry for the URL in place.
                        _dictGuardBmpList.TryAdd(info.Key, bmp);
                    }
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// 计算守护等级位图
        /// </summary>
        private RenderTargetBitmap GetGuardLevelImg(int iLevel)
        {
            RenderTargetBitmap vLevelBmp = null;
            try
            {
                if (iLevel == 0) return null;
                lock (_dictGuardLevel)
                {
                    _dictGuardLevel.TryGetValue(iLevel, out vLevelBmp);
                    if (vLevelBmp != null) return vLevelBmp;
                }

                // Without the digit images or the prefix image nothing can be drawn.
                if (_dictNumberBmpList.Count == 0
                  || _vBmp == null) return null;

                var vLevelBmpList = new List<BitmapImage>();
                // Splits the level into decimal digits, least significant first. For example, 125
                // yields 5, 2, 1.
                for (var i = iLevel; i > 0; i /= 10)
                {
                    vLevelBmpList.Add(_dictNumberBmpList[i % 10]);
                }

                vLevelBmp = CreateNumberBitmap(vLevelBmpList);
                if (vLevelBmp != null)
                {
                    lock (_dictGuardLevel)
                    {
                        if (_dictGuardLevel.Count > 100)
                        {
                            _dictGuardLevel.Clear();
                        }
                        _dictGuardLevel.TryAdd(iLevel, vLevelBmp);
                    }
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
            return vLevelBmp;
        }

        /// <summary>
        /// 创建数字背景图，该背景图包含数字以及v（纯粹是为了合成图大小一致，不显示跳动）
        /// </summary>
        private RenderTargetBitmap CreateNumberBitmap(List<BitmapImage> vNumBmpList)
        {
            try
            {
                if (vNumBmpList.Count == 0) return null;

                var dv = new DrawingVisual();
                var dc = dv.RenderOpen();
                var rect = new Rect(0, 0, _vBmp.PixelWidth, (double)_vBmp.PixelHeight);
                dc.DrawImage(_vBmp, rect);

                var iWidth = _vBmp.PixelWidth;
                // Walks the list backwards so the most significant digit comes first. For 125, the
                // digits are drawn as 1, 2, 5 after the prefix image.
                for (int i = vNumBmpList.Count - 1; i >= 0; i--)
                {
                    // Each digit is drawn into a fixed 6x8 cell, but the x position advances by
                    // that digit's own pixel width.
                    rect = new Rect(iWidth, 0, iNumberWidth, iNumberHeight);
                    if (vNumBmpList[i] != null)
                    {
                        dc.DrawImage(vNumBmpList[i], rect);
                        iWidth += vNumBmpList[i].PixelWidth;
                    }
                }
                dc.Close();
                dc = null;

                // The canvas width allows 6 pixels per digit and the height is 8. For example, a
                // 10 pixel prefix with three digits gives 10 + 18 = 28 pixels.
                var iMaxWidth = _vBmp.PixelWidth + iNumberWidth * vNumBmpList.Count;
                var iMaxHeight = iNumberHeight;

                var vNumberRtb = new RenderTargetBitmap(iMaxWidth, iMaxHeight, 96, 96, PixelFormats.Pbgra32);
                vNumberRtb.Render(dv);
                vNumberRtb.Freeze();
                return vNumberRtb;
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
            return null;
        }
    }
}
