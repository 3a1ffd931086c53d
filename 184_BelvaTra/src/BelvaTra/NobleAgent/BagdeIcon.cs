/*
 * Supplies WPF badge images for fan-club levels, noble ranks and user levels. BagdeIcon is a
 * lazily created singleton whose constructor sends a background request for custom badge logo
 * patterns. Once the reply arrives, GetFansIcon can turn a bid's pattern into a download URL,
 * start one download per URL, and later serve the downloaded image from memory. Until then, and
 * for every other bid, it serves bundled pack resources cached under a bid/sflag/level key.
 * NobleIcon implements the converter interface with static per-level caches of bundled noble, fan
 * and user-level images.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using BelvaTra.Net;
using Wup;

namespace BelvaTra.NobleAgent
{
    using BelvaTra.UI;
    using System.Windows.Media.Imaging;

    public class BagdeIcon
    {
        /// <summary>
        /// Built through Lazy&lt;T&gt; with its default thread-safety mode, so concurrent first
        /// reads of Instance still create only one BagdeIcon.
        /// </summary>
        private static Lazy<BagdeIcon> lazyInstance;
        //无牌子图片
        BitmapImage zeroBadgeImg;
        //合成的，存在内存中
        Dictionary<string, BitmapImage> mapCustomFans = new Dictionary<string, BitmapImage>();
        //普通的，本地有，常驻内存
        Dictionary<string, BitmapImage> mapNormalFans = new Dictionary<string, BitmapImage>();
        //子频道牌子logo 
        Dictionary<long, string> mapCustomBadge;

        /// <summary>
        /// Used only as a set of URLs whose download has already been started; the int value is
        /// always 0. Entries are never removed, so each URL is requested at most once per instance.
        /// </summary>
        Dictionary<string, int> mapDownloadCache = new Dictionary<string, int>();

        public static BagdeIcon Instance
        {
            get { return lazyInstance.Value; }
        }

        static BagdeIcon()
        {
            lazyInstance = new Lazy<BagdeIcon>(() =>
            {
                return new BagdeIcon();
            });
        }

        /// <summary>
        /// The request runs on the thread pool, so construction returns at once. Until the reply is
        /// handled, mapCustomBadge stays null and GetFansIcon serves only bundled images; any
        /// exception here is swallowed.
        /// </summary>
        private BagdeIcon()
        {
            Task.Run(() =>
            {
                try
                {
                    ZENTERIX.CustomBadgeLogoReq req = new ZENTERIX.CustomBadgeLogoReq();
                    req.tUserId = FXService.Instance.UserId(false);

                    TafReq tafReq = new TafReq();
                    tafReq.reqPack = WupHelper.MakeupPacket(req, "revenueui", "getCustomBadgeLogo");
                    // Runs when the reply arrives; a nonzero iSuccess or an empty item list leaves
                    // mapCustomBadge null.
                    tafReq.OnCallRsp = (TafRsp obj) =>
                    {
                        try
                        {
                            if (obj.iSuccess == 0)
                            {

                                ZENTERIX.CustomBadgeLogoRsp rsp = WupHelper.PacketToResp<ZENTERIX.CustomBadgeLogoRsp>(obj.rspPack);
                                if (rsp == null || rsp.vCustomBadgeItem == null || rsp.vCustomBadgeItem.Count <= 0)
                                {
                                    return;
                                }
                                // Maps each badge id to the logo URL pattern of the item that
                                // lists it.
                                mapCustomBadge = new Dictionary<long, string>();
                                foreach (ZENTERIX.CustomBadgeItem item in rsp.vCustomBadgeItem)
                                {
                                    // Items whose logo pattern is empty are skipped; sLogoUrl
                                    // defaults to "" when the field is absent.
                                    if (item.sLogoUrl.Length > 0)
                                    {
                                        foreach (ZENTERIX.CustomBadgeItemId itemId in item.vCustomBadgeItemId)
                                        {
                                            // If a badge id is listed under several items, the
                                            // first item's pattern is kept.
                                            if (!mapCustomBadge.ContainsKey(itemId.lBadgeId))
                                            {
                                                mapCustomBadge.Add(itemId.lBadgeId, item.sLogoUrl);
                                            }
                                        }
                                    }

                                }
                            }
                        }
                        catch { }
                    };
                    NetService.Instance.Req(tafReq);
                }
                catch { }

            });
        }

        /// <summary>
        /// 结果：
        /// null: 需要显示空牌子
        /// image: 显示现有牌子
        /// </summary>
        /// <param name="level">等级 等于0都为null</param>
        /// <param name="bid">厅ID</param>
        /// <param name="sflag">是否超级粉丝团</param>
        /// <param name="bZeroBadge">贡献榜0级牌子开关</param>
        /// <returns></returns>
        public BitmapImage GetFansIcon(int level, long bid, int sflag, bool bZeroBadge = false)
        {
            // The zero-badge switch overrides level, bid and sflag, and returns one shared image
            // for every call.
            if (bZeroBadge)
            {
                if (zeroBadgeImg == null)
                {
                    //资源全路径
                    zeroBadgeImg = new BitmapImage();
                    zeroBadgeImg.BeginInit();
                    // OnLoad reads the whole image during EndInit, and Freeze makes it immutable
                    // so the same instance can be used from any thread.
                    zeroBadgeImg.CacheOption = BitmapCacheOption.OnLoad;
                    zeroBadgeImg.UriSource = new Uri("pack://application:,,,/BelvaTra.NobleAgent;Component/Resources/Fans/Normal/0.png");
                    zeroBadgeImg.EndInit();
                    zeroBadgeImg.Freeze();
                }
                return zeroBadgeImg;
            }

            // Level 0 gives null, which per the summary means the caller shows an empty badge.
            if (level == 0)
            {
                return null;
            }

            try
            {
                // Example: bid 123, sflag 1, level 5 gives "123_1_5". The same key indexes both
                // caches and is passed as the download context.
                string cacheLevelKey = string.Format("{0}_{1}_{2}", bid, sflag, level);

                // The custom path applies only after the logo reply has loaded and only for bids
                // it listed.
                if (mapCustomBadge != null && mapCustomBadge.ContainsKey(bid))
                {
                    lock (mapCustomFans)
                    {
                        // A download for this key has already completed, so the custom image is
                        // returned.
                        if (mapCustomFans.ContainsKey(cacheLevelKey))
                        {
                            return mapCustomFans[cacheLevelKey];
                        }
                    }

                    string sPattern = mapCustomBadge[bid];
                    // Example: the pattern "a/<level>_<sfflag>.png" with level 5 and sflag 1
                    // becomes "a/5_1.png".
                    string sUrl = GetCustomBadgeDownLoadUrl(sPattern, level, sflag);
                    lock (mapDownloadCache)
                    {
                        // The first request for a URL starts an asynchronous download whose
                        // callback receives cacheLevelKey. This call does not wait for it and
                        // falls through to the bundled image.
                        if (!mapDownloadCache.ContainsKey(sUrl))
                        {
                            mapDownloadCache.Add(sUrl, 0);
                            ImageFunc.GetImageOnCallBack(sUrl, 0, cacheLevelKey, OnCallDownload, false, false);
                        }
                    }

                }
                // Reached on the custom path whenever the download has not finished yet, so the
                // bundled image stands in until OnCallDownload caches the custom one.
                lock (mapNormalFans)
                {
                    if (mapNormalFans.ContainsKey(cacheLevelKey))
                    {
                        return mapNormalFans[cacheLevelKey];
                    }
                }

                // Negative levels skip this block and return null.
                if (level >= 0)
                {
                    lock (mapNormalFans)
                    {
                        if (mapNormalFans.ContainsKey(cacheLevelKey))
                        {
                            return mapNormalFans[cacheLevelKey];
                        }
                    }
                    string sPath = "";

                    // sflag 1 uses the Super folder and 2 the YSuper folder. Any other value,
                    // including 0, uses Normal.
                    if (sflag == 1)//超级粉丝
                    {
                        sPath = string.Format("pack://application:,,,/BelvaTra.NobleAgent;Component/Resources/Fans/Super/{0}.png", level);
                    }
                    else if (sflag == 2)//年费超级粉丝团
                    {
                        sPath = string.Format("pack://application:,,,/BelvaTra.NobleAgent;Component/Resources/Fans/YSuper/{0}.png", level);
                    }
                    else
                    {
                        //资源全路径
                        sPath = string.Format("pack://application:,,,/BelvaTra.NobleAgent;Component/Resources/Fans/Normal/{0}.png", level);
                    }

                    if (string.IsNullOrEmpty(sPath))
                        return null;

                    BitmapImage sourceBmp = new BitmapImage();
                    sourceBmp.BeginInit();
                    sourceBmp.CacheOption = BitmapCacheOption.OnLoad;
                    sourceBmp.UriSource = new Uri(sPath);
                    // Because of OnLoad, a missing resource for this level throws here; the catch
                    // below turns that into a null result, and nothing is cached, so later calls
                    // try again.
                    sourceBmp.EndInit();
                    sourceBmp.Freeze();

                    lock (mapNormalFans)
                    {
                        // Another thread may have stored this key after the earlier check; the
                        // first stored image is kept, and this call still returns its own
                        // instance.
                        if (!mapNormalFans.ContainsKey(cacheLevelKey))
                        {
                            mapNormalFans.Add(cacheLevelKey, sourceBmp);
                        }
                    }
                    return sourceBmp;
                }
            }
            catch
            {

            }
            // Reached for negative levels and after any exception.
            return null;
        }

        /// <summary>
        /// Download callback for the request started in GetFansIcon; objContext is the
        /// cacheLevelKey passed there. A null bitmap is ignored, so that key keeps getting the
        /// bundled image.
        /// </summary>
        private void OnCallDownload(BitmapImage bmp, string objContext)
        {
            try
            {
                if (bmp == null)
                    return;

                // Locked because the callback and GetFansIcon may touch mapCustomFans from
                // different threads.
                lock (mapCustomFans)
                {
                    if (!mapCustomFans.ContainsKey(objContext))
                    {
                        mapCustomFans.Add(objContext, bmp);
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// 获取图片地址路径
        /// </summary>
        /// <param name="sPattern"></param>
        /// <param name="iFansLevel"></param>
        /// <param name="iSFFlag"></param>
        /// <returns></returns>
        private string GetCustomBadgeDownLoadUrl(string sPattern, int iFansLevel, int iSFFlag)
        {
            // Each placeholder that is present is replaced everywhere it occurs, and absent ones
            // are left alone. Example: "x/<ua>/<level>" with level 3 becomes "x/13/3".
            string strRealPath = sPattern;
            try
            {
                if (strRealPath.IndexOf(@"<ua>") != -1)
                    strRealPath = strRealPath.Replace(@"<ua>", "13");
                if (strRealPath.IndexOf(@"<level>") != -1)
                    strRealPath = strRealPath.Replace(@"<level>", iFansLevel.ToString());
                if (strRealPath.IndexOf(@"<sfflag>") != -1)
                    strRealPath = strRealPath.Replace(@"<sfflag>", iSFFlag.ToString());
            }
            catch
            {

            }
            return strRealPath;
        }
    }
    /// <summary>
    /// Converter-side lookups that map noble ranks, fan levels and user levels to bundled images,
    /// each cached in static fields shared by all instances.
    /// </summary>
    public class NobleIcon : BelvaTra.UI.Converter.Interface.NobleIconInterface
    {
        /// <summary>
        /// Allocated on first use in GetNobleBadges. Slot i holds rank i+1 for ranks 1 to 6, and
        /// slot 6 holds rank 66.
        /// </summary>
        private static BitmapImage[] nobles;

        /// <summary>
        /// Expects nobles to be already allocated with seven slots; only empty slots are filled, in
        /// the same order as the ranks.
        /// </summary>
        static void InitNobles()
        {
            string[] fileNames = { "jianshi.png", "qishi.png", "lingzhu.png", "gongjue.png", "junwang.png", "dadi.png", "chaoshen.png" };
            for (int iLen = 0; iLen < fileNames.Length; iLen++)
            {
                if (nobles[iLen] == null)
                {
                    nobles[iLen] = new BitmapImage(new Uri(string.Format(@"pack://application:,,,/BelvaTra.NobleAgent;Component/Resources/Noble/{0}", fileNames[iLen])));
                }
            }
        }

        /// <summary>
        /// Caches for GetFansBadges and GetUserLevelBadges, keyed by level alone, with one
        /// dictionary per fan kind; they are used without locks.
        /// </summary>
        static Dictionary<int, BitmapImage> mapNormalFans = new Dictionary<int, BitmapImage>();
        static Dictionary<int, BitmapImage> mapSuperFans = new Dictionary<int, BitmapImage>();
        static Dictionary<int, BitmapImage> mapYSuperFans = new Dictionary<int, BitmapImage>();
        static Dictionary<int, BitmapImage> dictLevelImages = new Dictionary<int, BitmapImage>();
        /// <summary>
        /// Ranks 1 to 6 and 66 return an image; any other rank, including 0, returns null.
        /// </summary>
        public override BitmapImage GetNobleBadges(int iNoble)
        {
            BitmapImage bmp = null;
            try
            {
                if (nobles == null)
                {
                    nobles = new BitmapImage[7];
                    InitNobles();
                }
                switch (iNoble)
                {
                    case 1:
                        return nobles[0];

                    case 2:
                        return nobles[1];

                    case 3:
                        return nobles[2];

                    case 4:
                        return nobles[3];

                    case 5:
                        return nobles[4];

                    case 6:
                        return nobles[5];

                    case 66:
                        return nobles[6];
                }
            }
            catch { }
            return bmp;
        }

        /// <summary>
        /// Level 0 always uses the Normal folder whatever sflag is, unlike GetFansIcon, which
        /// returns null for level 0. A nonzero level with an sflag other than 0, 1 or 2 returns
        /// null.
        /// </summary>
        public override BitmapImage GetFansBadges(int level, int sflag)
        {
            BitmapImage image = null;
            try
            {
                if (sflag == 0 || level == 0)
                {
                    if (!mapNormalFans.ContainsKey(level))
                    {
                        // Unlike GetFansIcon, these images are neither frozen nor forced to load
                        // at once.
                        BitmapImage newImage = new BitmapImage(new Uri(string.Format(@"pack://application:,,,/BelvaTra.NobleAgent;Component/Resources/Fans/Normal/{0}.png", level)));

                        mapNormalFans.Add(level, newImage);
                        return newImage;
                    }
                    else
                    {
                        return mapNormalFans[level];
                    }
                }
                else if (sflag == 1)
                {
                    if (!mapSuperFans.ContainsKey(level))
                    {
                        BitmapImage newImage = new BitmapImage(new Uri(string.Format(@"pack://application:,,,/BelvaTra.NobleAgent;Component/Resources/Fans/Super/{0}.png", level)));
                        mapSuperFans.Add(level, newImage);
                        return newImage;
                    }
                    else
                    {
                        return mapSuperFans[level];
                    }
                }
                else if (sflag == 2)
                {
                    if (!mapYSuperFans.ContainsKey(level))
                    {
                        BitmapImage newImage = new BitmapImage(new Uri(string.Format(@"pack://application:,,,/BelvaTra.NobleAgent;Component/Resources/Fans/YSuper/{0}.png", level)));
                        mapYSuperFans.Add(level, newImage);
                        return newImage;
                    }
                    else
                    {
                        return mapYSuperFans[level];
                    }
                }
            }
            catch { }
            return image;
        }

        //获取等级图片
        public override BitmapImage GetUserLevelBadges(int level)
        {
            try
            {
                // Levels above 40 are clamped, so level 57 shows userlevel40.png; negative levels
                // are not clamped.
                if (level > 40)
                {
                    level = 40;
                }
                if (dictLevelImages.ContainsKey(level))
                {
                    return dictLevelImages[level];
                }
                else
                {
                    string s = string.Format(@"pack://application:,,,/BelvaTra.NobleAgent;Component/Resources/UserLevel/userlevel{0}.png", level);
                    // If the formatted string is not a well-formed absolute URI, nothing is cached
                    // and the method returns null.
                    if (Uri.IsWellFormedUriString(s, UriKind.Absolute))
                    {
                        BitmapImage image = new BitmapImage(new Uri(s));
                        dictLevelImages.Add(level, image);
                        return dictLevelImages[level];
                    }
                }
            }
            catch { }
            return null;
        }

        /// <summary>
        /// Attribute type 66 forces level 66, which GetNobleBadges maps to its last image;
        /// otherwise the level passes through unchanged.
        /// </summary>
        public override int GetNobleLevel(int iNobleLevel, int iAttrType)
        {
            int total = 0;
            try
            {
                if (iAttrType == 66)
                {
                    total = 66;
                }
                else
                {
                    total = iNobleLevel;
                }
            }
            catch { }
            return total;
        }
    }
}
