/*
 * Builds and caches fan-badge images for WPF bindings. The private constructor runs once through
 * the lazy Instance and sends a background request. Its reply supplies URL templates for the
 * level, super-fan and floor layers, plus a map from custom badge id to icon URL. GetFansIcon then
 * serves one of three things: a bundled zero-badge image, a bundled extinguished or ordinary image
 * chosen by flag and level, or a custom badge composited from four layers. Layers not yet
 * available are requested asynchronously, and OnCallDownload files each result under its prefixed
 * key so a later GetFansIcon call can finish the composite. The image caches are read and written
 * under a lock on the dictionary itself.
 */
#nullable enable
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using ZENTERIX;
using BelvaTra.Tools;
using BelvaTra.Net;
using Wup;
using BelvaTra.UI;

namespace BelvaTra.NobleAgent
{
    public partial class BagdeIcon
    {
        /// <summary>
        /// Lazy&lt;T&gt; in its default thread-safety mode runs the private constructor at most
        /// once, even under concurrent first access, so the configuration request is sent only
        /// once.
        /// </summary>
        private static Lazy<BagdeIcon> lazyInstance = new Lazy<BagdeIcon>(() =>
        {
            return new BagdeIcon();
        });

        /// <summary>
        /// These templates come from the configuration reply and stay empty until it arrives;
        /// GetCustomBadgeBitmapImage returns null while the level or floor template is empty.
        /// </summary>
        private string _strLevelUrl = string.Empty;
        private string _strSFUrl = string.Empty;
        private string _strFloorAstrict = string.Empty;

