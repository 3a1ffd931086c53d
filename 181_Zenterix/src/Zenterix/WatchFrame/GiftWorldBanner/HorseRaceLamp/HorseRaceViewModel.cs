/*
 * Turns server pushes into queued banner models and tells a HorseRaceLayout to refresh on the UI
 * thread. The pushes cover noble open and renew, noble level, guardian, VIP entry, treasure
 * result, item game and news ticker notices. Each OnCall handler returns early when video effects
 * are filtered, decodes the Jce bytes into a packet and passes it to an Add or Handle method.
 * Those methods build a model, coloured from the static brush tables, and then call
 * PutModelToWaitCache followed by UpdateHorseRaceLayout. The wait list is the shared state: the
 * current user's own events go to its front, and other events are appended only while it holds
 * fewer than 200. GetOneHorseRaceData removes models from the front, DoStart clears the list and
 * the layout's effects, and the GetXxxImageFrames methods load and cache animation frames from
 * pack URIs.
 */
using System;
using GalaSoft.MvvmLight.Threading;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Collections.Generic;
using static Zenterix.MessageBus.CommImpl;
using Zenterix.MessageBus.CmdLog;
using System.Linq;
using Zenterix.WatchFrame.GiftWorldBanner.Model;

namespace Zenterix.WatchFrame.GiftWorldBanner.HorseRaceLamp
{
    /// <summary>
    /// The wait list, the frame caches and raceLayout are all instance fields, so producers and the
    /// layout only see the same queue when both go through the single instance returned by
    /// Instance().
    /// </summary>
    class HorseRaceViewModel
    {
        /// <summary>
        /// Backing field for Instance(). It is public and writable, so assigning it replaces the
        /// instance that every later Instance() call returns.
        /// </summary>
        public static HorseRaceViewModel _instance = null;

        /// <summary>
        /// Creates the instance on the first call and returns that same object on every call after
        /// it.
        /// </summary>
        public static HorseRaceViewModel Instance()
        {
            return _instance ?? (_instance = new HorseRaceViewModel());
        }

        public HorseRaceViewModel()
        {
            
        }

