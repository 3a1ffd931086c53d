/*
 * Receives gift and activity banner broadcasts and queues them for display. The constructor
 * schedules a task that registers the room enter and leave handler and both network signal
 * handlers, requests the activity banner resource list, and loads the embedded default banner
 * config. Each decoded notice is appended to vWaitBanner, either as a GiftWorldBannerItem or as a
 * raw BannerNotice, and the layout's UpdateTopBannerLayout is then invoked on the UI thread.
 * GetOneGiftWorldBannerData hands queued items out in arrival order. Banner placement for a prop
 * comes from the config.xml in the prop's downloaded package when present, falling back to the
 * embedded defaults.
 */
using ZENTERIX;
using Zenterix.Converter.Interface;
using Zenterix.MsgBus;
using Zenterix.MsgBus.UPWork;
using Zenterix.RoomExtra.Module.GiftWorldBanner.Banner.Model;
using Zenterix.RoomExtra.Resources.WorldBanner;
using Zenterix.RoomExtra.UPLoad;
using BelvaTra.Dispatcher;
using BelvaTra.Log;
using BelvaTra.Net;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.IO;
using System.Xml.Linq;
using Wup;
using Wup.Jce;

namespace Zenterix.RoomExtra.Module.GiftWorldBanner.Banner
{
    public class WorldBannerViewModel
    {
        public WorldBannerLayout layoutWorldBanner { get; set; }

        /// <summary>
        /// DateTime ticks of the last resource-list request. Starting at 0 lets the first request
        /// through.
        /// </summary>
        private long lLastReqTime = 0;

        public static WorldBannerViewModel Instance
        {
            get { return lazy.Value; }
        }

        private static readonly Lazy<WorldBannerViewModel> lazy =
            new Lazy<WorldBannerViewModel>(() => new WorldBannerViewModel());

        /// <summary>
        /// FIFO queue shared between the network handlers and the layout. It is locked for every
        /// change, and GetOneGiftWorldBannerData removes from its front.
        /// </summary>
        private List<object> vWaitBanner { get; set; } = new List<object>();

        //banner config data 
        private Dictionary<int, GiftBannerCfgItem> vBannerConfigs { get; set; } = new Dictionary<int, GiftBannerCfgItem>();
        /// <summary>
        /// Configs read from god-banner packages, keyed by prop id. A god prop whose config came
        /// from the normal package is never stored here.
        /// </summary>
        private Dictionary<int, GiftBannerCfgItem> vBannerGodConfigs { get; set; } = new Dictionary<int, GiftBannerCfgItem>();

        /// <summary>
        /// Defaults parsed from the embedded gift_banner_cfg resource. They are used only when a
        /// prop has no package config.
        /// </summary>
        private List<GiftBannerCfgItem> vDefaultBannerCfgs { get; set; } = new List<GiftBannerCfgItem>();

        /// <summary>
        /// All registration and loading happens in a task on SchedulerHelper.Current, so none of it
        /// has run yet when the constructor returns, and exceptions there are swallowed.
        /// </summary>
        public WorldBannerViewModel()
        {
            try
            {
                Task.Factory.StartNew(() =>
                {
                    try
                    {
                        UIDispatcher.Instance.RegisterAsync(typeof(LoadGiftWorldBanner).ToString(), DoOnEnterRoom, null);
                        NetImpl.RegisterSignal((uint)ZENTERIX.SecPacketType.KSecPackItemConsumTopNotice, OnCallItemConsumTopNotify, IsBannerNoticeOK);
                        NetImpl.RegisterSignal((uint)ZENTERIX.SecPacketType._kSecPackBannerNotice, OnCallActivityBannerNotice, IsBannerNoticeOK);

                        ReqGetActiveBannerResource();
                        LoadLocalWorldBannerConfig();
                    }
                    catch { }
                }, System.Threading.CancellationToken.None, TaskCreationOptions.None, SchedulerHelper.Current);
            }
            catch { }
        }

        /// <summary>
        /// Passed with both banner signal registrations. It reports false when the current room
        /// type is the multiple-live type and true otherwise.
        /// </summary>
        private bool IsBannerNoticeOK()
        {
            if ((uint)MsgBus.UPWork.ActivityWork.curRoomType == (uint)LiveRoomType.LiveRoomType_MultipleLive)
            {
                //多人房不渲染
                return false;
            }
            return true;
        }

