/*
 * A lazily created singleton view model that queues gift world banners and active banners pushed
 * by the server while the viewer is in a room, and asks the top banner layout to redraw.
 * TafRegister messages on the bus mark room entry and exit. Entry stores the room ids and requests
 * the active banner resource list. Exit clears the queue on the UI thread. The push handler
 * decodes URI 6502 and 6291 packets unless the video-effect filter is on. The layout then takes
 * queued items one at a time and looks up position and colour settings: config from the cache
 * folder first, then defaults parsed from an embedded resource on a thread-pool thread. The queue
 * is shared between the push handler, the consumer and CleanData, and access to it is locked on
 * the list itself.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Threading;
using Zenterix.MessageBus.CmdLog;
using Zenterix.MessageBus.CmdNet;
using Zenterix.MessageBus.CmdSetting;
using CommImpl = Zenterix.MessageBus.CommImpl;
using Zenterix.MessageBus.Login;
using NetImpl = Zenterix.MessageBus.NetImpl;
using Zenterix.Utility.DebugInfo;
using Zenterix.WatchFrame.GiftWorldBanner.Banner;
using Zenterix.WatchFrame.GiftWorldBanner.Banner.Func;
using Zenterix.WatchFrame.GiftWorldBanner.Resources;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Media.Imaging;
using System.Xml.Linq;

namespace Zenterix.WatchFrame.GiftWorldBanner.ViewModel
{
    public class GiftWorldBannerViewModel : ViewModelBase
    {
        /// <summary>
        /// Backs Instance(). It is set on the first call, and later calls return the same object.
        /// </summary>
        public static GiftWorldBannerViewModel _instance;
        public TopBannerLayout topBannerLayout { get; set; }
        /// <summary>
        /// lPid, lTid and lSid hold the current room's ids from the registration message; leaving
        /// the room resets all three to 0.
        /// </summary>
        public long lPid;
        public long lTid;
        public long lSid;
        public static GiftWorldBannerViewModel Instance()
        {
            return _instance ?? (_instance = new GiftWorldBannerViewModel());
        }
        private GiftWorldBannerViewModel()
        {
            try
            {
                // Handlers are subscribed first, then the current filter flag is requested. The
                // default config is parsed on a worker thread, so a config lookup made right after
                // construction may find no defaults yet.
                InitAction();

                UpdateFilterOption();

                System.Threading.ThreadPool.QueueUserWorkItem((o) =>
                {

                    try
                    {
                        AnalysisWorldBannerConfig();
                        // Logs completion whether or not any default items were parsed, because
                        // AnalysisWorldBannerConfig catches its own errors.
                        TafLog log = new TafLog("analysis world banner config ", false);
                        CommImpl.Impl.PostMessage(log);
                    }
                    catch (System.Exception e)
                    {
                        TafLog log = new TafLog(e.Message, true);
                        CommImpl.Impl.PostMessage(log);
                    }

                }, this);
            }
            catch (System.Exception ex)
            {
                DebugView.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Gates the push handler: pushes that arrive while this is false are dropped without being
        /// decoded.
        /// </summary>
        private bool bInRoom;
        /// <summary>
        /// Holds two kinds of entries, GiftWorldBannerModel for gift banners and
        /// ZENTERIX.BannerNotice for active banners, so the consumer of GetOneGiftWorldBannerData
        /// must check the type.
        /// </summary>
        private List<Object> vWaitBanner { get; set; } = new List<Object>(); //等待队列
        /// <summary>
        /// Per-prop config read from the cache folder, filled lazily by
        /// GetBannerConfigByPropIdFromServer, one entry per prop id.
        /// </summary>
        private Dictionary<int, GiftBannerCfgItem> vBannerConfigs { get; set; } = new Dictionary<int, GiftBannerCfgItem>(); //配置项
        /// <summary>
        /// Defaults parsed from the embedded resource, in document order. Duplicates are kept and
        /// the first matching PropId wins on lookup.
        /// </summary>
        private List<GiftBannerCfgItem> vDefaultBannerCfgs { get; set; } = new List<GiftBannerCfgItem>(); //默认配置项
        private LoginProxy loginProxy = NetImpl.Impl.loginProxy;
        private void InitAction()
        {
            try
            {
                //进入房间和退出房间
                CommImpl.Impl.Register(typeof(TafRegister), o =>
                {
                    try
                    {
                        var reg = o as TafRegister;

                        if (reg == null) return;

                        // An anchor registration only marks the viewer as out of the room; the ids
                        // and the queue are left untouched.
                        if (reg.bAnchor)
                        {
                            this.bInRoom = false;
                            return;
                        }

                        if (reg.bRegister)
                        {
                            this.bInRoom = true;
                            this.lPid = reg.lPid;
                            this.lSid = reg.lSid;
                            this.lTid = reg.lTid;

                            // The active banner resource list is requested again on every room
                            // entry.
                            GetActiveBannerResource();
                        }
                        else
                        {
                            this.bInRoom = false;
                            this.lPid = this.lTid = this.lSid = 0;
                            // CleanData touches the layout, so it is posted to the UI thread
                            // instead of running on the bus callback.
                            DispatcherHelper.CheckBeginInvokeOnUI(() =>
                            {
                                CleanData();
                            });
                        }
                    }
                    catch (System.Exception ex)
                    {
                        DebugView.WriteLine(ex.Message);
                    }
                });

                //推送
                NetImpl.Impl.EventArgsPush += (s, e) =>
                {
                    try
                    {
                        if (!this.bInRoom) return;

                        //天降礼物
                        if (e.lUri == 6502)
                        {
                            // When effects are filtered, the packet is dropped before it is
                            // decoded, so nothing is queued.
                            if (FilterVideoEffect)
                            {
                                return;
                            }

                            // The payload is JCE-encoded; ReadFrom fills the packet fields from
                            // the stream.
                            var jis = new Wup.Jce.JceInputStream(e.vData.ToArray());
                            var pack = new ZENTERIX.SendItemNoticeWordBroadcastPacket();
                            pack.ReadFrom(jis);

                            AddGiftWorldBannerData(pack);
                        }
                        else if (e.lUri == 6291) //活跃banner
                        {
                            if (FilterVideoEffect)
                            {
                                return;
                            }

                            var jis = new Wup.Jce.JceInputStream(e.vData.ToArray());
                            var pack = new ZENTERIX.BannerNotice();
                            pack.ReadFrom(jis);
                            AddActiveBannerData(pack);
                        }
                    }
                    catch (System.Exception ex)
                    {
                    }
                };

                CommImpl.Impl.Register(typeof(FilterOptionNotice), obj =>
                {

                    try
                    {
                        var req = obj as FilterOptionNotice;

                        if (req != null)
                        {

                            // The flag follows every notice, but only switching it on clears the
                            // queued and shown banners. Switching it off does not bring back
                            // banners dropped earlier.
                            FilterVideoEffect = req.FilterVideoEffect;

                            if (FilterVideoEffect)
                            {

                                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                                {
                                    CleanData();
                                });


                            }
                        }

                    }
                    catch (System.Exception ex)
                    {
                    }
                });

            }
            catch (System.Exception ex)
            {
            }

        }


        //获取过滤信息
        private bool FilterVideoEffect = false;
        /// <summary>
        /// Sends an asynchronous request for the current filter option; the flag stays false until
        /// the reply arrives, and only a FilterOptionRsp reply changes it.
        /// </summary>
        private void UpdateFilterOption()
        {
            try
            {
                var msg = new FilterOptionReq();
                msg.act += (obj) =>
                {
                    try
                    {
                        if (obj != null)
                        {

                            var tmp = obj as FilterOptionRsp;
                            if (tmp != null)
                            {
                                FilterVideoEffect = tmp.FilterVideoEffect;
                            }


                        }
                    }
                    catch (System.Exception ex)
                    {
                    }
                };
                CommImpl.Impl.SendMessage(msg);
            }
            catch (System.Exception ex)
            {
            }
        }

        //解析世界启播banner配置项
        private void AnalysisWorldBannerConfig()
        {
            try
            {
                using (MemoryStream ms = new MemoryStream())
                using (var sw = new StreamWriter(ms))
                {
                    // The resource text is written into a memory stream and rewound so that
                    // XDocument can read it from the start. If the resource is empty the stream
                    // length is 0 and no defaults are loaded.
                    sw.Write(giftWorldBannerRes.gift_banner_cfg);
                    sw.Flush();

                    if (ms.Length <= 0)
                    {
                        return;
                    }

                    ms.Seek(0, SeekOrigin.Begin);

                    // Each child of the root becomes one item and must carry propid, top, left,
                    // color and nickcolor. A missing attribute or a non-integer number throws,
                    // which ends the loop; items added before it are kept, and the error is
                    // logged.
                    XDocument doc = XDocument.Load(new StreamReader(ms));
                    foreach (XElement xele in doc.Root.Elements())
                    {
                        GiftBannerCfgItem item = new GiftBannerCfgItem();
                        item.PropId = int.Parse(xele.Attribute("propid").Value.ToString());
                        item.Top = int.Parse(xele.Attribute("top").Value.ToString());
                        item.Left = int.Parse(xele.Attribute("left").Value.ToString());
                        item.NormalClr = xele.Attribute("color").Value.ToString();
                        item.NickClr = xele.Attribute("nickcolor").Value.ToString();

                        this.vDefaultBannerCfgs.Add(item);
                    }
                }
            }
            catch (System.Exception ex)
            {
                TafLog log = new TafLog(ex.Message, true);
                CommImpl.Impl.PostMessage(log);
            }
        }

        //增加banner
        private void AddGiftWorldBannerData(ZENTERIX.SendItemNoticeWordBroadcastPacket pack)
        {
            try
            {
                if (pack == null) return;


                // The same lock is taken in GetOneGiftWorldBannerData and CleanData, which guards
                // the list against concurrent add and remove.
                lock (this.vWaitBanner)
                {
                    GiftWorldBannerModel m = new GiftWorldBannerModel();
                    m.PropId = pack.iItemType;
                    // The noble level is taken from the sExpand text; see GetNobleLevel.
                    m.NobleLevel = GetNobleLevel(pack.sExpand);
                    m.SenderNick = pack.sSenderNick;
                    m.PresenterNick = pack.sPresenterNick;
                    m.PropCount = pack.iItemCount;
                    m.PropGroup = pack.iItemGroup;
                    // The fields are mapped across names: the model's lSid comes from lSubSid,
                    // lTid from the packet's lSid, and lPid from the presenter uid.
                    m.lSid = pack.lSubSid;
                    m.lTid = pack.lSid;
                    m.lPid = pack.lPresenterUid;

                    this.vWaitBanner.Add(m);
                }

                // Called after the lock is released. The redraw itself is posted to the UI thread.
                UpdateBannerLayout();

                TafLog tl = new TafLog(string.Format("iItemType={0},sSenderNick={1},sPresenterNick{2},iItemCount={3},iItemGroup={4}", pack.iItemType, pack.sSenderNick, pack.sPresenterNick, pack.iItemCount, pack.iItemGroup), false);
                CommImpl.Impl.PostMessage(tl);
            }
            catch (System.Exception ex)
            {
                TafLog log = new TafLog(ex.Message, true);
                CommImpl.Impl.PostMessage(log);
            }
        }

        //增加活跃banner
        private void AddActiveBannerData(ZENTERIX.BannerNotice pack)
        {
            try
            {
                lock (this.vWaitBanner)
                {
                    this.vWaitBanner.Add(pack);
                }

                UpdateBannerLayout();
            }
            catch (System.Exception ex)
            {
            }
        }

        //update
        private void UpdateBannerLayout()
        {
            try
            {

                // If no layout is attached yet, nothing is redrawn, but the item stays in the
                // queue.
                if (this.topBannerLayout != null)
                {
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        try
                        {
                            this.topBannerLayout.UpdateTopBannerLayout();
                        }
                        catch (System.Exception ex)
                        {
                        }
                    });
                }

            }
            catch (System.Exception ex)
            {
            }
        }

        public GiftBannerCfgItem GetBannerConfigByPropId(int propid)
        {
            try
            {
                // Cache-folder config takes precedence; otherwise the defaults are scanned
                // linearly. The method returns null when neither source has the prop id or a
                // lookup throws.
                var cfg = this.GetBannerConfigByPropIdFromServer(propid);
                if (cfg != null)
                {
                    return cfg;
                }
                else
                {
                    if (this.vDefaultBannerCfgs == null) return null;
                    foreach (var cfgItem in this.vDefaultBannerCfgs)
                    {
                        if (cfgItem.PropId == propid)
                        {
                            return cfgItem;
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                TafLog log = new TafLog(ex.Message, true);
                CommImpl.Impl.PostMessage(log);
            }

            return null;
        }

        private GiftBannerCfgItem GetBannerConfigByPropIdFromServer(int propid)
        {
            try
            {
                if (this.vBannerConfigs == null) return null;
                // A prop id found once is served from the dictionary from then on, with no further
                // disk reads.
                if (vBannerConfigs.ContainsKey(propid))
                {
                    return vBannerConfigs[propid];
                }
                else
                {
                    // If there is no cache directory or no config.xml, the method returns null
                    // without recording a miss, so the next call checks the disk again.
                    string cachePath = BannerResMgr.Instance().GetWorldBannerCachePath(propid);
                    if (string.IsNullOrEmpty(cachePath)) return null;

                    string path = Path.Combine(cachePath, "config.xml");
                    if (!File.Exists(path)) return null;

                    XDocument doc = XDocument.Load(path);
                    foreach (XElement xele in doc.Root.Elements())
                    {
                        GiftBannerCfgItem item = new GiftBannerCfgItem();
                        item.PropId = int.Parse(xele.Attribute("propid").Value.ToString());
                        item.Top = int.Parse(xele.Attribute("top").Value.ToString());
                        item.Left = int.Parse(xele.Attribute("left").Value.ToString());
                        item.NormalClr = xele.Attribute("color").Value.ToString();
                        item.NickClr = xele.Attribute("nickcolor").Value.ToString();

                        // Only the element whose propid matches is cached; other elements are
                        // parsed and discarded. If none match, null is returned and nothing is
                        // cached.
                        if (propid == item.PropId)
                        {
                            vBannerConfigs.Add(propid, item);
                            return vBannerConfigs[propid];
                        }
                    }
                }

            }
            catch (System.Exception ex)
            {
                TafLog log = new TafLog(ex.Message, true);
                CommImpl.Impl.PostMessage(log);
            }


            return null;
        }

        public System.Object GetOneGiftWorldBannerData()
        {
            try
            {
                // Entries come out in arrival order, oldest first, and each is removed as it is
                // returned. The method returns null when the queue is empty.
                if (this.vWaitBanner == null || this.vWaitBanner.Count == 0)
                {
                    return null;
                }
                else
                {
                    lock (this.vWaitBanner)
                    {
                        var model = this.vWaitBanner.ElementAt(0);

                        this.vWaitBanner.RemoveAt(0);

                        return model;
                    }
                }
            }
            catch (System.Exception ex)
            {
                TafLog log = new TafLog(ex.Message, true);
                CommImpl.Impl.PostMessage(log);
            }

            return null;
        }

        /// <summary>
        /// Extracts N from text of the form nobel_level="N". For example, for x nobel_level="5" y,
        /// idx points at the key, idx2 at the next quote, the substring is "5" and the result is 5.
        /// A null or empty input, a missing key, a missing closing quote or an empty value gives 0;
        /// text that Convert.ToUInt32 rejects throws, is caught, and also gives 0.
        /// </summary>
        private uint GetNobleLevel(string expand)
        {
            try
            {
                if (expand == null || expand.Length == 0)
                {
                    return 0;
                }

                string find = "nobel_level=\"";
                int idx = expand.IndexOf(find);
                if (idx == -1)
                {
                    return 0;
                }

                int idx2 = expand.IndexOf("\"", idx + find.Length);
                if (idx2 == -1)
                {
                    return 0;
                }

                string str = expand.Substring(idx + find.Length, idx2 - idx - find.Length);
                if (str == null || str.Length == 0)
                {
                    return 0;
                }

                return Convert.ToUInt32(str);
            }
            catch (System.Exception ex)
            {
                DebugView.WriteLine(ex.Message);
            }


            return 0;
        }

        private void GetActiveBannerResource()
        {
            try
            {
                var req = new ZENTERIX.BannerResourceListReq();
                req.tUserId = new ZENTERIX.UserId();
                // Fills the request's user id from the login proxy captured when the singleton was
                // constructed.
                loginProxy.FillUserId(req.tUserId);
                req.iTerminalType = 6;
                var msg = new TafReq();
                // Wraps the request for the revenueui service's getBannerResourceList function;
                // the reply goes to OnGetActiveBannerResourceAction through act.
                msg.Pack = Wup.WupHelper.MakeupPacket<ZENTERIX.BannerResourceListReq>(req, "revenueui", "getBannerResourceList");
                msg.act += this.OnGetActiveBannerResourceAction;
                NetImpl.Impl.NetRequest(msg);

                var log = new TafLog("req active banner resource", false);
                CommImpl.Impl.PostMessage(log);
            }
            catch (System.Exception ex)
            {
            }
        }

        private void OnGetActiveBannerResourceAction(Wup.UniPacket pack)
        {
            try
            {
                // A null packet, a decode that yields null, or a missing banner list leaves
                // BannerResMgr unchanged.
                if (pack == null) return;
                var rsp = Wup.WupHelper.PacketToResp<ZENTERIX.BannerResourceList>(pack);
                if (rsp == null || rsp.vBannerRsrc == null) return;

                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    try
                    {
                        // The resource list is handed over on the UI thread, so BannerResMgr is
                        // updated from that thread.
                        BannerResMgr.Instance().SetActiveBannerResource(rsp.vBannerRsrc);
                    }
                    catch (System.Exception ex)
                    {
                    }

                });

            }
            catch (System.Exception ex)
            {
            }
        }

        #region 缓存
        public List<BitmapImage> GetPropertyBannerBkImageFromCache(int propId)
        {
            try
            {
                // Each method in this region is a thin pass-through to BannerResMgr. The two image
                // getters log exceptions and return null.
                return BannerResMgr.Instance().GetPropertyBannerBkImage(propId);
            }
            catch (System.Exception ex)
            {
                var log = new TafLog(ex.Message, true);
                CommImpl.Impl.PostMessage(log);
            }

            return null;
        }

        public List<BitmapImage> GetActiveBannerBkImageFromCache(long bannerId)
        {
            try
            {
                return BannerResMgr.Instance().GetActiveBannerBkImage(bannerId);
            }
            catch (System.Exception ex)
            {
                var log = new TafLog(ex.Message, true);
                CommImpl.Impl.PostMessage(log);
            }

            return null;
        }

        public string GetActiveBannerLayout(long bannerId)
        {
            try
            {
                // Unlike the image getters, an exception here is not logged and the method returns
                // an empty string.
                return BannerResMgr.Instance().GetActiveLayout(bannerId);
            }
            catch (System.Exception ex)
            {
            }

            return "";
        }
        #endregion
        #region 清理数据
        /// <summary>
        /// Empties the queue under its lock, clears the layout's current effect if one is attached,
        /// then clears BannerResMgr's data. Callers in this class post it to the UI thread.
        /// </summary>
        public void CleanData()
        {
            try
            {
                lock (this.vWaitBanner)
                {
                    this.vWaitBanner.Clear();
                }

                if (topBannerLayout != null)
                {
                    topBannerLayout.CleanEffect();
                }

                BannerResMgr.Instance().CleanData();
            }
            catch (System.Exception ex)
            {
            }

        }
        #endregion
    }


}
