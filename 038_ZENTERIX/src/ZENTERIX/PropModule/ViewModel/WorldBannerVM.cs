/*
 * Queues world-wide gift and activity banners for display and resolves their position and colour
 * config. SetBusData is the entry: on the first BeginLiving message it registers two network
 * signal handlers and loads default configs from an embedded XML resource on a scheduler task, and
 * on every BeginLiving it either requests active banner resources (entering a room) or clears the
 * queue (leaving). The handlers decode packets, make sure a gift's resource is cached, append to
 * VWaitBanner under a lock, and ask the layout to refresh on the UI thread. Items leave the queue
 * oldest first through GetOneGiftWorldBannerData. GetBannerConfigByPropId checks four caches
 * filled from downloaded config.xml files, then the embedded defaults.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Xml.Linq;
using BelvaTra;
using BelvaTra.Net;
using BelvaTra.Scheduler;
using BelvaTra.UI;
using VelreNex.WelriVo;
using Zenterix.PropModule.Model.WorldBanner;
using ZENTERIX;
using Zenterix.PropModule.Module.Banner.WorldBanner;
using Wup;
using Wup.Jce;
using System.IO;
using System.Threading;

namespace Zenterix.PropModule.ViewModel
{
    public class WorldBannerVM : ViewModelBase
    {

        #region Properties

        /// <summary>
        /// 单例
        /// </summary>
        private static readonly Lazy<WorldBannerVM> lazy = new Lazy<WorldBannerVM>(() => { return new WorldBannerVM(); });
        /// <summary>
        /// Get the current instance of the World Banner ViewModel.
        /// </summary>
        public static WorldBannerVM Instance
        {
            get { return lazy.Value; }
        }

        /// <summary>
        /// Pending banners in arrival order, holding GiftWorldBannerItem or BannerNotice objects.
        /// Every Add, Remove and Clear on it runs inside lock(VWaitBanner).
        /// </summary>
        private List<object> VWaitBanner
        {
            get;
            set;
        } = new List<object>();

        /// <summary>
        /// VBannerConfigs, VUpdateBannerConfigs, VBannerGodConfigs and VUpdateBannerGodConfigs are
        /// caches keyed by prop id, one for each combination of upgrade and noble variant.
        /// GetBannerConfigByPropIdFromServer fills them on first lookup from config.xml in the
        /// prop's cache folder.
        /// </summary>
        private Dictionary<int, GiftBannerCfgItem> VBannerConfigs
        {
            get;
            set;
        } = new Dictionary<int, GiftBannerCfgItem>();

        private Dictionary<int, GiftBannerCfgItem> VUpdateBannerConfigs
        {
            get;
            set;
        } = new Dictionary<int, GiftBannerCfgItem>();

        private Dictionary<int, GiftBannerCfgItem> VBannerGodConfigs
        {
            get;
            set;
        } = new Dictionary<int, GiftBannerCfgItem>();

        private Dictionary<int, GiftBannerCfgItem> VUpdateBannerGodConfigs
        {
            get;
            set;
        } = new Dictionary<int, GiftBannerCfgItem>();

        /// <summary>
        /// Fallback configs parsed once from the embedded resource. They are searched in order and
        /// the first prop id match wins; no god or upgrade variant is kept here.
        /// </summary>
        private List<GiftBannerCfgItem> VDefaultBannerCfgs
        {
            get;
            set;
        } = new List<GiftBannerCfgItem>();

        // 可触发弹窗显示的最大数目，默认100，这样的话物品升级消息显示才会触发，设为-1则关闭升级消息显示
        public int UpdatePropBannerWaitNum
        {
            // OnCallItemConsumTopNotify compares this with the count of matching queued banners
            // plus the new one; any value of 0 or below turns duplicate pruning off.
            get;
            set;
        } = 100;

        /// <summary>
        /// Starts true, so both notice handlers drop every packet until BEffectFilter is set to
        /// false.
        /// </summary>
        private bool _bEffectFilter = true;

        /// <summary>
        /// Set on the first BeginLiving, so the signal registration and default config load in
        /// SetBusData are entered only once.
        /// </summary>
        private bool _mBInitSignal = false;
        private bool _mBInWatchRoom = false;
        /// <summary>
        /// When true, both notice handlers drop incoming packets.
        /// </summary>
        public bool BIsMiniWnd;
        /// <summary>
        /// Read by IsBannerNoticeOk, which is passed along with each signal handler.
        /// </summary>
        public bool MbInitUi { get; set; }
        public Module.Banner.WorldBanner.WorldBannerLayout LayoutWorldBanner { get; set; }

        public Action ActEffectFilterChange { get; set; }

        /// <summary>
        /// Changing from false to true empties the queue, layout effects and BannerResMgr data
        /// before the new value is stored; changing to false keeps everything queued.
        /// </summary>
        public bool BEffectFilter
        {
            get => _bEffectFilter;

            set
            {
                if (_bEffectFilter != value)
                {
                    if (value)
                    {
                        CleanData();
                    }
                }

                Set(ref _bEffectFilter, value);
            }
        }
        #endregion

        #region SetBusData

        /// <summary>
        /// cfg maps a type's full name, as given by typeof(...).ToString(), to a message object;
        /// only the BeginLiving entry is used.
        /// </summary>
        internal void SetBusData(Dictionary<string, object> cfg)
        {
            try
            {
                if (cfg.ContainsKey(typeof(BeginLiving).ToString()))
                {
                    BeginLiving beginLiving = WupHelper.JceToResp<BeginLiving>(cfg[typeof(BeginLiving).ToString()] as JceStruct);
                    // bEnter also selects, in DoOnEnterRoom, between requesting resources and
                    // clearing data.
                    _mBInWatchRoom = beginLiving.bEnter;
                    DoOnEnterRoom(beginLiving);

                    // 全服广播
                    if (!_mBInitSignal)
                    {
                        _mBInitSignal = true;
                        // Registration and XML parsing run on TaskService.Current, not on the
                        // caller's thread. Their exceptions are logged inside the task and never
                        // reach SetBusData's catch.
                        Task.Factory.StartNew(() =>
                        {
                            try
                            {
                                NetService.Instance.RegisterSignal((int)ZENTERIX.SecPackType.kSecPackConsumTopNotify, OnCallItemConsumTopNotify, IsBannerNoticeOk);
                                NetService.Instance.RegisterSignal((int)ZENTERIX.SecPackType.kSecPackBannerNotice, OnCallActivityBannerNotice, IsBannerNoticeOk);
                                // VDefaultBannerCfgs stays empty until this call completes.
                                LoadLocalWorldBannerConfig();
                            }
                            catch (Exception e)
                            {
                                LogHelper.LogError(e.Message);
                            }
                        }, CancellationToken.None, TaskCreationOptions.None, TaskService.Current);
                    }
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        private bool IsBannerNoticeOk()
        {
            // True only while PropBarVM reports the anchor as not live and MbInitUi is set.
            return !PropBarVM.Instance.bAnchorStartLive && MbInitUi;
        }

        /// <summary>
        /// 从本地资源加载默认横幅配置
        /// </summary>
        private void LoadLocalWorldBannerConfig()
        {
            try
            {
                // The resource string is written into memory through a StreamWriter and read back
                // with a StreamReader for XDocument.Load.
                using (var ms = new MemoryStream())
                {
                    using (var sw = new StreamWriter(ms))
                    {
                        sw.Write(Resources.WorldBanner.giftWorldBannerRes.gift_banner_cfg);
                        sw.Flush();
                        // A null or empty resource writes nothing, so Length stays 0 and no
                        // defaults are loaded.
                        if (ms.Length > 0)
                        {
                            // Rewinds after writing; otherwise the reader would start at the end
                            // and find no XML.
                            ms.Seek(0, SeekOrigin.Begin);
                            XDocument configDoc = XDocument.Load(new StreamReader(ms));
                            if (configDoc.Root != null)
                            {
                                // Each child of the root becomes one config. A missing propid, top
                                // or left attribute makes int.Parse throw, and the catch then ends
                                // the loop while keeping the items already added.
                                foreach (var element in configDoc.Root.Elements())
                                {
                                    GiftBannerCfgItem cfgItem = new GiftBannerCfgItem()
                                    {
                                        PropId = int.Parse(element.Attribute("propid")?.Value.ToString() ?? string.Empty),
                                        Top = int.Parse(element.Attribute("top")?.Value.ToString() ?? string.Empty),
                                        Left = int.Parse(element.Attribute("left")?.Value.ToString() ?? string.Empty),
                                        NormalClr = element.Attribute("color")?.Value.ToString(),
                                        NickClr = element.Attribute("nickcolor")?.Value.ToString()
                                    };
                                    VDefaultBannerCfgs.Add(cfgItem);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// 清空待显示的横幅
        /// </summary>
        public void CleanData()
        {
            try
            {
                // Clears the queue under the lock the handlers use. The layout effects and
                // BannerResMgr are cleared after the lock is released.
                lock (VWaitBanner)
                {
                    VWaitBanner.Clear();
                }

                LayoutWorldBanner?.CleanEffect();
                BannerResMgr.Instance.CleanData();
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// 进入房间时请求横幅资源，离开房间时清空数据
        /// </summary>
        /// <param name="beginLiving"></param>
        private void DoOnEnterRoom(BeginLiving beginLiving)
        {
            try
            {
                if (beginLiving == null)
                {
                    return;
                }

                // Entering asks the server for active banner resources, which
                // ReqGetActiveBannerResource limits to once per 900 s. Leaving runs CleanData.
                if (beginLiving.bEnter)
                {
                    ReqGetActiveBannerResource();
                }
                else
                {
                    CleanData();
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }


        #endregion

        #region OnCallItemConsumTopNotify

        /// <summary>
        /// 收到全服推送
        /// </summary>
        /// <param name="vData"></param>
        private async void OnCallItemConsumTopNotify(List<byte> vData)
        {
            try
            {
                // 带贴纸效果或者mini窗口时，忽略收到的全勤播报通知
                if (Instance.BIsMiniWnd || BEffectFilter)
                {
                    return;
                }

                // vData is the raw Jce body of the consume-top notice, decoded here into a
                // SendItemNoticeWordBroadcastPacket.
                JceInputStream inputStream = new JceInputStream(vData.ToArray());
                ZENTERIX.SendItemNoticeWordBroadcastPacket pack = new ZENTERIX.SendItemNoticeWordBroadcastPacket();
                pack.ReadFrom(inputStream);

                if (pack == null)
                {
                    return;
                }

                // Example: tNobleLevel present with iAttrType equal to kPresenterPrivilegeNobleLvl
                // gives bIsGod true; a null tNobleLevel gives false.
                bool bIsGod = pack.tNobleLevel != null && pack.tNobleLevel.iAttrType == (int)ZENTERIX.PresenterPrivilege.kPresenterPrivilegeNobleLvl;
                int iPropId = pack.iItemType;
                bool bDownloadGod = bIsGod;
                // A god banner whose prop has no god md5 is downloaded as the normal variant,
                // while the md5 and cache lookups below still pass bIsGod.
                if (bIsGod && string.IsNullOrEmpty(PropBarVM.Instance?.GetGodWorldBannerPropMd5(iPropId)))
                {
                    bDownloadGod = false;
                }
                string propMd5 = PropBarVM.Instance?.GetAllWorldBannerPropMd5(iPropId, bIsGod);
                // Without an md5 there is nothing to download, so the notice is dropped with an
                // error log.
                if (string.IsNullOrEmpty(propMd5))
                {
                    LogHelper.LogError($"{iPropId} md5 is empty");
                    return;
                }

                // Downloads only when BannerResMgr has no cache path for this prop and variant; a
                // failed download drops the notice. The queueing below runs after the await
                // completes.
                if (string.IsNullOrEmpty(BannerResMgr.Instance?.GetAllWorldBannerCachePath(iPropId, bIsGod)))
                {
                    if (!await SpecialEffectsDownloader.Instance.DownLoadBannerPropResource(iPropId, bDownloadGod, propMd5))
                    {
                        return;
                    }
                }
                // Only props that PropBarVM reports as upgradable take part in duplicate pruning.
                bool bUpdateProp = PropBarVM.Instance.IsPropertyCanUpdate(pack.iItemType);
                bool bAdd = true;
                lock (VWaitBanner)
                {
                    try
                    {
                        // 统计相同道具横幅数量，超过阈值时移除未升级的重复横幅
                        int iSameCount = 1;
                        // iSameCount starts at 1 to count the incoming notice. A queued gift item
                        // counts as a duplicate when prop id, sender, presenter and item count all
                        // match.
                        List<int> tmpSameIndexsNotUpdate = new List<int>();
                        if (bUpdateProp && Instance.UpdatePropBannerWaitNum > 0)
                        {
                            for (int index = 0; index < VWaitBanner.Count; index++)
                            {
                                if (VWaitBanner[index].GetType() != typeof(GiftWorldBannerItem))
                                {
                                    continue;
                                }

                                GiftWorldBannerItem bannerItem = VWaitBanner[index] as GiftWorldBannerItem;
                                if (bannerItem == null || bannerItem.PropId != pack.iItemType || bannerItem.lSenderId != pack.lSenderUid || bannerItem.lPid != pack.lPresenterUid || bannerItem.PropCount != pack.iItemCount)
                                {
                                    continue;
                                }

                                iSameCount++;
                                if (bannerItem.bUpdateState == false)
                                {
                                    tmpSameIndexsNotUpdate.Add(index);
                                }
                            }

                            // Example with the limit at 100: 100 matching items queued gives
                            // iSameCount 101. The matches not in upgrade state are removed, and
                            // the new banner is queued only if iUpgradeLevel > 0. Indices are
                            // removed from last to first so the earlier ones stay valid.
                            if (iSameCount > Instance.UpdatePropBannerWaitNum && tmpSameIndexsNotUpdate.Count > 0)
                            {
                                bAdd = (pack.iUpgradeLevel > 0);
                                for (int index = tmpSameIndexsNotUpdate.Count - 1; index >= 0; index--)
                                {
                                    VWaitBanner.RemoveAt(tmpSameIndexsNotUpdate[index]);
                                }
                            }                            
                            else
                            { 
                                // Below the threshold, or when every match is already in upgrade
                                // state, the only limit is size: with 200 banners waiting the new
                                // one is dropped.
                                bAdd = VWaitBanner.Count < 200;
                            }
                        }
                        else
                        {
                            bAdd = VWaitBanner.Count < 200;
                        }
                    }
                    catch (Exception e)
                    {
                        // If the scan throws, bAdd keeps its last value (true at the start), so
                        // the item can still be queued.
                        LogHelper.LogError(e.Message);
                    }

                    // The new item is built and added inside the same lock as the scan, so the
                    // count check and the add see the same queue.
                    if (bAdd)
                    {
                        GiftWorldBannerItem item = new GiftWorldBannerItem();
                        item.PropId = pack.iItemType;
                        item.SenderNick = pack.sSenderNick;
                        item.PresenterNick = pack.sPresenterNick;
                        item.PropCount = pack.iItemCount;
                        item.PropGroup = pack.iItemGroup;
                        item.lPid = pack.lPresenterUid;
                        item.tNobleLevel = pack.tNobleLevel;
                        item.lSenderId = pack.lSenderUid;
                        item.bCanJump = pack.iJumpType > 0;
                        // 可升级道具且带升级等级时，标记为升级状态
                        item.bUpdateState = bUpdateProp && pack.iUpgradeLevel > 0;
                        VWaitBanner.Add(item);
                    }
                }

                //通知更新LayoutCanvas
                UpdateBannerLayout();

                LogHelper.LogInfo($"world banner notice iItemType={pack.iItemType},sSenderNick={pack.sSenderNick},sPresenterNick{pack.sPresenterNick}," +
                                  $"iItemCount={pack.iItemCount},iItemGroup={pack.iItemGroup},iJumpType={pack.iJumpType},bUpdateState={bUpdateProp && pack.iUpgradeLevel > 0},bAdd={bAdd}");
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }
        #endregion

        #region OnCallActivityBannerNotice
        /// <summary>
        /// 活动横幅
        /// </summary>
        /// <param name="vData"></param>
        private void OnCallActivityBannerNotice(List<byte> vData)
        {
            try
            {
                // 带贴纸效果或者mini窗口时，忽略收到的全勤播报通知
                if (Instance.BIsMiniWnd || BEffectFilter)
                {
                    return;
                }

                // Activity banners skip the md5 check, download, duplicate pruning and the 200
                // limit; each decoded BannerNotice is queued as it arrives.
                JceInputStream inputStream = new JceInputStream(vData.ToArray());
                BannerNotice pack = new BannerNotice();
                pack.ReadFrom(inputStream);
                lock (VWaitBanner)
                {
                    VWaitBanner.Add(pack);
                }

                //通知更新LayoutCanvas
                UpdateBannerLayout();

                // Logging runs after queueing and the layout request, so an error here does not
                // undo them.
                LogHelper.LogInfo($"GiftWorldBannerViewModel ZENTERIX.SecPackType.kSecPackBannerNotice lBannerId={pack.lBannerId}, lTid={pack.tChInfo.lTid}, " +
                                  $"lSid={pack.tChInfo.lSid}, lUid={pack.tChInfo.lUid}");

                for (int i = 0; i < pack.mParam.Count; i++)
                {
                    LogHelper.LogInfo("GiftWorldBannerViewModel mParam[" + pack.mParam.ElementAt(i).Key + "]=" + pack.mParam.ElementAt(i).Value + " ");
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }
        /// <summary>
        /// Posts the refresh to the UI thread without waiting for it; a null LayoutWorldBanner
        /// makes it do nothing.
        /// </summary>
        private void UpdateBannerLayout()
        {
            Helper.InvokeOnUIAsync(() =>
            {
                LayoutWorldBanner?.UpdateTopBannerLayout();
            });
        }
        #endregion

        #region Other Public Methods

        /// <summary>
        /// 从集合中取出一个
        /// </summary>
        /// <returns></returns>
        public object GetOneGiftWorldBannerData()
        {
            // Returns and removes the oldest queued object, which can be a GiftWorldBannerItem or
            // a BannerNotice, so callers must check its type. Returns null when the queue is empty
            // or on error.
            try
            {
                if (VWaitBanner == null || VWaitBanner.Count == 0)
                {
                    return null;
                }

                lock (VWaitBanner)
                {
                    var item = VWaitBanner.ElementAt(0);
                    VWaitBanner.RemoveAt(0);
                    return item;
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }

            return null;
        }

        /// <summary>
        /// 向服务器请求活跃的banner配置
        /// </summary>
        private long _lLastReqTime = 0; // 记录上次请求时间
        private void ReqGetActiveBannerResource()
        {
            try
            {
                // Ticks are 100 ns, so 900 × 10,000 × 1,000 = 9,000,000,000 ticks = 900 s. The
                // first call passes because _lLastReqTime starts at 0.
                if (DateTime.Now.Ticks - _lLastReqTime < 900L * 10000 * 1000) // 限制900s一次
                {
                    return;
                }

                // The time is recorded before sending, so an unanswered request still blocks
                // retries for 900 s.
                _lLastReqTime = DateTime.Now.Ticks;

                ZENTERIX.BannerResourceListReq paramReq = new ZENTERIX.BannerResourceListReq();
                paramReq.tUserId = FXService.Instance.UserId(false);
                paramReq.iTerminalType = (int)ZENTERIX.TerminalType.VIDEOPLAYER;
                TafReq req = new TafReq();
                // Addressed to "revenueui" / "getBannerResourceList"; the reply is handled by
                // OnGetActiveBannerResourceFinish.
                req.reqPack = WupHelper.MakeupPacket<ZENTERIX.BannerResourceListReq>(paramReq, "revenueui", "getBannerResourceList");
                req.OnCallRsp = OnGetActiveBannerResourceFinish;
                NetService.Instance.Req(req);

                LogHelper.LogInfo("req active banner resource");
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        private void OnGetActiveBannerResourceFinish(TafRsp obj)
        {
            try
            {
                // A missing reply, packet or list leaves BannerResMgr's active resources
                // unchanged; otherwise the whole list is handed over.
                if (obj == null || obj.rspPack == null)
                {
                    return;
                }
                ZENTERIX.BannerResourceList rsp = WupHelper.PacketToResp<ZENTERIX.BannerResourceList>(obj.rspPack);
                if (rsp == null || rsp.vBannerRsrc == null)
                {
                    return;
                }

                Zenterix.PropModule.Model.WorldBanner.BannerResMgr.Instance.SetActiveBannerResource(rsp.vBannerRsrc);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// Lookup order: the cached or on-disk config for the requested variant, where an upgrade
        /// lookup can fall back to the normal one; then the first embedded default with the same
        /// prop id; otherwise null.
        /// </summary>
        public GiftBannerCfgItem GetBannerConfigByPropId(int propId, bool bIsGod, bool bUpdate)
        {
            try
            {
                GiftBannerCfgItem itemBanner = GetBannerConfigByPropIdFromServer(propId, bIsGod, bUpdate);
                if (itemBanner != null)
                {
                    return itemBanner;
                }

                if (VDefaultBannerCfgs == null)
                {
                    return null;
                }

                foreach (var cfg in VDefaultBannerCfgs)
                {
                    if (cfg.PropId == propId)
                    {
                        return cfg;
                    }
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }

            return null;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Reads from the local banner cache on disk, not the network: first the in-memory
        /// dictionary for the bUpdate and bIsGod pair, then config.xml in the prop's cache folder,
        /// or in its KBannerUpdateFolderName subfolder for upgrades.
        /// </summary>
        private GiftBannerCfgItem GetBannerConfigByPropIdFromServer(int propId, bool bIsGod, bool bUpdate)
        {
            try
            {
                // Example: bUpdate true and bIsGod false reads VUpdateBannerConfigs; both false
                // reads VBannerConfigs.
                if (bUpdate)
                {
                    if (bIsGod)
                    {
                        if (VUpdateBannerGodConfigs == null)
                        {
                            return null;
                        }

                        if (VUpdateBannerGodConfigs.ContainsKey(propId))
                        {
                            return VUpdateBannerGodConfigs[propId];
                        }
                    }
                    else
                    {
                        if (VUpdateBannerConfigs == null)
                        {
                            return null;
                        }

                        if (VUpdateBannerConfigs.ContainsKey(propId))
                        {
                            return VUpdateBannerConfigs[propId];
                        }
                    }
                }
                else
                {
                    if (bIsGod)
                    {
                        if (VBannerGodConfigs == null)
                        {
                            return null;
                        }

                        if (VBannerGodConfigs.ContainsKey(propId))
                        {
                            return VBannerGodConfigs[propId];
                        }
                    }
                    else
                    {
                        if (VBannerConfigs == null)
                        {
                            return null;
                        }

                        if (VBannerConfigs.ContainsKey(propId))
                        {
                            return VBannerConfigs[propId];
                        }
                    }
                }


                bool needAdd = true;
                string xmlConfigPath = "";
                string propCachePath = BannerResMgr.Instance?.GetAllWorldBannerCachePath(propId, bIsGod);
                if (bUpdate)
                {
                    if (propCachePath != null && !string.IsNullOrEmpty(propCachePath))
                    {
                        xmlConfigPath = Path.Combine(propCachePath, BannerResMgr.KBannerUpdateFolderName);
                    }
                    // Without an update subfolder, the lookup recurses with bUpdate false, so the
                    // normal config is returned and cached in the non-update dictionary.
                    if (string.IsNullOrEmpty(xmlConfigPath) || !Directory.Exists(xmlConfigPath))
                    {
                        return GetBannerConfigByPropIdFromServer(propId, bIsGod, false);
                    }
                }
                else
                {
                    xmlConfigPath = propCachePath;
                    // A god config is returned but not cached when PropBarVM has no md5 for the
                    // prop, so it is read from disk again on every call.
                    if (bIsGod && string.IsNullOrEmpty(PropBarVM.Instance?.GetWorldBannerPropMd5(propId)))
                    {
                        needAdd = false;
                    }
                }

                if (string.IsNullOrEmpty(xmlConfigPath))
                {
                    return null;
                }

                string xmlPath = Path.Combine(xmlConfigPath, "config.xml");
                if (!File.Exists(xmlPath))
                {
                    return null;
                }

                // Every child element is parsed up to the first one whose propid matches; that one
                // is returned and the rest are not read.
                XDocument configDoc = XDocument.Load(xmlPath);

                if (configDoc != null && configDoc.Root != null)
                {
                    foreach (var element in configDoc.Root.Elements())
                    {
                        GiftBannerCfgItem cfgItem = new GiftBannerCfgItem()
                        {
                            PropId = int.Parse(element.Attribute("propid")?.Value.ToString() ?? string.Empty),
                            Top = int.Parse(element.Attribute("top")?.Value.ToString() ?? string.Empty),
                            Left = int.Parse(element.Attribute("left")?.Value.ToString() ?? string.Empty),
                            NormalClr = element.Attribute("color")?.Value.ToString(),
                            NickClr = element.Attribute("nickcolor")?.Value.ToString()
                        };

                        if (propId == cfgItem.PropId)
                        {
                            if (needAdd)
                            {
                                // The result goes into the dictionary for the same bUpdate and
                                // bIsGod pair that was checked at the start.
                                if (bUpdate)
                                {
                                    if (bIsGod)
                                    {
                                        VUpdateBannerGodConfigs.Add(propId, cfgItem);
                                    }
                                    else
                                    {
                                        VUpdateBannerConfigs.Add(propId, cfgItem);
                                    }
                                }
                                else
                                {
                                    if (bIsGod)
                                    {
                                        VBannerGodConfigs.Add(propId, cfgItem);
                                    }
                                    else
                                    {
                                        VBannerConfigs.Add(propId, cfgItem);
                                    }
                                }
                            }
                            return cfgItem;

                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Any I/O, XML or parse error is logged and returns null, so
                // GetBannerConfigByPropId falls back to the embedded defaults.
                LogHelper.LogError(e.Message);
            }

            return null;
        }

        #endregion

    }
}