        //读取配置文件
        private void LoadLocalWorldBannerConfig()
        {
            try
            {
                // The embedded config string is written into a memory stream and read back as XML.
                // Each child of the root must carry propid, top, left, color and nickcolor
                // attributes. The first element that is missing one or fails int.Parse stops the
                // loop, and the defaults parsed before it are kept.
                using (MemoryStream stream = new MemoryStream())
                {
                    using (StreamWriter writer = new StreamWriter(stream))
                    {
                        writer.Write(giftWorldBannerRes.gift_banner_cfg);
                        writer.Flush();
                        if (stream.Length > 0)
                        {
                            stream.Seek(0, SeekOrigin.Begin);
                            XDocument document = XDocument.Load(new StreamReader(stream));
                            foreach (var elem in document.Root.Elements())
                            {
                                GiftBannerCfgItem obj = new GiftBannerCfgItem();
                                obj.PropId = int.Parse(elem.Attribute("propid").Value.ToString());
                                obj.Top = int.Parse(elem.Attribute("top").Value.ToString());
                                obj.Left = int.Parse(elem.Attribute("left").Value.ToString());
                                obj.NormalClr = elem.Attribute("color").Value.ToString();
                                obj.NickClr = elem.Attribute("nickcolor").Value.ToString();
                                vDefaultBannerCfgs.Add(obj);
                            }
                        }
                    }
                }
            }
            catch { }

        }

        /// <summary>
        /// Runs when leaving a room: drops queued notices, clears the layout's effects, and empties
        /// BannerResMgr's image and layout caches. Configs already parsed stay cached.
        /// </summary>
        public void CleanData()
        {
            try
            {
                lock (vWaitBanner)
                {
                    vWaitBanner.Clear();
                }

                if (layoutWorldBanner != null)
                {
                    layoutWorldBanner.CleanEffect();
                }

                BannerResMgr.Instance.CleanData();
            }
            catch { }
        }

        /// <summary>
        /// Handles LoadGiftWorldBanner events. Entering a room re-requests the activity resource
        /// list, subject to the 15-minute throttle, and leaving clears queued and cached data.
        /// </summary>
        private void DoOnEnterRoom(object obj)
        {
            try
            {
                LoadGiftWorldBanner e = obj as LoadGiftWorldBanner;
                if (e == null)
                {
                    return;
                }

                if (e.bEnter)
                {
                    ReqGetActiveBannerResource();
                }
                else
                {
                    CleanData();
                }
            }
            catch { }
        }

        private void OnCallItemConsumTopNotify(List<byte> vData)
        {
            try
            {
                // Notices are dropped entirely in small-window play mode or when the viewer
                // filters video effects.
                if (MsgBus.UPWork.MiniVideo.g_roomPlayMode == (uint)RoomPlayMod.RoomPlayModSmallWin || CenterInfo.Instance.WatchRoomInfo.GetFilterSetting().FilterVideoEffect)
                {
                    return;
                }
                JceInputStream jce = new JceInputStream(vData.ToArray());
                ZENTERIX.SendItemNoticeWordBroadcastPacket sendItemNotice = new ZENTERIX.SendItemNoticeWordBroadcastPacket();
                sendItemNotice.ReadFrom(jce);
                if (sendItemNotice == null)
                {
                    return;
                }
                lock(vWaitBanner) {
                    // At most 200 items are queued. Further gift notices are discarded, though the
                    // layout update and log below still run.
                    if (vWaitBanner.Count < 200)
                    {
                        GiftWorldBannerItem item = new GiftWorldBannerItem();
                        item.PropId = (int)sendItemNotice.iItemType;
                        item.SenderNick = sendItemNotice.sSenderNick;
                        item.PresenterNick = sendItemNotice.sPresenterNick;
                        item.PropCount = sendItemNotice.iItemCount;
                        item.PropGroup = (int)sendItemNotice.iItemGroup;
                        item.lSid = sendItemNotice.lSubSid;
                        item.lTid = sendItemNotice.lSid;
                        item.lPid = sendItemNotice.lPresenterUid;
                        item.tNobleLevel = sendItemNotice.tNobleLevel;
                        vWaitBanner.Add(item);
                    }
                }

                // Signals the layout even when the item was dropped; the layout then pulls items
                // through GetOneGiftWorldBannerData.
                UpdateBannerLayout();

                string msg = string.Format("world banner notice iItemType={0},sSenderNick={1},sPresenterNick{2},iItemCount={3},iItemGroup={4}", sendItemNotice.iItemType, sendItemNotice.sSenderNick, sendItemNotice.sPresenterNick, sendItemNotice.iItemCount, sendItemNotice.iItemGroup);
                Logging.Impl.Info(msg);
            }
            catch { }
        }