        /// <summary>
        /// Per-layer caches are filled either directly from the local lookup or by OnCallDownload,
        /// which picks the dictionary by the prefix in the key; for example, "&lt;level&gt;_15"
        /// goes here.
        /// </summary>
        private Dictionary<string, BitmapImage> m_mapCustomLevel = new Dictionary<string, BitmapImage>();
        private Dictionary<string, BitmapImage> m_mapCustomSF = new Dictionary<string, BitmapImage>();
        private Dictionary<string, BitmapImage> m_mapCustomFloorAstrict = new Dictionary<string, BitmapImage>();
        private Dictionary<string, BitmapImage> m_mapCustomIcon = new Dictionary<string, BitmapImage>();
        /// <summary>
        /// Stays null until a successful reply is parsed; while it is null, isCoustomBadge returns
        /// false and GetFansIcon skips the custom path.
        /// </summary>
        private Dictionary<long, string>? mapCustomBadge; // key:custombadge 牌子id value:图片url
        /// <summary>
        /// Loaded on the first zero-badge request and then shared by every caller.
        /// </summary>
        private BitmapImage? zeroBadgeImg;
        /// <summary>
        /// Byte size of each compositing buffer. At four bytes per pixel it holds 1440 pixels, so
        /// CopyByteData refuses any layer whose width times height exceeds 1440; a 40 by 36 layer
        /// fits exactly.
        /// </summary>
        private readonly int m_nBadgeMaxSize = 5760;
        /// <summary>
        /// The four prefixes must stay distinct from each other and absent from bid_flag_level
        /// keys, because OnCallDownload tests them in this order and sends any key that has none of
        /// them to mapCustomFans.
        /// </summary>
        private readonly string m_strLevelPreFix = "<level>";
        private readonly string m_strSuperPowderPreFix = "<super>";
        private readonly string m_strFloorAstrictPreFix = "<floor>";
        private readonly string m_strIconPreFix = "<icon>";
        /// <summary>
        /// Also receives any downloaded image whose context key carries none of the four prefixes.
        /// </summary>
        private Dictionary<string, BitmapImage> mapCustomFans = new Dictionary<string, BitmapImage>(); // key:粉丝牌bid_粉丝牌类型（1-超粉，2-y超粉，0-非超粉）_等级
        private Dictionary<string, BitmapImage> mapNormalFans = new Dictionary<string, BitmapImage>();  // key:粉丝牌bid_粉丝牌类型（1-超粉，2-y超粉，0-非超粉）_等级
        /// <summary>
        /// Keyed without the bid, so every extinguished badge with the same flag and level shares
        /// one bundled image.
        /// </summary>
        private Dictionary<string, BitmapImage> m_mapExtinguishedFans = new Dictionary<string, BitmapImage>();  // key:粉丝牌类型（1-超粉，2-y超粉，0-非超粉）_等级
        /// <summary>
        /// key:url，这里记录的原因是下载图片的时候不会立刻被查询解析出来，如果发现还没有下载图片，则会一直重复下载
        /// value:是否下载过图片的标志
        /// </summary>
        private Dictionary<string, int> mapDownloadCache = new Dictionary<string, int>();
        /// <summary>
        /// OnCallDownload only increments these counts and none are removed here, so a key that
        /// failed twice keeps its custom badge on the ordinary fallback.
        /// </summary>
        private Dictionary<string, int> mapDownLoadFail = new Dictionary<string, int>();  // 如果图片下载失败达到2次则不会再下载了
        private BagdeIcon()
        {
            // Runs on the thread pool so getting Instance never waits for the network; callers
            // that arrive before the reply see mapCustomBadge as null and get ordinary badges.
            Task.Run(() =>
            {
                try
                {
                    GetCustomBadgeBaseInfoReq req = new GetCustomBadgeBaseInfoReq();
                    req.tId = FXService.Instance.UserId(false);
                    req.iUpgrades = 1;
                    TafReq tafReq = new TafReq();
                    tafReq.reqPack = WupHelper.MakeupPacket(req, "wupui", "getCustomBadgeBaseInfo");
                    // Invoked when the reply arrives. Only an iSuccess of 0 is parsed, and a
                    // missing response, custom-badge block or badge list leaves every field at its
                    // default.
                    tafReq.OnCallRsp = (tafRsp) =>
                    {
                        try
                        {
                            if (tafRsp.iSuccess == 0)
                            {
                                GetCustomBadgeBaseInfoRsp rsp = WupHelper.PacketToResp<GetCustomBadgeBaseInfoRsp>(tafRsp.rspPack);
                                if (rsp is null || rsp.tCustomBadge is null || rsp.tCustomBadge.vBadgeBase is null)
                                {
                                    return;
                                }

                                _strLevelUrl = rsp.tCustomBadge.sLevelUrl;
                                _strSFUrl = rsp.tCustomBadge.sSFUrl;
                                // The floor template and each icon URL have .webp matches replaced
                                // with .png, ignoring case; the level and super-fan templates are
                                // kept exactly as received.
                                _strFloorAstrict = Regex.Replace(rsp.tCustomBadge.sFloorAstrict, ".webp", ".png", RegexOptions.IgnoreCase);
                                mapCustomBadge = new Dictionary<long, string>();
                                string strIconUrl = string.Empty;
                                // A fresh map is built on each reply. Each base entry maps every
                                // badge id in its list to the same icon URL, and for an id listed
                                // twice the first entry wins; for example, ids 101 and 102 with
                                // icon "a.webp" both map to "a.png".
                                foreach (CustomBadgeIconBase item in rsp.tCustomBadge.vBadgeBase)
                                {
                                    if (item.vBadgeId is not null)
                                    {
                                        strIconUrl = Regex.Replace(item.sIcon, ".webp", ".png", RegexOptions.IgnoreCase);
                                        foreach (long key in item.vBadgeId)
                                        {
                                            if (!mapCustomBadge.ContainsKey(key))
                                            {
                                                mapCustomBadge.Add(key, strIconUrl);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        catch
                        {
                        }
                    };
                    // Failures while building or sending the request are swallowed, which leaves
                    // the class serving only bundled images.
                    NetService.Instance.Req(tafReq);
                }
                catch
                {
                }
            });
        }

        public static BagdeIcon Instance
        {
            get
            {
                return lazyInstance.Value;
            }
        }

        /// <summary>
        /// 根据控制参数，判断是否是定制牌
        /// </summary>
        public bool isCoustomBadge(long lBadgeId, int iFansLevel, int iSFFlag)
        {
            try
            {
                bool bIs = false;
                // True only when the badge id is configured and a composite for this exact bid,
                // flag and level already sits in mapCustomFans, so it stays false until
                // GetFansIcon has stored one; the key order bid_flag_level matches GetFansIcon.
                if (this.mapCustomBadge is not null && this.mapCustomBadge.ContainsKey(lBadgeId))
                {
                    string key = string.Format("{0}_{1}_{2}", lBadgeId, iSFFlag, iFansLevel);
                    if (key.Length > 0 && this.mapCustomFans.ContainsKey(key))
                    {
                        bIs = true;
                    }
                }

                return bIs;
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Checks run in a fixed order: zero badge, level 0, extinguished, custom, then the bundled
        /// ordinary image. The custom path is taken only when iCustomBadgeFlag is 1 and the bid is
        /// in mapCustomBadge. If compositing returns null the call falls through to the ordinary
        /// image, which is cached separately, so later calls still try the custom path first.
        /// </summary>
        public BitmapImage? GetFansIcon(int level, long bid, int sflag, int iCustomBadgeFlag, bool bZeroBadge, string sFloorExter, int iExtinguished)
        {
            try
            {
                if (bZeroBadge)// 是0牌子（粉丝个数为0且没有裂开）
                {
                    // Built once; Freeze makes the bitmap read-only so it can be shared across
                    // threads.
                    if (zeroBadgeImg is null)
                    {
                        zeroBadgeImg = new BitmapImage();
                        zeroBadgeImg.BeginInit();
                        zeroBadgeImg.CacheOption = BitmapCacheOption.OnLoad;
                        zeroBadgeImg.UriSource = new Uri("pack://application:,,,/BelvaTra;Component/Resources/Fans/Normal/0.png");
                        zeroBadgeImg.EndInit();
                        zeroBadgeImg.Freeze();
                    }
                    return zeroBadgeImg;
                }

                // Reached only when bZeroBadge is false, so a zero badge is still shown at level
                // 0.
                if (level == 0)
                {
                    return null;
                }

                string key = string.Format("{0}_{1}_{2}", bid, sflag, level);
                if (iExtinguished == 1)
                {
                    // Example: sflag 1 and level 12 give key "1_12" and the resource
                    // ExtinguishedFans/Super/12.png.
                    string key1 = string.Format("{0}_{1}", sflag, level);
                    lock (this.m_mapExtinguishedFans)
                    {
                        if (this.m_mapExtinguishedFans.ContainsKey(key1))
                        {
                            return this.m_mapExtinguishedFans[key1];
                        }
                    }

                    if (level <= 0)
                    {
                        return null;
                    }

                    string strUrl = "";
                    // Flag 1 selects Super, flag 2 selects YSuper, and every other value,
                    // including 0, selects Normal.
                    if (sflag == 1)
                    {
                        strUrl = string.Format("pack://application:,,,/BelvaTra;Component/Resources/ExtinguishedFans/Super/{0}.png", level);
                    }
                    else if (sflag == 2)
                    {
                        strUrl = string.Format("pack://application:,,,/BelvaTra;Component/Resources/ExtinguishedFans/YSuper/{0}.png", level);
                    }
                    else
                    {
                        strUrl = string.Format("pack://application:,,,/BelvaTra;Component/Resources/ExtinguishedFans/Normal/{0}.png", level);
                    }

                    if (string.IsNullOrEmpty(strUrl))
                    {
                        return null;
                    }

                    // OnLoad reads the whole image during EndInit, and Freeze lets the cached
                    // bitmap be handed to any thread.
                    BitmapImage bmp = new BitmapImage();
                    bmp.BeginInit();
                    bmp.CacheOption = BitmapCacheOption.OnLoad;
                    bmp.UriSource = new Uri(strUrl);
                    bmp.EndInit();
                    bmp.Freeze();
                    // Checked again because another thread may have added the key since the first
                    // lookup; the first stored bitmap stays in the cache while this call returns
                    // its own copy.
                    lock (this.m_mapExtinguishedFans)
                    {
                        if (!m_mapExtinguishedFans.ContainsKey(key1))
                        {
                            m_mapExtinguishedFans.Add(key1, bmp);
                        }
                    }

                    return bmp;
                }
                else if (iCustomBadgeFlag == 1 && this.mapCustomBadge is not null && this.mapCustomBadge.ContainsKey(bid))
                {
                    // A cached composite for this bid, flag and level is returned without touching
                    // the layer caches.
                    lock (this.mapCustomFans)
                    {
                        if (this.mapCustomFans.ContainsKey(key))
                        {
                            return this.mapCustomFans[key];
                        }
                    }

                    // Returns null while any needed layer is still missing; in that case nothing
                    // is cached here and the ordinary image below is used.
                    var imgCustomBadge = this.GetCustomBadgeBitmapImage(sflag, level, this.mapCustomBadge[bid], sFloorExter);
                    if (imgCustomBadge is not null)
                    {
                        lock (this.mapCustomFans)
                        {
                            if (!this.mapCustomFans.ContainsKey(key))
                            {
                                this.mapCustomFans.Add(key, imgCustomBadge);
                            }
                        }

                        return imgCustomBadge;
                    }
                }

                // The ordinary cache key keeps the bid, so two bids with the same flag and level
                // hold separate entries built from the same resource.
                Dictionary<string, BitmapImage> mapFans = mapNormalFans;
                lock (mapFans)
                {
                    if (mapNormalFans.ContainsKey(key))
                    {
                        return mapNormalFans[key];
                    }
                }

                if (level >= 0)
                {
                    lock (mapNormalFans)
                    {
                        if (mapNormalFans.ContainsKey(key))
                        {
                            return mapNormalFans[key];
                        }
                    }

                    // Example: sflag 0 and level 7 load Fans/Normal/7.png.
                    string strUrl = "";
                    if (sflag == 1)
                    {
                        strUrl = string.Format("pack://application:,,,/BelvaTra;Component/Resources/Fans/Super/{0}.png", level);
                    }
                    else if (sflag == 2)
                    {
                        strUrl = string.Format("pack://application:,,,/BelvaTra;Component/Resources/Fans/YSuper/{0}.png", level);
                    }
                    else
                    {
                        strUrl = string.Format("pack://application:,,,/BelvaTra;Component/Resources/Fans/Normal/{0}.png", level);
                    }

                    if (string.IsNullOrEmpty(strUrl))
                    {
                        return null;
                    }

                    BitmapImage bmp = new BitmapImage();
                    bmp.BeginInit();
                    bmp.CacheOption = BitmapCacheOption.OnLoad;
                    bmp.UriSource = new Uri(strUrl);
                    bmp.EndInit();
                    bmp.Freeze();
                    lock (mapNormalFans)
                    {
                        if (!mapNormalFans.ContainsKey(key))
                        {
                            mapNormalFans.Add(key, bmp);
                        }
                    }

                    return bmp;
                }
            }
            catch
            {
            }

            // Every exception in the branches above is swallowed and the caller gets null.
            return null;
        }

        /// <summary>
        /// Completion callback handed to the downloader, with the layer key as objContext. A null
        /// bitmap only bumps that key's failure count; a real one is filed into the cache chosen by
        /// the key's prefix. The finally block clears the in-flight marker in every case, so after
        /// a failure the key may be requested again until its count reaches 2.
        /// </summary>
        private void OnCallDownload(BitmapImage bmp, string objContext)
        {
            try
            {
                if (bmp is null)
                {
                    if (!string.IsNullOrEmpty(objContext))
                    {
                        lock (this.mapDownLoadFail)
                        {
                            if (this.mapDownLoadFail.ContainsKey(objContext))
                            {
                                this.mapDownLoadFail[objContext] += 1;
                            }
                            else
                            {
                                this.mapDownLoadFail.Add(objContext, 1);
                            }
                        }
                    }
                    return;
                }

                // Keys built in GetCustomBadgeBitmapImage carry exactly one prefix, so the order
                // of these tests matters only for a key that would contain several.
                if (objContext.IndexOf(m_strLevelPreFix) != -1)
                {
                    lock (this.m_mapCustomLevel)
                    {
                        if (!this.m_mapCustomLevel.ContainsKey(objContext))
                        {
                            this.m_mapCustomLevel.Add(objContext, bmp);
                        }
                    }
                }
                else if (objContext.IndexOf(m_strSuperPowderPreFix) != -1)
                {
                    lock (this.m_mapCustomSF)
                    {
                        if (!this.m_mapCustomSF.ContainsKey(objContext))
                        {
                            this.m_mapCustomSF.Add(objContext, bmp);
                        }
                    }
                }
                else if (objContext.IndexOf(m_strFloorAstrictPreFix) != -1)
                {
                    lock (this.m_mapCustomFloorAstrict)
                    {
                        if (!this.m_mapCustomFloorAstrict.ContainsKey(objContext))
                        {
                            this.m_mapCustomFloorAstrict.Add(objContext, bmp);
                        }
                    }
                }
                else if (objContext.IndexOf(m_strIconPreFix) != -1)
                {
                    lock (this.m_mapCustomIcon)
                    {
                        if (!this.m_mapCustomIcon.ContainsKey(objContext))
                        {
                            this.m_mapCustomIcon.Add(objContext, bmp);
                        }
                    }
                }
                else
                {
                    lock (this.mapCustomFans)
                    {
                        if (!this.mapCustomFans.ContainsKey(objContext))
                        {
                            this.mapCustomFans.Add(objContext, bmp);
                        }
                    }
                }
            }
            catch
            {
            }
            finally
            {
                // Runs on success, failure and exceptions alike; without it
                // HandleDownloadCustombadgeCached would treat the key as still downloading and
                // never request it again.
                if (!string.IsNullOrEmpty(objContext))
                {
                    lock (this.mapDownloadCache)
                    {
                        if (this.mapDownloadCache.ContainsKey(objContext))
                        {
                            this.mapDownloadCache.Remove(objContext);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills placeholders in a template. Each Replace changes every occurrence, and unknown
        /// placeholders stay untouched. Example: "x/&lt;level&gt;_&lt;sfflag&gt;.png" with level 9
        /// and flag 1 becomes "x/9_1.png". An exception returns url with whatever substitutions
        /// were already made.
        /// </summary>
        private string GetCustomBadgeDownLoadUrl(string sPattern, int iFansLevel, int iSFFlag, string sFloorExter)
        {
            string url = sPattern;
            try
            {
                // 用户客户端，固定为13
                if (url.IndexOf("<ua>") != -1)
                {
                    url = url.Replace("<ua>", "13");
                }

                // 用户的粉丝牌等级
                if (url.IndexOf("<level>") != -1)
                {
                    url = url.Replace("<level>", iFansLevel.ToString());
                }

                // 是否是超级粉丝牌(1--超级粉丝牌,0--非)
                if (url.IndexOf("<sfflag>") != -1)
                {
                    url = url.Replace("<sfflag>", iSFFlag.ToString());
                }

                // 勋章类型1-粉丝牌 2-贵族
                if (url.IndexOf("<type>") != -1)
                {
                    url = url.Replace("<type>", "1");
                }

                // 是否是超级粉丝牌(1--超级粉丝牌,0--非)
                if (url.IndexOf("<sfmark>") != -1)
                {
                    url = url.Replace("<sfmark>", iSFFlag.ToString());
                }

                // 贵族开关状态 NobleSwitchStatus 1--表示开  2 --表示关 3--表示隐藏
                if (url.IndexOf("<status>") != -1)
                {
                    url = url.Replace("<status>", "1");
                }

                // The caller's floor text is inserted verbatim, without escaping.
                if (url.IndexOf("<floorExter>") != -1)
                {
                    url = url.Replace("<floorExter>", sFloorExter);
                }
            }
            catch
            {
            }

            return url;
        }

        /// <summary>
        /// Composites one custom badge from a floor background, an icon, a level layer and, for
        /// flags 1 and 2, a super-fan overlay. Each layer is looked up in its memory cache, then
        /// through ImageFunc.GetCacheImageFromFile, and a null there queues a download under the
        /// layer key. Returns null until every required layer is present.
        /// </summary>
        private BitmapImage? GetCustomBadgeBitmapImage(int sFlag, int iLevel, string sIconUrl, string sFloorExter)
        {
            try
            {
                if (string.IsNullOrEmpty(sIconUrl) || string.IsNullOrEmpty(this._strFloorAstrict) || string.IsNullOrEmpty(this._strLevelUrl))
                {
                    return null;
                }

                BitmapImage? bmpLevel = null;
                BitmapImage? bmpSF = null;
                BitmapImage? bmpFloorAstrict = null;
                BitmapImage? bmpIcon = null;
                // Example: level 15 with flag 2 gives "<level>_15", "<super>_2" and
                // "<floor>_15_2"; the icon key hashes the raw icon URL, so icons from different
                // URLs do not share an entry.
                string keyLevel = string.Format("{0}_{1}", this.m_strLevelPreFix, iLevel);
                string keySF = string.Format("{0}_{1}", this.m_strSuperPowderPreFix, sFlag);
                string keyFloorAstrict = string.Format("{0}_{1}_{2}", this.m_strFloorAstrictPreFix, iLevel, sFlag);
                string sMD5 = StringTools.GetStringMD5(ref sIconUrl);
                string keyIcon = string.Format("{0}_{1}", this.m_strIconPreFix, sMD5);
                lock (this.m_mapCustomLevel)
                {
                    if (this.m_mapCustomLevel.ContainsKey(keyLevel))
                    {
                        bmpLevel = this.m_mapCustomLevel[keyLevel];
                    }
                }

                if (bmpLevel == null)
                {
                    string sDownloadUrl = this.GetCustomBadgeDownLoadUrl(this._strLevelUrl, iLevel, sFlag, sFloorExter);
                    // A null result counts as not available yet and hands the layer to
                    // HandleDownloadCustombadgeCached, which keeps at most one request per key in
                    // flight.
                    bmpLevel = ImageFunc.GetCacheImageFromFile(sDownloadUrl, 58);
                    if (bmpLevel == null)
                    {
                        HandleDownloadCustombadgeCached(keyLevel, sDownloadUrl, 58);
                    }
                    else
                    {
                        lock (this.m_mapCustomLevel)
                        {
                            if (!this.m_mapCustomLevel.ContainsKey(keyLevel))
                            {
                                this.m_mapCustomLevel.Add(keyLevel, bmpLevel);
                            }
                        }
                    }
                }

                lock (this.m_mapCustomSF)
                {
                    if (this.m_mapCustomSF.ContainsKey(keySF))
                    {
                        bmpSF = this.m_mapCustomSF[keySF];
                    }
                }

                if (bmpSF == null)
                {
                    // Only flags 1 and 2 need the overlay; for other flags bmpSF stays null and is
                    // skipped when compositing.
                    if (sFlag == 1 || sFlag == 2)
                    {
                        string sDownloadUrl = this.GetCustomBadgeDownLoadUrl(this._strSFUrl, iLevel, sFlag, sFloorExter);
                        bmpSF = ImageFunc.GetCacheImageFromFile(sDownloadUrl, 72);
                        if (bmpSF == null)
                        {
                            HandleDownloadCustombadgeCached(keySF, sDownloadUrl, 72);
                        }
                        else
                        {
                            lock (this.m_mapCustomSF)
                            {
                                if (!this.m_mapCustomSF.ContainsKey(keySF))
                                {
                                    this.m_mapCustomSF.Add(keySF, bmpSF);
                                }
                            }
                        }
                    }
                }

                lock (this.m_mapCustomFloorAstrict)
                {
                    if (this.m_mapCustomFloorAstrict.ContainsKey(keyFloorAstrict))
                    {
                        bmpFloorAstrict = this.m_mapCustomFloorAstrict[keyFloorAstrict];
                    }
                }

                if (bmpFloorAstrict == null)
                {
                    // The floor template receives the flag collapsed to 1 for flags 1 and 2 and to
                    // 0 otherwise, with a request width of 72 or 58. Its cache key keeps the raw
                    // flag, so flags 1 and 2 are cached separately.
                    int iSFFlag = 0;
                    int nWidth = 0;
                    if (sFlag == 1 || sFlag == 2)
                    {
                        iSFFlag = 1;
                        nWidth = 72;
                    }
                    else
                    {
                        iSFFlag = 0;
                        nWidth = 58;
                    }

                    string sDownloadUrl = this.GetCustomBadgeDownLoadUrl(this._strFloorAstrict, iLevel, iSFFlag, sFloorExter);
                    bmpFloorAstrict = ImageFunc.GetCacheImageFromFile(sDownloadUrl, nWidth);
                    if (bmpFloorAstrict == null)
                    {
                        HandleDownloadCustombadgeCached(keyFloorAstrict, sDownloadUrl, nWidth);
                    }
                    else
                    {
                        lock (this.m_mapCustomFloorAstrict)
                        {
                            if (!this.m_mapCustomFloorAstrict.ContainsKey(keyFloorAstrict))
                            {
                                this.m_mapCustomFloorAstrict.Add(keyFloorAstrict, bmpFloorAstrict);
                            }
                        }
                    }
                }

                lock (this.m_mapCustomIcon)
                {
                    if (this.m_mapCustomIcon.ContainsKey(keyIcon))
                    {
                        bmpIcon = this.m_mapCustomIcon[keyIcon];
                    }
                }

                if (bmpIcon == null)
                {
                    string sDownloadUrl = this.GetCustomBadgeDownLoadUrl(sIconUrl, iLevel, sFlag, sFloorExter);
                    bmpIcon = ImageFunc.GetCacheImageFromFile(sDownloadUrl, 40);
                    if (bmpIcon == null)
                    {
                        HandleDownloadCustombadgeCached(keyIcon, sDownloadUrl, 40);
                    }
                    else
                    {
                        lock (this.m_mapCustomIcon)
                        {
                            if (!this.m_mapCustomIcon.ContainsKey(keyIcon))
                            {
                                this.m_mapCustomIcon.Add(keyIcon, bmpIcon);
                            }
                        }
                    }
                }

                // Composites only when the level, floor and icon layers are present, plus the
                // overlay for flags 1 and 2.
                if (bmpLevel is not null && bmpFloorAstrict is not null && bmpIcon is not null)
                {
                    if (sFlag == 1 || sFlag == 2)
                    {
                        if (bmpSF is null)
                        {
                            return null;
                        }
                    }

                    byte[] btDes = new byte[m_nBadgeMaxSize];
                    byte[] btSrc = new byte[m_nBadgeMaxSize];
                    WriteableBitmap m_wbmp = null;
                    // The target has the floor's size, 96 DPI and Pbgra32, matching the layout of
                    // btDes.
                    m_wbmp = new WriteableBitmap(bmpFloorAstrict.PixelWidth, bmpFloorAstrict.PixelHeight, 96, 96, PixelFormats.Pbgra32, null);
                    // Every layer is copied with the floor image's stride, so each one lands
                    // aligned to the floor's top-left corner. Pbgra32 has 32 bits per pixel, so a
                    // 58-pixel-wide floor gives (58*32+7)/8 = 232 bytes per row, and 5760 bytes
                    // then hold 24 full rows.
                    int nStride = (bmpFloorAstrict.PixelWidth * PixelFormats.Pbgra32.BitsPerPixel + 7) / 8;
                    Array.Clear(btDes, 0, m_nBadgeMaxSize);
                    Array.Clear(btSrc, 0, m_nBadgeMaxSize);
                    bmpFloorAstrict.CopyPixels(btDes, nStride, 0); // 腰牌牌填充到背景
                    bmpIcon.CopyPixels(btSrc, nStride, 0);  // 复制花牌的颜色数据
                    // Layers go on in the order floor, icon, level, super-fan. Each later layer
                    // replaces earlier pixels wherever its own alpha is above zero, so reordering
                    // these calls changes which art ends up on top.
                    if (!CopyByteData(ref btDes, ref btSrc, nStride, bmpIcon.PixelWidth, bmpIcon.PixelHeight))
                    {
                        return null;
                    }

                    // The source buffer is cleared before each layer so that bytes left from the
                    // previous layer cannot count as visible pixels.
                    Array.Clear(btSrc, 0, m_nBadgeMaxSize);
                    bmpLevel.CopyPixels(btSrc, nStride, 0); // 等级牌填充背景
                    if (!CopyByteData(ref btDes, ref btSrc, nStride, bmpLevel.PixelWidth, bmpLevel.PixelHeight))
                    {
                        return null;
                    }

                    if (bmpSF is not null)
                    {
                        Array.Clear(btSrc, 0, m_nBadgeMaxSize);
                        bmpSF.CopyPixels(btSrc, nStride, 0);
                        if (!CopyByteData(ref btDes, ref btSrc, nStride, bmpSF.PixelWidth, bmpSF.PixelHeight))
                        {
                            return null;
                        }
                    }

                    // Writes the finished buffer into the bitmap over the whole floor area.
                    m_wbmp.Lock();
                    Int32Rect rect = new Int32Rect(0, 0, bmpFloorAstrict.PixelWidth, bmpFloorAstrict.PixelHeight);
                    m_wbmp.WritePixels(rect, btDes, nStride, 0);
                    m_wbmp.Unlock(); //解锁 
                    btDes = null;
                    btSrc = null;
                    // Re-encoded into a frozen BitmapImage so the result has the same type as the
                    // bundled images.
                    return ConvertWriteableBitmapToBitmapImage(m_wbmp);
                }
            }
            catch
            {
            }

            return null;
        }

        /// <summary>
        /// Copies whole pixels from btSrc into btDst wherever the source alpha is above zero, with
        /// no blending, using stride for rows and four bytes per pixel. Example: stride 232 and
        /// pixel (3, 2) give index 232*2 + 3*4 = 476. Returns false when the area exceeds the
        /// buffer size, when a buffer is null, or when an index falls outside an array.
        /// </summary>
        private bool CopyByteData(ref byte[] btDst, ref byte[] btSrc, int stride, int nSrcWidth, int nSrcHeight)
        {
            if (nSrcWidth * nSrcHeight * 4 > m_nBadgeMaxSize)
            {
                return false;
            }

            if (btDst == null || btSrc == null)
            {
                return false;
            }

            bool bSuccess = false;
            try
            {
                int nIndex = 0;
                for (int i = 0; i < nSrcWidth; i++)
                {
                    for (int j = 0; j < nSrcHeight; j++)
                    {
                        nIndex = stride * j + i * 4;
                        if (btSrc[nIndex + 3] > 0) // 源数据的alpha通道>0
                        {
                            btDst[nIndex] = btSrc[nIndex];
                            btDst[nIndex + 1] = btSrc[nIndex + 1];
                            btDst[nIndex + 2] = btSrc[nIndex + 2];
                            btDst[nIndex + 3] = btSrc[nIndex + 3];
                        }
                    }
                }

                bSuccess = true;
            }
            catch
            {
                bSuccess = false;
            }

            return bSuccess;
        }

        /// <summary>
        /// Starts a download only if the key is not already in flight and has failed fewer than two
        /// times; OnCallDownload removes the marker added to mapDownloadCache. Locks nest with
        /// mapDownloadCache outside mapDownLoadFail, while OnCallDownload takes each one alone, so
        /// the two methods never hold them in opposite order.
        /// </summary>
        private void HandleDownloadCustombadgeCached(string strKeyId, string strDownloadUrl, int nWidth)
        {
            lock (mapDownloadCache)
            {
                if (!mapDownloadCache.ContainsKey(strKeyId))
                {
                    lock (mapDownLoadFail)
                    {
                        if (!mapDownLoadFail.ContainsKey(strKeyId) || (mapDownLoadFail.ContainsKey(strKeyId) && mapDownLoadFail[strKeyId] < 2))
                        {
                            mapDownloadCache.Add(strKeyId, 0);
                            // strKeyId goes along as the context argument, and OnCallDownload
                            // treats its context string as such a layer key.
                            ImageFunc.GetPCDNImageOnCallBack("custombadge", strDownloadUrl, nWidth, strKeyId, OnCallDownload, false, true);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// PNG-encodes the bitmap into memory and decodes it with OnLoad, which reads the stream
        /// fully during EndInit so the stream can be disposed at the end of the using block; Freeze
        /// lets the result be shared across threads.
        /// </summary>
        private BitmapImage ConvertWriteableBitmapToBitmapImage(WriteableBitmap wbm)
        {
            BitmapImage bmp = new BitmapImage();
            using (var stream = new MemoryStream())
            {
                PngBitmapEncoder encoder = new PngBitmapEncoder();
                encoder.Frames.Add(BitmapFrame.Create(wbm));
                encoder.Save(stream);
                stream.Position = 0;
                bmp.BeginInit();
                bmp.CacheOption = BitmapCacheOption.OnLoad;
                bmp.StreamSource = stream;
                bmp.EndInit();
                bmp.Freeze();
            }

            return bmp;
        }
    }
}
