/*
 * Supplies presenter level icons and guard grade icons as WPF bitmaps, plus a capped rank label.
 * Both icon paths share one cache, vBmpImages, on the lazily created singleton: level icons are
 * stored under keys built from tier and state, and guard icons under their URI.
 * GetPresenterBitmapImageAsync tries a download first and falls back to HandleLocalBmpImage. Each
 * method that loads images swallows exceptions and may return null.
 */
using BelvaTra.UI;
using System;
using System.Collections.Concurrent;
using System.Threading.Tasks;
using System.Windows.Media.Imaging;

namespace Zenterix.WatchPageEx.Left.AInfo
{
    class InfoUnityHelper
    {
        public static InfoUnityHelper Instance => lazyVM.Value;
        /// <summary>
        /// Level keys and guard URIs share this dictionary, so the 100-entry cap in
        /// GetGuardGradeIconAsync counts both kinds.
        /// </summary>
        ConcurrentDictionary<string, BitmapImage> vBmpImages = new ConcurrentDictionary<string, BitmapImage>();
        public static async Task<BitmapImage> GetPresenterBitmapImageAsync(string sUri, int iLevel, bool bLightUp, bool bAdvanced)
        {
            BitmapImage bmpImage = null;
            try
            {
                // An empty or null URI skips the download and uses the bundled level icon.
                if (string.IsNullOrEmpty(sUri))
                {
                    return (bmpImage = await HandleLocalBmpImage(iLevel, bLightUp, bAdvanced));
                }

                bmpImage = await ImageFunc.GetIconImageAsync(new ImageFunc.DownLoadImageInfo { Url = sUri, BusinessName = "watchPage", SaveMemory = true, ImageWidth = 120 });
                // A null download result also falls back to the local icon; an exception leaves
                // whatever bmpImage held, possibly null.
                if (bmpImage == null)
                {
                    bmpImage = await HandleLocalBmpImage(iLevel, bLightUp, bAdvanced);
                }
            }
            catch { }
            return bmpImage;
        }


        // 获取等级对应的图片
        public static async Task<BitmapImage> HandleLocalBmpImage(int iLevel, bool bLightUp, bool bAdvanced)
        {
            return await Task.Run(() =>
            {
                BitmapImage bmpImage = null;
                try
                {
                    // 高级 > 点亮 > 灰色
                    int totalLevel = 1;
                    // Tiers of ten: 0–10 give 1, 11–20 give 2, 21–30 give 3, 31–40 give 4, and 41
                    // and up give 5; negative levels stay at 1.
                    if (iLevel >= 41)
                    {
                        totalLevel = 5;
                    }
                    else if (iLevel >= 31)
                    {
                        totalLevel = 4;
                    }
                    else if (iLevel >= 21)
                    {
                        totalLevel = 3;
                    }
                    else if (iLevel >= 11)
                    {
                        totalLevel = 2;
                    }
                    // An unlit icon ignores bAdvanced: level 25 gives "3_" when lit, "3_advanced"
                    // when lit and advanced, and "3_gray" when unlit.
                    string key = bLightUp ? (bAdvanced ? $"{totalLevel}_advanced" : $"{totalLevel}_") : $"{totalLevel}_gray";
                    if (Instance.vBmpImages.TryGetValue(key, out bmpImage))
                    {
                        return bmpImage;
                    }
                    bmpImage = new BitmapImage(new Uri($"pack://application:,,,/Zenterix.WatchPageEx;Component/Left/AInfo/PresenterLevel/Resources/levelIcon/{key}.png"));
                    // Freezing lets this bitmap, built on a pool thread, be used on the UI thread.
                    bmpImage.Freeze();
                    Instance.vBmpImages.TryAdd(key, bmpImage);
                    return bmpImage;
                }
                catch { }
                return bmpImage;
            });
        }


        public static async Task<BitmapImage> GetGuardGradeIconAsync(string uri)
        {
            return await Task.Run(async () =>
            {
                BitmapImage result = null;
                try
                {
                    if (Instance.vBmpImages.TryGetValue(uri, out result))
                    {
                        return result;
                    }
                    result = await ImageFunc.GetIconImageAsync(new ImageFunc.DownLoadImageInfo { Url = uri, BusinessName = "watchPage", SaveMemory = true, ImageHeight = 20 });
                    // Guard icons stop being cached once the shared dictionary reaches 100
                    // entries; later URIs are downloaded on every call.
                    if (Instance.vBmpImages.Count < 100)
                    {
                        Instance.vBmpImages.TryAdd(uri, result);
                    }
                }
                catch { }
                return result;

            });
        }


        public static string GrowRankConverter(int rank)
        {
            // 1000 and above give "999+"; 999 gives "999".
            if (rank > 999)
            {
                return "999+";
            }
            else
            {
                return rank.ToString();
            }
        }

        public InfoUnityHelper() { }

        static readonly Lazy<InfoUnityHelper> lazyVM = new(() => new InfoUnityHelper());
    }
}