        private void OnCallActivityBannerNotice(List<byte> vData)
        {
            try
            {
                if (MsgBus.UPWork.MiniVideo.g_roomPlayMode == (uint)RoomPlayMod.RoomPlayModSmallWin || CenterInfo.Instance.WatchRoomInfo.GetFilterSetting().FilterVideoEffect)
                {
                    return;
                }
                JceInputStream jce = new JceInputStream(vData.ToArray());
                ZENTERIX.BannerNotice sendItemNotice = new ZENTERIX.BannerNotice();
                sendItemNotice.ReadFrom(jce);
                // Activity notices are queued as the decoded BannerNotice itself and bypass the
                // 200-item limit applied to gift notices.
                lock (vWaitBanner)
                {
                    vWaitBanner.Add(sendItemNotice);
                }
                
                UpdateBannerLayout();

                string msg = string.Format("GiftWorldBannerViewModel ZENTERIX.SecPackType.kSecPackBannerNotice lBannerId={0}, lTid={1}, lSid={2}, lUid={3}", sendItemNotice.lBannerId, sendItemNotice.tChInfo.lTid, sendItemNotice.tChInfo.lSid, sendItemNotice.tChInfo.lUid);
                Logging.Impl.Info(msg);
                // Each mParam entry is logged on its own line after the notice header.
                for (int index = 0; index < sendItemNotice.mParam.Count; index++)
                {
                    msg = string.Format("GiftWorldBannerViewModel mParam[{0}]={1} ", sendItemNotice.mParam.ElementAt(index).Key, sendItemNotice.mParam.ElementAt(index).Value);
                    Logging.Impl.Info(msg);
                }

            }
            catch { }
        }

        /// <summary>
        /// Does nothing until layoutWorldBanner has been assigned. Otherwise the refresh is posted
        /// to the UI thread, so it happens after this handler returns.
        /// </summary>
        private void UpdateBannerLayout()
        {
            try
            {
                if (layoutWorldBanner != null)
                {
                    BelvaTra.Dispatcher.DispatcherHelper.InvokeOnUIAsync(() => {
                        try
                        {
                            layoutWorldBanner.UpdateTopBannerLayout();
                        }
                        catch { }
                    });
                }
            }
            catch { }
        }

        /// <summary>
        /// Removes and returns the oldest queued item, either a GiftWorldBannerItem or a
        /// BannerNotice. Returns null when the queue is empty.
        /// </summary>
        public object GetOneGiftWorldBannerData()
        {
            try
            {
                if (vWaitBanner == null || vWaitBanner.Count == 0)
                {
                    return null;
                }
                lock (vWaitBanner)
                {
                    var obj = vWaitBanner.ElementAt(0);
                    vWaitBanner.RemoveAt(0);
                    return obj;
                }
            }
            catch { }
            return null;
        }

        private void ReqGetActiveBannerResource()
        {
            try
            {
                // A tick is 100 ns, so 9,000,000,000 ticks is 900 seconds. Requests within 15
                // minutes of the previous one are skipped.
                if(DateTime.Now.Ticks - lLastReqTime < 9000000000)
                {
                    return;
                }
                // The time is recorded before sending, so a request that fails still starts the
                // 15-minute wait.
                lLastReqTime = DateTime.Now.Ticks;
                ZENTERIX.BannerResourceListReq reqModel = new ZENTERIX.BannerResourceListReq();
                reqModel.tUserId = CenterInfo.Instance.UserId();
                reqModel.iTerminalType = (int)ZENTERIX.TerminalType.PCZenteRixMainAssitModule;
                TafReq req = new TafReq()
                {
                    Pack = WupHelper.MakeupPacket(reqModel, "revenueui", "getBannerResourceList"),
                    ActOnCall = OnGetActiveBannerResourceFinish,
                };
                NetImpl.Req(req);
                Logging.Impl.Info("req active banner resource");
            }
            catch { }
        }
        private void OnGetActiveBannerResourceFinish(UniPacket pack, int reqid, int ret, object obj)
        {
            try
            {
                if (pack == null)
                {
                    return;
                }
                // The response replaces BannerResMgr's whole list. An empty or missing packet
                // leaves the previous list in place.
                var rsp = WupHelper.PacketToResp<ZENTERIX.BannerResourceList>(pack);
                if (rsp == null || rsp.vBannerRsrc == null)
                {
                    return;
                }

                BannerResMgr.Instance.SetActiveBannerResource(rsp.vBannerRsrc);
            }
            catch { }
        }

