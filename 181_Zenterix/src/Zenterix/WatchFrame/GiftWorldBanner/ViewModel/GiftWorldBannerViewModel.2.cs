/*
 * Queues gift and activity banner broadcasts so they can be shown one at a time, and resolves
 * per-prop banner position and colour settings. The singleton's constructor parses a built-in XML
 * config on a thread-pool thread into vDefaultBannerCfgs. Push handlers decode Jce packets, append
 * to vWaitBanner under its lock, then ask topBannerLayout to refresh on the UI thread;
 * GetOneGiftWorldBannerData hands entries out in arrival order. DoStart clears queued items and
 * effects and requests the active banner resource list at most once per fifteen minutes, passing
 * the reply to BannerResMgr. Config lookups try cached per-prop config.xml files before the
 * built-in defaults.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Threading;
using ZENTERIX;
using Zenterix.MessageBus;
using Zenterix.MessageBus.CmdLog;
using Zenterix.MessageBus.CmdMsg;
using Zenterix.MessageBus.CmdNet;
using static Zenterix.MessageBus.CommImpl;
using Zenterix.Utility.DebugInfo;
using Zenterix.WatchFrame.GiftWorldBanner.Banner;
using Zenterix.WatchFrame.GiftWorldBanner.Banner.Func;
using Zenterix.WatchFrame.GiftWorldBanner.Effect;
using MsgBus;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Media.Imaging;
using System.Xml;
using System.Xml.Linq;
using Zenterix.Converter.Interface;
using Wup.Jce;

namespace Zenterix.WatchFrame.GiftWorldBanner.ViewModel
{
    /// <summary>
    /// One element of a banner config XML, read from the propid, top, left, color and nickcolor
    /// attributes; the colours are kept as raw strings.
    /// </summary>
    public class GiftBannerCfgItem
    {
        public int PropId { get; set; }
        public string NormalClr { get; set; } = "";
        public string NickClr { get; set; } = "";
        public int Top { get; set; }
        public int Left { get; set; }
    }

    /// <summary>
    /// Queue entry built from a gift broadcast packet; note that lTid is filled from the packet's
    /// lSid and lSid from its lSubSid.
    /// </summary>
    public class GiftWorldBannerModel
    {
        public int PropId { get; set; }
        public int PropCount { get; set; }
        public int PropGroup { get; set; }
        public string SenderNick { get; set; } = "";
        public string PresenterNick { get; set; } = "";
        public long lTid { get; set; }
        public long lSid { get; set; }
        public long lPid { get; set; }
        public NobleLevelInfo tNobleLevel { get; set; }
    }


    public class GiftWorldBannerViewModel : ViewModelBase
    {
        /// <summary>
        /// Set once by Instance under LockInstance.
        /// </summary>
        public static GiftWorldBannerViewModel _instance = null;

        private static Object LockInstance = new object();
        /// <summary>
        /// DateTime.Ticks of the last resource request; it starts at 0, so the first request always
        /// passes the fifteen-minute check.
        /// </summary>
        private long lLastReqTime;

        /// <summary>
        /// The config parse runs off the calling thread, so right after Instance returns
        /// vDefaultBannerCfgs may still be empty and default lookups then return null.
        /// </summary>
        private GiftWorldBannerViewModel()
        {
            try
            {
                ThreadPool.QueueUserWorkItem(
                    o =>
                    {
                        try
                        {
                            AnalysisWorldBannerConfig();

                            TafLog tl = new TafLog($"analysis world banner config ");
                            Impl.PostMessage(tl); 
                        }
                        catch (Exception ex)
                        {
                            TafLog tl = new TafLog(ex.Message, true);
                            Impl.PostMessage(tl);
                        }
                    }, this);
            }
            catch (Exception ex)
            {
                DebugView.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Assigned from outside; while it is null, broadcasts still queue but no refresh is
        /// triggered and CleanData skips effect cleanup.
        /// </summary>
        public Banner.TopBannerLayout topBannerLayout { get; set; }

        /// <summary>
        /// FIFO of mixed entries, either GiftWorldBannerModel or BannerNotice, so consumers must
        /// check the type; the list itself is the lock object.
        /// </summary>
        private List<Object> vWaitBanner { get; set; } = new List<object>();
        /// <summary>
        /// Cache of config items read from config.xml files, keyed by prop id, with the god variant
        /// kept separately so the two never overwrite each other.
        /// </summary>
        private Dictionary<int, GiftBannerCfgItem> vBannerConfigs { get; set; } = new Dictionary<int, GiftBannerCfgItem>();
        private Dictionary<int, GiftBannerCfgItem> vBannerGodConfigs { get; set; } = new Dictionary<int, GiftBannerCfgItem>();
        /// <summary>
        /// Built-in defaults, searched in order by GetBannerConfigByPropId when no cached file
        /// matches.
        /// </summary>
        private List<GiftBannerCfgItem> vDefaultBannerCfgs { get; set; } = new List<GiftBannerCfgItem>();


        /// <summary>
        /// Double-checked locking: the outer check avoids the lock once the instance exists, the
        /// inner one stops two threads that both saw null from creating two instances.
        /// </summary>
        public static GiftWorldBannerViewModel Instance()
        {
            if (_instance is null)
            {
                lock (LockInstance)
                {
                    if (_instance is null)
                    {
                        _instance = new GiftWorldBannerViewModel();
                    }
                }
            }
            return _instance;
        }

        /// <summary>
        /// Runs entirely on the UI thread; the queue is cleared before the resource request so
        /// nothing queued earlier survives the restart.
        /// </summary>
        internal void DoStart()
        {
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                try
                {
                    CleanData();
                    EffectViewModel.Instance().CleanData();
                    ReqGetActiveBannerResource();
                }
                catch
                {
                }
            });
        }

        internal void OnCallItemConsumTopNotify(long lUri, List<byte> vData)
        {
            try
            {
                // Repeats the filter check made in OnCallDoPush, so callers reaching this method
                // directly are filtered too.
                if (CenterInfo.Instance().bFilterVideoEffect)
                {
                    return;
                }

                JceInputStream jis = new JceInputStream(vData.ToArray());

                SendItemNoticeWordBroadcastPacket pack = new SendItemNoticeWordBroadcastPacket();
                pack.ReadFrom(jis);
                AddGiftWorldBannerData(pack);
            }
            catch
            {
            }
        }

        /// <summary>
        /// The notice is queued before logging, so a failure while formatting the log lines still
        /// leaves it queued for display.
        /// </summary>
        internal void OnCallItemBannerNotice(long lUri, List<byte> vData)
        {
            try
            {
                if (CenterInfo.Instance().bFilterVideoEffect)
                {
                    return;
                }

                JceInputStream jis = new JceInputStream(vData.ToArray());

                BannerNotice pack = new BannerNotice();
                pack.ReadFrom(jis);
                AddActiveBannerData(pack);

                TafLog tl = new TafLog(string.Format(
                "GiftWorldBannerViewModel ZENTERIX.SecPackType.kSecPackBannerNotice lBannerId={0}, lTid={1}, lSid={2}, lUid={3}", pack.lBannerId, pack.tChInfo.lTid, pack.tChInfo.lSid, pack.tChInfo.lUid));
                Impl.PostMessage(tl);

                // One log line per mParam key/value pair.
                for (int i = 0; i < pack.mParam.Count; i++)
                {
                    TafLog tll = new TafLog(string.Format("GiftWorldBannerViewModel mParam[{0}]={1} ", pack.mParam.ElementAt(i).Key, 
                        pack.mParam.ElementAt(i).Value));
                    Impl.PostMessage(tll);
                }
            }
            catch (Exception ex)
            {
            }
        }


        #region 加载 世界Banner 配置文件

        /// <summary>
        /// Writes the embedded resource string into a memory stream with StreamWriter, rewinds it
        /// and parses it as XML. Every child of the root must have all five attributes; a missing
        /// one or a non-numeric propid, top or left throws, ends the loop, and keeps only the items
        /// added before it.
        /// </summary>
        private void AnalysisWorldBannerConfig()
        {
            try
            {
                using (MemoryStream localMemStream = new MemoryStream())
                {
                    using (StreamWriter localMemWriter = new StreamWriter(localMemStream))
                    {
                        localMemWriter.Write(Resources.giftWorldBannerRes.gift_banner_cfg);
                        localMemWriter.Flush();
                        // An empty resource leaves the stream empty, and the method returns with
                        // no defaults.
                        if (localMemStream.Length <= 0)
                        {
                            return;
                        }


                        // Writing leaves the position at the end; without rewinding,
                        // XDocument.Load would read nothing.
                        localMemStream.Seek(0, SeekOrigin.Begin);

                        var setting = XDocument.Load(new StreamReader(localMemStream));
                        foreach (var ele in setting.Root.Elements())
                        {
                            GiftBannerCfgItem item = new GiftBannerCfgItem();
                            item.PropId = int.Parse(ele.Attribute("propid").Value.ToString());
                            item.Top = int.Parse(ele.Attribute("top").Value.ToString());
                            item.Left = int.Parse(ele.Attribute("left").Value.ToString());
                            item.NormalClr = ele.Attribute("color").Value.ToString();
                            item.NickClr = ele.Attribute("nickcolor").Value.ToString();
                            vDefaultBannerCfgs.Add(item);
                        }
                    }
                }
                
            }
            catch (Exception ex)
            {
                TafLog tl = new TafLog(ex.Message, true);
                Impl.PostMessage(tl);
            }
        }

        /// <summary>
        /// The queue is capped at 200 entries: with 200 already waiting, a 201st gift broadcast is
        /// dropped, but the layout refresh and the log below still run.
        /// </summary>
        private void AddGiftWorldBannerData(SendItemNoticeWordBroadcastPacket pack)
        {
            try
            {
                if (pack == null)
                {
                    return;
                }
                lock (vWaitBanner)
                {
                    if (vWaitBanner.Count < 200)
                    {
                        GiftWorldBannerModel model = new GiftWorldBannerModel();
                        model.PropId = pack.iItemType;
                        model.SenderNick = pack.sSenderNick;
                        model.PresenterNick = pack.sPresenterNick;
                        model.PropCount = pack.iItemCount;
                        model.PropGroup = pack.iItemGroup;
                        model.lSid = pack.lSubSid;
                        model.lTid = pack.lSid;
                        model.lPid = pack.lPresenterUid;
                        model.tNobleLevel = pack.tNobleLevel;
                        vWaitBanner.Add(model);
                    }
                }
                UpdateBannerLayout();

                // For a noble level with the hide-name-card attribute, the package MD5 is looked
                // up first as an eBanner resource, then as an eChannelBanner resource if that
                // gives nothing; the result is only written to the log here.
                var isExClu = pack.tNobleLevel != null && pack.tNobleLevel.iAttrType == (int)ENobleAttrType.eAttrHideNameCard ;

                string bannerJsonMd5 = "";

                if (isExClu)
                {
                    bannerJsonMd5 = PropertyImpl.GetPropertyPackageMd5ById((int)EPropertyResType.eBanner, pack.iItemType);
                }

                if (string.IsNullOrEmpty(bannerJsonMd5))
                {
                    bannerJsonMd5 = PropertyImpl.GetPropertyPackageMd5ById((int)EPropertyResType.eChannelBanner, pack.iItemType);
                }

                TafLog tl = new TafLog(string.Format("iItemType={0},sSenderNick={1},sPresenterNick{2},iItemCount={3},iItemGroup={4}, res:{5}", pack.iItemType, pack.sSenderNick, pack.sPresenterNick, pack.iItemCount, pack.iItemGroup, bannerJsonMd5));
                Impl.PostMessage(tl);
            }
            catch (Exception ex)
            {
                TafLog tl = new TafLog(ex.Message, true);
                Impl.PostMessage(tl);
            }
        }

        /// <summary>
        /// Unlike gift broadcasts, activity notices are not capped at 200 and are not checked for
        /// null.
        /// </summary>
        private void AddActiveBannerData(BannerNotice pack)
        {
            try
            {
                lock (vWaitBanner)
                {
                    vWaitBanner.Add(pack);
                }
                UpdateBannerLayout();
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Called from push handlers that may run off the UI thread, so the layout update is
        /// marshalled onto the dispatcher; with no layout set, queued entries wait.
        /// </summary>
        private void UpdateBannerLayout()
        {
            try
            {
                if (topBannerLayout is null)
                {
                    return;
                }

                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    try
                    {
                        topBannerLayout.UpdateTopBannerLayout();
                    }
                    catch (Exception ex)
                    {
                    }
                });
            }
            catch (Exception ex)
            {
            }
        }



        #endregion


        #region 信息通过 接口


        /// <summary>
        /// Lookup order: cached or on-disk config.xml first, then the first default whose PropId
        /// matches; null if neither has the prop.
        /// </summary>
        public GiftBannerCfgItem GetBannerConfigByPropId(int propid, bool bIsGod)
        {
            try
            {
                //从服务器取
                GiftBannerCfgItem item = GetBannerConfigByPropIdFromServer(propid, bIsGod);
                if (item != null)
                {
                    return item;
                }

                if (vDefaultBannerCfgs is null)
                {
                    return null;
                }

                foreach (var c in vDefaultBannerCfgs)
                {
                    if (c.PropId == propid)
                    {
                        return c; 
                    }
                }
                return null;
            }
            catch (Exception ex)
            {
                TafLog tl = new TafLog(ex.Message, true);
                Impl.PostMessage(tl);
            }
            return null;
        }



        /// <summary>
        /// A dictionary hit returns at once. Otherwise the god path is tried first and, if empty,
        /// the normal path is used with bNeedSave false, so a normal config is never cached under
        /// the god key. Example: bIsGod true, propid 5, no god cache path but a normal one exists:
        /// the normal config.xml is read and its item returned, but vBannerGodConfigs stays without
        /// key 5, so the next call reads the file again.
        /// </summary>
        private GiftBannerCfgItem GetBannerConfigByPropIdFromServer(int propid, bool bIsGod)
        {
            try
            {
                if ( bIsGod)
                {
                    if (vBannerGodConfigs is null)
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
                    if (vBannerConfigs is null)
                    {
                        return null;
                    }
                    if (vBannerConfigs.ContainsKey(propid))
                    {
                        return vBannerConfigs[propid];
                    }
                }

                bool bNeedSave = true;
                string sPath = "";
                if (bIsGod)
                {
                    sPath = BannerResMgr.Instance().GetWorldBannerGodCachePath(propid);
                    if (string.IsNullOrEmpty(sPath))
                    {
                        sPath = BannerResMgr.Instance().GetWorldBannerCachePath(propid);
                        bNeedSave = false;
                    }
                }
                else
                {
                    sPath = BannerResMgr.Instance().GetWorldBannerCachePath(propid);
                }

                if(string.IsNullOrEmpty(sPath))
                {
                    return null;
                }

                    // A missing file returns null without caching, so the file is checked again on
                    // every later call.
                    string sFile = System.IO.Path.Combine(sPath, "config.xml");
                    if (!System.IO.File.Exists(sFile))
                    { 
                        return null;
                    }

                    XDocument setting;
                    // The XML is read with DTD processing prohibited and no resolver, so no
                    // external entities or documents are loaded.
                    using (XmlReader reader = XmlReader.Create(sFile, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }))
                    {
                        setting = XDocument.Load(reader);
                    }
                    // Elements are parsed in order until propid matches; a malformed element
                    // before the match throws, is logged, and the method returns null.
                    foreach (var ele in setting.Root.Elements())
                    {
                        GiftBannerCfgItem item = new GiftBannerCfgItem();
                        item.PropId = int.Parse(ele.Attribute("propid").Value.ToString());
                        item.Top = int.Parse(ele.Attribute("top").Value.ToString());
                        item.Left = int.Parse(ele.Attribute("left").Value.ToString());
                        item.NormalClr = ele.Attribute("color").Value.ToString();
                        item.NickClr = ele.Attribute("nickcolor").Value.ToString();

                        if (propid == item.PropId)
                        {
                            if (bNeedSave)
                            {
                                if (bIsGod)
                                {
                                    vBannerGodConfigs.Add(propid, item);
                                }
                                else
                                {
                                    vBannerConfigs.Add(propid, item);
                                }
                            }
                            return item;
                        }
                    }
                

            }
            catch (Exception ex)
            {
                TafLog tl = new TafLog(ex.Message, true);
                Impl.PostMessage(tl);
            }
            return null;
        }


        //启动一个线程定时取显示，每次显示一个，如果成功，则取下一个显示，否则继续取
        public Object GetOneGiftWorldBannerData()
        {
            // Returns either a GiftWorldBannerModel or a BannerNotice, or null when the queue is
            // empty; the head is read and removed under the same lock so two callers cannot take
            // the same entry.
            try
            {
                if (vWaitBanner is null ||
                    vWaitBanner.Count == 0)
                {
                    return null;
                }

                lock (vWaitBanner)
                {
                    var model = vWaitBanner.ElementAt(0);
                    vWaitBanner.RemoveAt(0);
                    return model;
                }
            }
            catch (Exception ex)
            {
                TafLog tl = new TafLog(ex.Message, true);
                Impl.PostMessage(tl);
            }
            return null;
        }


        #endregion



        #region 活动Banner资源 get display

        /// <summary>
        /// DateTime ticks are 100 ns, so 9,000,000,000 ticks equal 900 seconds. lLastReqTime is set
        /// before sending, so even a request that fails blocks retries for that window.
        /// </summary>
        private void ReqGetActiveBannerResource()
        {
            try
            {
                if ((DateTime.Now.Ticks - lLastReqTime) < 9000000000)
                {//大于15分钟在请求
                    return;
                }

                lLastReqTime = DateTime.Now.Ticks;

                BannerResourceListReq request = new BannerResourceListReq();
                request.tUserId = CenterInfo.Instance().UserId();
                request.iTerminalType = (int)ETerminalType.TERM_HUYAPC;

                TafReq tr = new TafReq();
                tr.Pack =Wup.WupHelper.MakeupPacket(request, "revenueui", "getBannerResourceList");
                // The reply arrives through the act callback, handled by
                // OnGetActiveBannerResourceAction.
                tr.act += OnGetActiveBannerResourceAction;

                NetImpl.Impl.NetRequest(tr);

                TafLog tl = new TafLog("req active banner resource");
                Impl.PostMessage(tl);
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// A null packet, null response or null resource list is ignored; a valid list is handed to
        /// BannerResMgr on the UI thread.
        /// </summary>
        private void OnGetActiveBannerResourceAction(Wup.UniPacket pack)
        {
            try
            {
                if (pack is null)
                { 
                    return;
                }

                var rsp = Wup.WupHelper.PacketToResp<ZENTERIX.BannerResourceList>(pack);
                if (rsp is null ||
                    rsp.vBannerRsrc is null)
                {
                    return;
                }
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    try
                    {
                        BannerResMgr.Instance().SetActiveBannerResource(rsp.vBannerRsrc);
                    }
                    catch (Exception ex)
                    {
                    }
                });
            }
            catch (Exception ex)
            {
            }
    
        }


        /// <summary>
        /// Thin wrapper: errors from BannerResMgr are logged and turned into null.
        /// </summary>
        public List<BitmapImage> GetPropertyBannerBkImageFromCache(int propId, bool bIsGod)
        {
            try
            {
                return BannerResMgr.Instance().GetPropertyBannerBkImage(propId, bIsGod);
            }
            catch (Exception ex)
            {
                TafLog tl = new TafLog(ex.Message, true);
                Impl.PostMessage(tl);
            }
            return null;
        }

        public List<BitmapImage> GetActiveBannerBkImageFromCache(long bannerId)
        {
            try
            {
                return BannerResMgr.Instance().GetActiveBannerBkImage(bannerId);
            }
            catch (Exception ex)
            {
                TafLog tl = new TafLog(ex.Message, true);
                Impl.PostMessage(tl);
            }
            return null;
        }

        /// <summary>
        /// Returns an empty string on error, without logging.
        /// </summary>
        public string GetActiveBannerLayout(long bannerId)
        {
            try
            {
                return BannerResMgr.Instance().GetActiveLayout(bannerId);
            }
            catch (Exception ex)
            {
            }
            return "";
        }

        #endregion


        /// <summary>
        /// Clears the queue, then the layout's effects if a layout is set, then BannerResMgr's
        /// data; each step runs inside one try, so an exception in an earlier step skips the later
        /// ones.
        /// </summary>
        public void CleanData()
        {
            try
            {
                lock (vWaitBanner)
                {
                    vWaitBanner.Clear();
                }

                if (topBannerLayout != null)
                {
                    topBannerLayout.CleanEffect();
                }
                BannerResMgr.Instance().CleanData();
            }
            catch (Exception ex)
            {
            }
        }
    }
}