        /// <summary>
        /// Only noble levels 4 to 6 pass the guard (iNobleLevel &gt; 3 and &lt;= 6). An iOpenFlag
        /// of 1 builds an OPEN model coloured from NobleOpenDefDic, 2 builds a RENEW model, and any
        /// other flag queues nothing.
        /// </summary>
        public void AddOpenOrRenewNobleModel(ZENTERIX.NobleNotice pack)
        {
            try
            {
                if(pack == null || pack.tNobleInfo == null || pack.tNobleInfo.tLevel == null
                    || pack.tNobleInfo.tLevel.iNobleLevel<=3 ||  pack.tNobleInfo.tLevel.iNobleLevel>6)
                {
                    return;
                }
                NobleModel model = new NobleModel();
                if (pack.tNobleInfo.iOpenFlag == 1)
                {
                    model.DataType = (int)NobleModel.NOBLE_MODEL_TYPE.OPEN;
                    model.tNobleLevel = pack.tNobleInfo.tLevel;
                    model.UserNick = pack.tNobleInfo.sNickName;
                    model.PNick = pack.tNobleInfo.sPNickName;
                    model.NobleText = pack.tNobleInfo.sName;

                    // Attribute type 66 is looked up under key -1 instead of under the level, so
                    // it takes the brushes of the "超神·帝皇" entry. Levels 4 to 6 use their own keys.
                    int nobleLevel = model.tNobleLevel.iNobleLevel;
                    if(model.tNobleLevel.iAttrType == 66)
                    {
                        nobleLevel = -1;
                    }
                    // When the key is missing, the foreground brushes stay at NobleModel's
                    // defaults, but the model is still queued.
                    if(NobleOpenDefDic!= null && NobleOpenDefDic.ContainsKey(nobleLevel))
                    {
                        model.UserNickFore = NobleOpenDefDic[nobleLevel].UserNickFore;
                        model.PNickFore = NobleOpenDefDic[nobleLevel].PNickFore;
                        model.NobleTextFore = NobleOpenDefDic[nobleLevel].TagFore;
                    }
                }
                else if(pack.tNobleInfo.iOpenFlag == 2)
                {
                    // The RENEW branch sets no foreground brushes.
                    model.DataType = (int)NobleModel.NOBLE_MODEL_TYPE.RENEW;
                    model.tNobleLevel = pack.tNobleInfo.tLevel;
                    model.UserNick = pack.tNobleInfo.sNickName;
                    model.PNick = pack.tNobleInfo.sPNickName;
                    // The text appends the month count after an "x": sName "N" with iMonths 3
                    // gives "Nx3".
                    model.NobleText = string.Format("{0}x{1}", pack.tNobleInfo.sName, pack.tNobleInfo.iMonths);
                }
                else
                {
                    return;
                }
                // 缓存统一收到的推送
                PutModelToWaitCache(pack.tNobleInfo.lUid, model);
                // Signalled after every queued push. The layout is only asked to Update, and what
                // it does with the queue is up to it.
                UpdateHorseRaceLayout();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Accepts only attribute type 66 and does not check the level range. The text and all
        /// three brushes always come from the -1 entries, which the static table defines.
        /// </summary>
        public void AddOpenOrRenewNobleByNobleLevelNotice(ZENTERIX.NobleLevelNotice notice)
        {
            try {
                if (notice == null || notice.tNobleInfo == null || notice.tNobleInfo.tLevel == null
                    || notice.tNobleInfo.tLevel.iAttrType != 66)
                {
                    return;
                }
                NobleModel model = new NobleModel();
                model.DataType = (int)NobleModel.NOBLE_MODEL_TYPE.OPEN;
                model.tNobleLevel = notice.tNobleInfo.tLevel;
                model.UserNick = notice.tNobleInfo.sNickName;
                model.PNick = notice.tNobleInfo.sPNickName;
                model.NobleText = "超神·帝皇";
                // Unlike AddOpenOrRenewNobleModel, this path also copies lPid, lSid and lTid onto
                // the model.
                model.lPid = notice.tNobleInfo.lPid;
                model.lSid = notice.tNobleInfo.lSid;
                model.lTid = notice.tNobleInfo.lTid;
                model.UserNickFore = NobleOpenDefDic[-1].UserNickFore;
                model.PNickFore = NobleOpenDefDic[-1].PNickFore;
                model.NobleTextFore = NobleOpenDefDic[-1].TagFore;

                PutModelToWaitCache(notice.tNobleInfo.lUid, model);
                UpdateHorseRaceLayout();
            }
            catch{

            }
        }

        /// <summary>
        /// Drops packets with iLevel &lt;= 0. An iLastLevel of 0 or less marks an OPEN, and
        /// anything higher marks a RENEW.
        /// </summary>
        public void AddOpenOrRenewGuardModel(GuardianPresenterInfoNotice pack)
        {
            try
            {
                if (pack == null || pack.iLevel <= 0)
                {
                    return;
                }
                GuardModel model = new GuardModel();
                // 开通还是续费
                model.DataType = (int)(pack.iLastLevel <= 0
                    ? GuardModel.GUARD_MODEL_TYPE.OPEN
                    : GuardModel.GUARD_MODEL_TYPE.RENEW);
                model.GuardLevel = pack.iLevel;
                // Integer division turns days into whole months: 90 gives 3, 45 gives 1 and 29
                // gives 0.
                model.Duration = pack.iOpenDays/30;
                model.UserNick = pack.sGuardianNick;
                model.PNick = pack.sNick;
                // Levels of 12 and above take the HighGuardDef brushes, and every other positive
                // level takes LowGuardDef.
                if (model.GuardLevel >= 12)
                {
                    if(HighGuardDef != null)
                    {
                        model.UserNickFore = HighGuardDef.UserNickFore;
                        model.PNickFore = HighGuardDef.PNickFore;
                        model.DurationFore = HighGuardDef.DurationFore;
                    }
                }
                else
                {
                    if (LowGuardDef != null)
                    {
                        model.UserNickFore = LowGuardDef.UserNickFore;
                        model.PNickFore = LowGuardDef.PNickFore;
                        model.DurationFore = LowGuardDef.DurationFore;
                    }
                }
                // 缓存统一收到的推送
                PutModelToWaitCache(pack.lGuardianUid, model);
                UpdateHorseRaceLayout();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// At most one model is queued per packet. The noble entry branch runs first, and the guard
        /// entry branch runs only when no noble model was queued. In both branches the info block
        /// must carry the same uid as the packet.
        /// </summary>
        public void AddVipEnterModel(VipEnterBanner pack)
        {
            try
            {
                if(pack == null)
                {
                    return;
                }
                bool bEnterBanner = false;
                // The noble branch requires a level from 4 to 6, the same range as
                // AddOpenOrRenewNobleModel.
                if(pack.tNobleInfo!= null && pack.tNobleInfo.lUid == pack.lUid
                    && pack.tNobleInfo.iNobleLevel > 3
                    && pack.tNobleInfo.iNobleLevel <= 6) // Noble出入场
                {
                    NobleEnterModel model = new NobleEnterModel();
                    // tNobleLevel is written without being assigned here, so a new NobleEnterModel
                    // must already hold one. If it does not, the exception is swallowed and
                    // nothing is queued.
                    model.tNobleLevel.iNobleLevel = pack.tNobleInfo.iNobleLevel;
                    if(pack.tNobleInfo.tLevelAttr!=null)
                    {
                        model.tNobleLevel.iAttrType = pack.tNobleInfo.tLevelAttr.iAttrType;
                    }
                    model.UserNick = pack.sNickName;
                    int nobleLevel = model.tNobleLevel.iNobleLevel;

                    if(model.tNobleLevel.iAttrType == 66) // 如果是神·帝皇
                    {
                        nobleLevel = -1;
                    }

                    // When the key is missing, no text or brushes are set, but the model is still
                    // queued below.
                    if(NobleEnterDefDic.ContainsKey(nobleLevel))
                    {
                        model.UserNickFore = NobleEnterDefDic[nobleLevel].UserNickFore;
                        model.MountTextFore = NobleEnterDefDic[nobleLevel].TagFore;
                        // 判断是否有DIY进入播报
                        ZENTERIX.NoblePetAttr petAttr = pack.tNobleInfo.tPetAttr;
                        // A pet id above 0 selects the pet sentence built from its action and
                        // name. Otherwise the mount name from the table is used: level 5 gives
                        // "骑着独角灵兽驾临直播间！".
                        if (petAttr != null && petAttr.iPetId > 0)
                        {
                            // diy出入场
                            model.MountText = string.Format("{0}{1}驾临直播间！", petAttr.sPetAction, petAttr.sPetName);
                            model.iDiyPetId = petAttr.iPetId;
                        }
                        else
                        {
                            model.MountText = string.Format("骑着{0}驾临直播间！", NobleEnterDefDic[nobleLevel].MountText);
                        }
                    }
                    // Setting the flag here makes the check below return, so one user who holds
                    // both roles does not get two entry banners.
                    bEnterBanner = true;
                    PutModelToWaitCache(pack.lUid, model);
                    UpdateHorseRaceLayout();
                }
                if(bEnterBanner)
                {
                    return;
                }
                // Only guard level 12 and above produces an entry banner, and it always uses the
                // fixed GuardEnterNickFore brush.
                if(pack.tGuardInfo != null && pack.tGuardInfo.lUid == pack.lUid
                    && pack.tGuardInfo.iGuardLevel>=12) // 守护只有最高级有入场
                {
                    GuardEnterModel model = new GuardEnterModel();
                    model.GuardLevel = pack.tGuardInfo.iGuardLevel;
                    model.UserNick = pack.sNickName;
                    model.UserNickFore = GuardEnterNickFore;
                    PutModelToWaitCache(pack.lUid, model);
                    UpdateHorseRaceLayout();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// FIFO of mixed model types (NobleModel, GuardModel, entry, treasure and text models).
        /// Every mutation locks on the list itself.
        /// </summary>
        private List<object> vWaitModel = new List<object>();

        /// <summary>
        /// Fixed nickname colour for every guard entry banner.
        /// </summary>
        private SolidColorBrush GuardEnterNickFore = new SolidColorBrush(Color.FromRgb(0xFF, 0xD5, 0x7A));

        /// <summary>
        /// The current user's models are inserted at index 0 with no size cap. Every other model is
        /// appended only while the list holds fewer than 200, and anything past that is dropped
        /// without notice.
        /// </summary>
        private void PutModelToWaitCache(long modelUid, object model)
        {
            try
            {
                bool isMySelf = false;
                // Compared against the current user id. Callers that pass 0, as the general text
                // path does, are treated as someone else unless that id is also 0.
                if (global::MsgBus.CenterInfo.Instance().UserId(false).lUid== modelUid)
                {
                    isMySelf = true;
                }
                lock (vWaitModel)
                {
                    if (isMySelf)
                    {
                        vWaitModel.Insert(0, model);
                    }
                    else
                    {
                        if (vWaitModel.Count < 200)
                        {
                            vWaitModel.Add(model);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// While this is null, models still queue but no Update is requested, and CleanData skips
        /// the effect cleanup.
        /// </summary>
        public HorseRaceLayout raceLayout { get; set; }

        /// <summary>
        /// Uses MvvmLight's DispatcherHelper, which runs the call directly on the UI thread or
        /// posts it there asynchronously. Update therefore always runs on the UI thread, and
        /// exceptions on either side are swallowed.
        /// </summary>
        private void UpdateHorseRaceLayout()
        {
            try
            {
                if(raceLayout!=null)
                {
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        try
                        {
                            raceLayout.Update();
                        }
                        catch (Exception)
                        {
                        }
                    });
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Removes and returns the oldest model, which is the front of the list and so includes any
        /// of the current user's inserted models. Returns null when the list is empty or on any
        /// exception.
        /// </summary>
        public object GetOneHorseRaceData()
        {
            try
            {
                if (vWaitModel == null || vWaitModel.Count == 0)
                {
                    return null;
                }

                lock(vWaitModel)
                {
                    object model = vWaitModel.ElementAt(0);
                    vWaitModel.RemoveAt(0);
                    return model;
                }
            }
            catch (Exception)
            {
            }
            return null;
        }

        /// <summary>
        /// Background frame lists keyed by noble level, or by -1 for the god variant. The
        /// dictionary is created on first use.
        /// </summary>
        private Dictionary<int, List<BitmapImage>> vNobleEnterBkImages = null;

        /// <summary>
        /// Logo frame lists, using the same keys as the background cache.
        /// </summary>
        private Dictionary<int, List<BitmapImage>> vNobleEnterLogoImages = null;

        /// <summary>
        /// Level 3 passes the range check, but GetNobleEnterPathByNobleLevel gives it an empty
        /// path, so only levels 4 to 6 or a god request return frames. With bIsGod set, every level
        /// shares cache key -1.
        /// </summary>
        public List<BitmapImage> GetNobleEnterBkImageFrames(int nobleLevel, bool bIsGod)
        {
            try
            {
                if (nobleLevel < 3 || nobleLevel > 6)
                {
                    return null;
                }
                int iKey = nobleLevel;
                if (bIsGod)
                {
                    iKey = -1;
                }
                if (vNobleEnterBkImages != null && vNobleEnterBkImages.ContainsKey(iKey))
                {
                    return vNobleEnterBkImages[iKey];
                }

                string basePath = GetNobleEnterPathByNobleLevel(nobleLevel, bIsGod);
                if (string.IsNullOrEmpty(basePath))
                {
                    return null;
                }
                if (vNobleEnterBkImages == null)
                {
                    vNobleEnterBkImages = new Dictionary<int, List<BitmapImage>>();
                }
                List<BitmapImage> frames = new List<BitmapImage>();
                // Loads banner/0.png through banner/11.png. OnLoad makes each image decode fully
                // at EndInit, so a missing resource throws here, is logged, and returns null
                // without caching.
                for (int loop = 0; loop < 12; ++loop) // 其他等级图片为12帧
                {
                    string bkPath = string.Format("{0}/banner/{1}.png", basePath, loop);
                    BitmapImage bitmapImage = new BitmapImage();
                    bitmapImage.BeginInit();
                    bitmapImage.CacheOption = BitmapCacheOption.OnLoad;
                    bitmapImage.UriSource = new Uri(bkPath);
                    bitmapImage.EndInit();
                    frames.Add(bitmapImage);
                }
                // The frames are cached only if the key is still absent, so the first list stored
                // for a key is the one later calls return.
                if (!vNobleEnterBkImages.ContainsKey(iKey))
                {
                    vNobleEnterBkImages.Add(iKey, frames);
                }

                return frames;
            }
            catch (Exception ex)
            {
                TafLog log = new TafLog(ex.ToString(), true);
                Impl.PostMessage(log);
            }
            return null; 
        }

        /// <summary>
        /// A god request wins over the level. Levels 4, 5 and 6 each map to their own folder, and
        /// any other level returns an empty string, which callers treat as no frames.
        /// </summary>
        private string GetNobleEnterPathByNobleLevel(int nobleLevel, bool bIsGod)
        {
            try
            {
                if (bIsGod)
                {
                    return "pack://application:,,,/Zenterix.WatchFrame.GiftWorldBanner;Component/Resources/HorseRace/NobleEnter/chaoshen";
                }

                if (nobleLevel == 4)
                {
                    return "pack://application:,,,/Zenterix.WatchFrame.GiftWorldBanner;Component/Resources/HorseRace/NobleEnter/4";
                }
                else if (nobleLevel == 5)
                {
                    return "pack://application:,,,/Zenterix.WatchFrame.GiftWorldBanner;Component/Resources/HorseRace/NobleEnter/5";
                }
                else if (nobleLevel == 6)
                {
                    return "pack://application:,,,/Zenterix.WatchFrame.GiftWorldBanner;Component/Resources/HorseRace/NobleEnter/6";
                }
            }
            catch (Exception)
            {
            }
            return "";
        }

        /// <summary>
        /// Uses the same range check, key and path rules as the background loader, but the logo
        /// frame count differs by level.
        /// </summary>
        public List<BitmapImage> GetNobleEnterLogoImageFrames(int nobleLevel, bool bIsGod)
        {
            try
            {
                if (nobleLevel < 3 || nobleLevel > 6)
                {
                    return null;
                }
                int iKey = nobleLevel;
                if (bIsGod)
                {
                    iKey = -1;
                }
                if (vNobleEnterLogoImages != null && vNobleEnterLogoImages.ContainsKey(iKey))
                {
                    return vNobleEnterLogoImages[iKey];
                }

                string basePath = GetNobleEnterPathByNobleLevel(nobleLevel, bIsGod);
                if(string.IsNullOrEmpty(basePath))
                {
                    return null;
                }
                if (vNobleEnterLogoImages == null)
                {
                    vNobleEnterLogoImages = new Dictionary<int, List<BitmapImage>>();
                }
                List<BitmapImage> frames = new List<BitmapImage>();
                // The count is chosen from nobleLevel alone, before bIsGod is considered: level 4
                // loads 7 frames (0 to 6) and the others load 12.
                int loopCount = 12;
                if(nobleLevel == 4)
                {
                    loopCount = 7;
                }
                for (int loop = 0; loop < loopCount; ++loop)
                {
                    string logoPath = string.Format("{0}/logo/{1}.png", basePath, loop);
                    BitmapImage bitmapImage = new BitmapImage();
                    bitmapImage.BeginInit();
                    bitmapImage.CacheOption = BitmapCacheOption.OnLoad;
                    bitmapImage.UriSource = new Uri(logoPath);
                    bitmapImage.EndInit();
                    frames.Add(bitmapImage);
                }
                if (!vNobleEnterLogoImages.ContainsKey(iKey))
                {
                    vNobleEnterLogoImages.Add(iKey, frames);
                }
                return frames;
            }
            catch (Exception ex)
            {
                TafLog log = new TafLog(ex.ToString(), true);
                Impl.PostMessage(log);
            }
            return null;
        }

        /// <summary>
        /// Guard banner frames, filled on the first call to GetGuardEnterBkImageFrames.
        /// </summary>
        private List<BitmapImage> vGuardEnterBkImages = null;

        /// <summary>
        /// Guard logo frames, filled on the first call to GetGuardEnterLogoImageFrames.
        /// </summary>
        private List<BitmapImage> vGuardEnterLogoImages = null;

        /// <summary>
        /// Treats a non-empty list as already loaded. Otherwise it appends logo/0.png through
        /// logo/9.png, ten frames in all, and returns that same list.
        /// </summary>
        public List<BitmapImage> GetGuardEnterLogoImageFrames()
        {
            try
            {
                if (vGuardEnterLogoImages != null && vGuardEnterLogoImages.Count != 0)
                {
                    return vGuardEnterLogoImages;
                }

                string basePath = "pack://application:,,,/Zenterix.WatchFrame.GiftWorldBanner;Component/Resources/HorseRace/GuardEnter/logo";
                if (vGuardEnterLogoImages == null)
                {
                    vGuardEnterLogoImages = new List<BitmapImage>();
                }
                for (int loop = 0; loop <= 9; ++loop)
                {
                    string logoPath = string.Format("{0}/{1}.png", basePath, loop);
                    BitmapImage bitmapImage = new BitmapImage();
                    bitmapImage.BeginInit();
                    bitmapImage.CacheOption = BitmapCacheOption.OnLoad;
                    bitmapImage.UriSource = new Uri(logoPath);
                    bitmapImage.EndInit();
                    vGuardEnterLogoImages.Add(bitmapImage);
                }
                return vGuardEnterLogoImages;
            }
            catch (Exception ex)
            {
                TafLog log = new TafLog(ex.ToString(), true);
                Impl.PostMessage(log);
            }
            return null;
        }

        /// <summary>
        /// Same pattern as the logo loader, but it loads fourteen banner frames, 0.png through
        /// 13.png.
        /// </summary>
        public List<BitmapImage> GetGuardEnterBkImageFrames()
        {
            try
            {
                if (vGuardEnterBkImages != null && vGuardEnterBkImages.Count != 0)
                {
                    return vGuardEnterBkImages;
                }

                string basePath = "pack://application:,,,/Zenterix.WatchFrame.GiftWorldBanner;Component/Resources/HorseRace/GuardEnter/banner";
                if (vGuardEnterBkImages == null)
                {
                    vGuardEnterBkImages = new List<BitmapImage>();
                }
                for (int loop = 0; loop <= 13; ++loop)
                {
                    string bkPath = string.Format("{0}/{1}.png", basePath, loop);
                    BitmapImage bitmapImage = new BitmapImage();
                    bitmapImage.BeginInit();
                    bitmapImage.CacheOption = BitmapCacheOption.OnLoad;
                    bitmapImage.UriSource = new Uri(bkPath);
                    bitmapImage.EndInit();
                    vGuardEnterBkImages.Add(bitmapImage);
                }
                return vGuardEnterBkImages;
            }
            catch (Exception ex)
            {
                TafLog log = new TafLog(ex.ToString(), true);
                Impl.PostMessage(log);
            }
            return null;
        }

        /// <summary>
        /// Keys 4, 5 and 6 are noble levels. Key -1 is used for attribute type 66 by both noble
        /// notice paths.
        /// </summary>
        private static Dictionary<int, NobleDef> NobleOpenDefDic = new Dictionary<int, NobleDef>()
        {
            {4,  new NobleDef(){ NobleText="公爵", UserNickFore = new SolidColorBrush(Color.FromRgb(0xFE, 0xE9, 0x00)),
                PNickFore = new SolidColorBrush(Color.FromRgb(0xFF, 0xFF, 0xFF)), 
                TagFore = new SolidColorBrush(Color.FromRgb(0xFE, 0xE9, 0x00))}},
            {5,  new NobleDef(){ NobleText="君王", UserNickFore = new SolidColorBrush(Color.FromRgb(0xFE, 0xE9, 0x00)),
                PNickFore = new SolidColorBrush(Color.FromRgb(0xFF, 0xFF, 0xFF)), 
                TagFore = new SolidColorBrush(Color.FromRgb(0xFE, 0xE9, 0x00))}},
            {6,  new NobleDef(){ NobleText="帝皇", UserNickFore = new SolidColorBrush(Color.FromRgb(0xa3, 0x00, 0x00)),
                PNickFore = new SolidColorBrush(Color.FromRgb(0xFF, 0xFF, 0xFF)), 
                TagFore = new SolidColorBrush(Color.FromRgb(0xa3, 0x00, 0x00))}},
            {-1,  new NobleDef(){ NobleText="超神·帝皇", UserNickFore = new SolidColorBrush(Color.FromRgb(0xa3, 0x00, 0x00)),
                PNickFore = new SolidColorBrush(Color.FromRgb(0x67, 0x34, 0x01)), 
                TagFore = new SolidColorBrush(Color.FromRgb(0xa3, 0x00, 0x00))}},
        };

        /// <summary>
        /// Brushes for guard levels of 12 and above.
        /// </summary>
        private static GuardDef HighGuardDef = new GuardDef()
        {
            UserNickFore = new SolidColorBrush(Color.FromRgb(0xFD, 0xD7, 0x7B)),
            PNickFore = new SolidColorBrush(Color.FromRgb(0xFF, 0xFF, 0xFF)),
            DurationFore = new SolidColorBrush(Color.FromRgb(0xFF, 0xD8, 0x7A)),
        };

        /// <summary>
        /// Brushes for guard levels from 1 to 11.
        /// </summary>
        private static GuardDef LowGuardDef = new GuardDef()
        {
            UserNickFore = new SolidColorBrush(Color.FromRgb(0xFF, 0xAD, 0x70)),
            PNickFore = new SolidColorBrush(Color.FromRgb(0xFF, 0xFF, 0xFF)),
            DurationFore = new SolidColorBrush(Color.FromRgb(0xFE, 0xAD, 0x71)),
        };

        /// <summary>
        /// Same keys as NobleOpenDefDic. MountText fills the "骑着…驾临直播间！" sentence when the user has
        /// no pet.
        /// </summary>
        private static Dictionary<int, NobleEnterDef> NobleEnterDefDic = new Dictionary<int, NobleEnterDef>()
        {
            {4,  new NobleEnterDef(){ MountText="红岩雄狮", 
                UserNickFore = new SolidColorBrush(Color.FromRgb(0xFF, 0xCC, 0x01)),
                TagFore = new SolidColorBrush(Color.FromRgb(0xFF, 0xFF, 0xFF))} },
            {5,  new NobleEnterDef(){ MountText="独角灵兽", 
                UserNickFore = new SolidColorBrush(Color.FromRgb(0xFF, 0xCC, 0x01)),
                TagFore = new SolidColorBrush(Color.FromRgb(0xFF, 0xFF, 0xFF))} },
            {6,  new NobleEnterDef(){ MountText="焰世火龙", 
                UserNickFore = new SolidColorBrush(Color.FromRgb(0xaf, 0x07, 0x02)),
                TagFore = new SolidColorBrush(Color.FromRgb(0xFF, 0xFF, 0xFF))} },
            {-1,  new NobleEnterDef(){ MountText="创世巨龙·卓耿", 
                UserNickFore = new SolidColorBrush(Color.FromRgb(0xaf, 0x07, 0x02)),
                TagFore = new SolidColorBrush(Color.FromRgb(0x68, 0x35, 0x02))} },
        };

        /// <summary>
        /// Every OnCall handler follows the same steps. It returns when the video-effect filter is
        /// on, deserializes the byte list with JceInputStream, and passes the packet on. Decode
        /// failures are swallowed.
        /// </summary>
        internal void OnCallVipEnterBanner(long lUri, List<byte> vData)
        {
            try
            {
                if(global::MsgBus.CenterInfo.Instance().bFilterVideoEffect)
                {
                    return;
                }
                Wup.Jce.JceInputStream jis = new Wup.Jce.JceInputStream(vData.ToArray());
                VipEnterBanner pack = new VipEnterBanner();
                pack.ReadFrom(jis);

                AddVipEnterModel(pack);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// NobleNotice packets go to AddOpenOrRenewNobleModel.
        /// </summary>
        internal void OnCallNewNobleNotice(long arg1, List<byte> vData)
        {
            try
            {
                if (global::MsgBus.CenterInfo.Instance().bFilterVideoEffect)
                {
                    return;
                }
                Wup.Jce.JceInputStream jis = new Wup.Jce.JceInputStream(vData.ToArray());
                ZENTERIX.NobleNotice pack = new ZENTERIX.NobleNotice();
                pack.ReadFrom(jis);

                AddOpenOrRenewNobleModel(pack);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Guardian notices go to AddOpenOrRenewGuardModel.
        /// </summary>
        internal void OnCallGuardianPresenterInfoNotice(long arg1, List<byte> vData)
        {
            try
            {
                if (global::MsgBus.CenterInfo.Instance().bFilterVideoEffect)
                {
                    return;
                }
                Wup.Jce.JceInputStream jis = new Wup.Jce.JceInputStream(vData.ToArray());
                GuardianPresenterInfoNotice pack = new GuardianPresenterInfoNotice();
                pack.ReadFrom(jis);

                AddOpenOrRenewGuardModel(pack);
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Treasure result broadcasts go to AddTreasureResultModel.
        /// </summary>
        internal void OnCallTreasureResultBroadcast(long arg1, List<byte> vData)
        {
            try
            {
                if (global::MsgBus.CenterInfo.Instance().bFilterVideoEffect)
                {
                    return;
                }
                Wup.Jce.JceInputStream jis = new Wup.Jce.JceInputStream(vData.ToArray());
                ZENTERIX.TreasureResultBroadcastPacket pack = new ZENTERIX.TreasureResultBroadcastPacket();
                pack.ReadFrom(jis);

                AddTreasureResultModel(pack);
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Item game broadcasts go to HandleSecPackTypeItemGameTopNotify, which keeps only one item
        /// type.
        /// </summary>
        internal void OnCallItemGameTopNotify(long arg1, List<byte> vData)
        {
            try
            {
                if (global::MsgBus.CenterInfo.Instance().bFilterVideoEffect)
                {
                    return;
                }
                Wup.Jce.JceInputStream jis = new Wup.Jce.JceInputStream(vData.ToArray());
                ZENTERIX.SendItemNoticeGameBroadcastPacket pack = new ZENTERIX.SendItemNoticeGameBroadcastPacket();
                pack.ReadFrom(jis);
                HandleSecPackTypeItemGameTopNotify(pack);
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// News ticker packets go to HandleGeneralTextHorseRaceNotify.
        /// </summary>
        internal void OnCallNewsTickerNotice(long arg1, List<byte> vData)
        {
            try
            {
                if (global::MsgBus.CenterInfo.Instance().bFilterVideoEffect)
                {
                    return;
                }
                Wup.Jce.JceInputStream jis = new Wup.Jce.JceInputStream(vData.ToArray());
                NewsTicker pack = new NewsTicker();
                pack.ReadFrom(jis);
                HandleGeneralTextHorseRaceNotify(pack);
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// NobleLevelNotice packets go to AddOpenOrRenewNobleByNobleLevelNotice.
        /// </summary>
        internal void OnCallNewNobleLevelNotice(long arg1, List<byte> vData)
        {
            try
            {
                if (global::MsgBus.CenterInfo.Instance().bFilterVideoEffect)
                {
                    return;
                }
                Wup.Jce.JceInputStream jis = new Wup.Jce.JceInputStream(vData.ToArray());
                ZENTERIX.NobleLevelNotice pack = new ZENTERIX.NobleLevelNotice();
                pack.ReadFrom(jis);

                AddOpenOrRenewNobleByNobleLevelNotice(pack);
            }
            catch (Exception)
            {
            }
        }

        #region treasureresult

        /// <summary>
        /// Folds every award user into a single model. Nicknames and prize names are joined in the
        /// same order with a full-width comma: winners A (prize P) and B (prize Q) give "A，B" and
        /// "P，Q", with bMoreThanOneAwardUsers set to true.
        /// </summary>
        public void AddTreasureResultModel(ZENTERIX.TreasureResultBroadcastPacket pack)
        {
            try
            {
                if (pack == null || pack.vAwardUsers == null || pack.vAwardUsers.Count <= 0)
                {
                    return;
                }

                TreasureResultModel model = new TreasureResultModel();
                string strUserNick = "";
                string strPrizeName = "";
                foreach (var awardUser in pack.vAwardUsers)
                {
                    // The separator depends on the length built so far, so an empty first nickname
                    // adds no comma before the second one.
                    if (strUserNick.Length > 0)
                    {
                        strUserNick += "，";
                    }
                    strUserNick += awardUser.sUserNick;
                    if (strPrizeName.Length > 0)
                    {
                        strPrizeName += "，";
                    }
                    strPrizeName += awardUser.sPrizeName;
                }
                model.sUserNick = strUserNick;
                model.sPrizeName = strPrizeName;
                model.bMoreThanOneAwardUsers = (pack.vAwardUsers.Count > 1);
                model.sStarterNick = pack.sStarterNick;
                model.sTreasureName = pack.sTreasureName;

                // Queued under the starter's uid, so the current user's own treasure result goes
                // to the front.
                PutModelToWaitCache(pack.lStarterUid, model);
                UpdateHorseRaceLayout();
            }
            catch
            {

            }
        }

        #endregion

        #region treasureproperty

        /// <summary>
        /// Item types other than 20269 are ignored.
        /// </summary>
        public void HandleSecPackTypeItemGameTopNotify(ZENTERIX.SendItemNoticeGameBroadcastPacket pack)
        {
            try
            {
                if (pack == null || pack.iItemType != 20269)
                {
                    return;
                }
                TreasurePropertyModel model = new TreasurePropertyModel();
                model.sPresenterNick = pack.sPresenterNick;
                model.sUserNick = pack.sSenderNick;
                // The ids are mapped across fields: lPid takes the presenter uid, model.lSid takes
                // lSubSid and model.lTid takes lSid.
                model.lPid = pack.lPresenterUid;
                model.lSid = pack.lSubSid;
                model.lTid = pack.lSid;

                PutModelToWaitCache(pack.lSenderUid, model);
                UpdateHorseRaceLayout();
            }
            catch
            {

            }
        }

        #endregion

        #region GeneralTextHorseRace

        /// <summary>
        /// Typeface used only to measure ticker text width, at 14 px in
        /// MeasureGeneralTextHorseRaceShowWidth.
        /// </summary>
        private Typeface _typeface = new Typeface(new FontFamily("微软雅黑"), FontStyles.Normal, FontWeights.Normal, FontStretches.Normal);

        /// <summary>
        /// A null or empty item list is logged and dropped. Items with empty content are skipped,
        /// and the model is queued only when at least one item remains.
        /// </summary>
        public void HandleGeneralTextHorseRaceNotify(NewsTicker pack)
        {
            try
            {
                if(pack == null || pack.vItem == null || pack.vItem.Count <= 0)
                {
                    TafLog log = new TafLog("Reveive error format generate text horse race!", false);
                    Impl.PostMessage(log);
                    return;
                }

                GeneralTextHorseRaceModel model = new GeneralTextHorseRaceModel();
                string sText = "";
                foreach(var item in pack.vItem)
                {
                    // A null sContent throws here, and the catch below then drops the whole
                    // packet.
                    if(item.sContent.Length > 0)
                    {
                        model.itemList.Add(item);
                        sText += item.sContent;
                    }
                }
                if(model.itemList.Count > 0)
                {
                    // The width is measured once over all kept items joined with no separator.
                    model.ShowWidth = MeasureGeneralTextHorseRaceShowWidth(sText);
                    // A uid of 0 puts the text at the back of the queue unless the current user id
                    // is also 0.
                    PutModelToWaitCache(0, model);
                    UpdateHorseRaceLayout();
                }
                // The count is logged even when it is 0 and nothing was queued.
                TafLog seclog = new TafLog("Receive generate text horse, item count:" + model.itemList.Count, false);
                Impl.PostMessage(seclog);
            }
            catch
            {
            }
        }

        /// <summary>
        /// The measured width at 14 px plus 42: text measuring 100.6 gives (int)142.6, which is
        /// 142. Returns -1 if measuring throws.
        /// </summary>
        private int MeasureGeneralTextHorseRaceShowWidth(string sText)
        {
            try
            {
                FormattedText formattedText = new FormattedText(sText, System.Globalization.CultureInfo.CurrentUICulture,
                        FlowDirection.LeftToRight, _typeface, 14, Brushes.White);
                return (int)(formattedText.Width + 2 + 40);
            }
            catch
            {
            }
            return -1;
        }

        #endregion

        /// <summary>
        /// The clear is posted to the UI thread, so it may run after DoStart returns and after new
        /// pushes have been queued.
        /// </summary>
        public void DoStart()
        {
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                try
                {
                    CleanData();
                }
                catch
                {
                }
            });
        }

        /// <summary>
        /// Clears the queue under its lock first and then asks the layout, if one is set, to clean
        /// its effects.
        /// </summary>
        private void CleanData()
        {
            try
            {
                // 清缓存
                lock (vWaitModel)
                {
                    vWaitModel.Clear();
                }
                // 清动效
                if (raceLayout != null)
                {
                    raceLayout.CleanEffect();
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