        //获取banner配置信息
        public GiftBannerCfgItem GetBannerConfigByPropId(int propid, bool bIsGod)
        {
            try
            {
                // Package config wins. Otherwise the first default entry with the same prop id is
                // returned, or null when none matches.
                GiftBannerCfgItem obj = GetBannerConfigByPropIdFromServer(propid, bIsGod);
                if(obj != null) {
                    return obj;
                }

                if (vDefaultBannerCfgs == null)
                {
                    return null;
                }
                foreach (var item in vDefaultBannerCfgs)
                {
                    if (item.PropId == propid)
                    {
                        return item;
                    }
                }

            }
            catch { }
            return null;
        }

        /// <summary>
        /// Reads the prop's entry from config.xml in its cached package folder, looking in the god
        /// package first when bIsGod is set and falling back to the normal package. Results are
        /// memoized per prop id. Returns null when no folder, file, or matching element exists, or
        /// when parsing throws.
        /// </summary>
        private GiftBannerCfgItem GetBannerConfigByPropIdFromServer(int propid, bool bIsGod)
        {
            try
            {
                if (bIsGod)
                {
                    if (vBannerGodConfigs == null)
                    {
                        return null;
                    }
                    if (vBannerGodConfigs.ContainsKey(propid))
                    {
                        return vBannerGodConfigs[propid];
                    }
                }
                else
                {
                    if (vBannerConfigs == null)
                    {
                        return null;
                    }
                    if (vBannerConfigs.ContainsKey(propid))
                    {
                        return vBannerConfigs[propid];
                    }
                }

                // bHasCache stays true unless a god prop falls back to the normal package.
                // Example: god prop 101 with no god folder reads the normal config.xml, but the
                // result is not stored, so each call reads the file again.
                bool bHasCache = true;
                string cfgPath = "";
                if (bIsGod)
                {
                    cfgPath = BannerResMgr.Instance.GetWorldBannerGodCachePath(propid);
                    if (string.IsNullOrEmpty(cfgPath))
                    {
                        cfgPath = BannerResMgr.Instance.GetWorldBannerCachePath(propid);
                        bHasCache = false;
                    }
                } else
                {
                    cfgPath = BannerResMgr.Instance.GetWorldBannerCachePath(propid);
                }
                
                if (string.IsNullOrEmpty(cfgPath))
                {
                    return null;
                }

                cfgPath = Path.Combine(cfgPath, "config.xml");
                if (!File.Exists(cfgPath))
                {
                    return null;
                }

                // Elements are parsed in order until one matches the prop. An element with a
                // missing or non-numeric attribute before the match ends the search with null.
                XDocument document = XDocument.Load(cfgPath);
                foreach (var elem in document.Root.Elements())
                {
                   GiftBannerCfgItem obj = new GiftBannerCfgItem();
                   obj.PropId = int.Parse(elem.Attribute("propid").Value.ToString());
                   obj.Top = int.Parse(elem.Attribute("top").Value.ToString());
                   obj.Left = int.Parse(elem.Attribute("left").Value.ToString());
                   obj.NormalClr = elem.Attribute("color").Value.ToString();
                   obj.NickClr = elem.Attribute("nickcolor").Value.ToString();
                    if (propid == obj.PropId)
                    {
                        if (bHasCache)
                        {
                            if (bIsGod)
                            {
                                vBannerGodConfigs.Add(propid, obj);
                            }
                            else
                            {
                                vBannerConfigs.Add(propid, obj);
                            }
                        }
                        // The matching entry is returned at once, and later elements are not read.
                        return obj;
                    }

                }

            }
            catch { }
            return null;
        }
    }
}
