/*
 * Queues gift and activity banners received from pushes and serves them one at a time to the top
 * banner layout, together with per-item position and colour configuration and background images.
 * Push handlers decode Jce bytes into a packet and append a GiftWorldBannerModel or BannerNotice
 * to the shared vWaitBanner list under its lock. They then post a UI-thread refresh to
 * topBannerLayout, whose entries come out in arrival order through GetOneGiftWorldBannerData.
 * Configuration comes first from config.xml files in banner cache folders, memoised in four
 * dictionaries by update and noble variant, and otherwise from an embedded XML resource parsed on
 * a pool thread at construction. DoStart clears queued state and asks the server for activity
 * banner resources at most once every fifteen minutes.
 */
using System;
using System.Collections.Generic;
using GalaSoft.MvvmLight;
using System.Threading;
using Wup.Jce;
using Zenterix.MessageBus.CmdLog;
using System.IO;
using static Zenterix.MessageBus.CommImpl;
using System.Linq;
using System.Xml.Linq;
using GalaSoft.MvvmLight.Command;
using Zenterix.Utility.DebugInfo;
using System.Windows.Media.Imaging;
using Zenterix.WatchFrame.GiftWorldBanner.Banner;
using Zenterix.WatchFrame.GiftWorldBanner.Banner.Func;
using Zenterix.MessageBus.CmdNet;
using Zenterix.Converter.Interface;
using Zenterix.WatchFrame.GiftWorldBanner.Resources;
using GalaSoft.MvvmLight.Threading;
using Wup;
using Zenterix.MsgBus;
using TafReq = Zenterix.MessageBus.CmdNet.TafReq;
namespace Zenterix.WatchFrame.GiftWorldBanner.ViewModel
{
    /// <summary>
    /// One banner layout entry read from an XML element's propid, top, left, color and nickcolor
    /// attributes; the colours stay as the attribute text.
    /// </summary>
    public class GiftBannerCfgItem
    {
        public GiftBannerCfgItem()
        {
        }
        public Int32 PropId { get; set; }
        public Int32 Top { get; set; }
        public Int32 Left { get; set; }
        public string NormalClr { get; set; } = "";
        public string NickClr { get; set; } = "";
    }

    public partial class GiftWorldBannerModel
    {
        /// <summary>
        /// Queued gift banner built in AddGiftWorldBannerData from a broadcast packet; lTid is
        /// filled from the packet's lSid and lSid from its lSubSid. bUpdateState marks an upgrade
        /// broadcast, and such entries are never removed when duplicates are collapsed.
        /// </summary>
        public GiftWorldBannerModel()
        {
        }
        public Int32 PropId { set; get; }
        public Int32 PropCount { set; get; }
        public Int32 PropGroup { set; get; }
        public Int64 lTid { set; get; }
        public Int64 lSid { set; get; }
        public Int64 lPid { set; get; }
        public Int64 lSenderId { set; get; }
        public string SenderNick { set; get; } = "";
        public string PresenterNick { set; get; } = "";
        public Boolean bCanJump { set; get; }
        public Boolean bUpdateState { set; get; }
        public ZENTERIX.NobleLevelInfo tNobleLevel { set; get; }
    }

    public partial class GiftWorldBannerViewModel : ViewModelBase
    {
        /// <summary>
        /// kNobleAttrTypeKing is compared with the packet's noble iAttrType to choose the god
        /// package; the two package-type constants are passed to PropertyImpl as ints.
        /// </summary>
        private const int kNobleAttrTypeKing = 66;
        private const EConverterUpdateType kPackageTypeGod = (EConverterUpdateType)4;
        private const EConverterUpdateType kPackageTypeNormal = (EConverterUpdateType)3;

        //单例
        private object lockObj = new object();
        public static GiftWorldBannerViewModel _instance = null;
        private static object LockInstance = new object(); 
        /// <summary>
        /// Notified by UpdateBannerLayout after each enqueue and cleaned by CleanData; while it is
        /// null, banners still queue but no refresh is posted.
        /// </summary>
        public Banner.TopBannerLayout topBannerLayout { get; set; }
        /// <summary>
        /// Double-checked locking: the outer check skips the lock once the instance exists, and the
        /// inner check stops two threads that both passed the outer check from each building an
        /// instance.
        /// </summary>
        public static GiftWorldBannerViewModel Instance()
        {
            if (_instance == null)
            {
                lock (LockInstance)
                {
                    if (_instance == null)
                    {
                        _instance = new GiftWorldBannerViewModel();
                    }
                }
            }
            return _instance;
        }

        /// <summary>
        /// FIFO of pending banners holding GiftWorldBannerModel and BannerNotice objects, and also
        /// the lock object for every change to itself. Only gift entries are refused at 200
        /// waiting; BannerNotice entries are appended without a limit.
        /// </summary>
        private List<object> vWaitBanner { set; get; } = new List<object>();

        /// <summary>
        /// Memoised configs read from cache-folder config.xml files, keyed by prop id; the four
        /// dictionaries split normal and god variants, each with an update-folder variant.
        /// CleanData does not clear them, so a config found once is reused for the rest of the
        /// session.
        /// </summary>
        private Dictionary<int, GiftBannerCfgItem> vBannerConfigs { set; get; } = new Dictionary<int, GiftBannerCfgItem>();

        private Dictionary<int, GiftBannerCfgItem> vUpdateBannerConfigs { set; get; } = new Dictionary<int, GiftBannerCfgItem>();

        private Dictionary<int, GiftBannerCfgItem> vBannerGodConfigs { set; get; } = new Dictionary<int, GiftBannerCfgItem>();

        private Dictionary<int, GiftBannerCfgItem> vUpdateBannerGodConfigs { set; get; } = new Dictionary<int, GiftBannerCfgItem>();

        /// <summary>
        /// Defaults parsed from the embedded resource, kept in file order; lookups take the first
        /// entry with a matching PropId.
        /// </summary>
        private List<GiftBannerCfgItem> vDefaultBannerCfgs { set; get; } = new List<GiftBannerCfgItem>();

        /// <summary>
        /// Parsing runs on a thread-pool thread, so the constructor returns before
        /// vDefaultBannerCfgs is filled, and a lookup made right after creation may find no
        /// default. Parsing errors are logged inside AnalysisWorldBannerConfig, and a log command
        /// is posted once it returns.
        /// </summary>
        private GiftWorldBannerViewModel()
        {
            try
            {
                //从资源中初始化config
                ThreadPool.QueueUserWorkItem(new Action<Object>((object o) =>
                {
                    try
                    {
                        AnalysisWorldBannerConfig();
                        var cmd = new TafLog("analysis world banner config ", false);
                        Impl.PostMessage(cmd);
                    }
                    catch (Exception e)
                    {
                        var cmd = new TafLog(e.Message, true);
                        Impl.PostMessage(cmd);
                    }
                }).Invoke, this);
            }
            catch (Exception e)
            {
                DebugView.WriteLine(e.Message);
            }
        }

        /// <summary>
        /// Tick time of the last resource request; its starting value of zero means the first
        /// ReqGetActiveBannerResource call is never throttled.
        /// </summary>
        long lLastReqTime = 0;

        /// <summary>
        /// Runs on the UI thread, where the queue and resource caches are cleared before resources
        /// are requested again.
        /// </summary>
        internal void DoStart()
        {
            DispatcherHelper.CheckBeginInvokeOnUI(delegate
            {
                try
                {
                    CleanData();
                    //获取服务器活动横幅数据
                    ReqGetActiveBannerResource();
                }
                catch
                {

                }
            });
        }

        /// <summary>
        /// The payload is Jce-encoded and ReadFrom fills the broadcast packet; any decoding error
        /// is swallowed, so that banner is simply dropped.
        /// </summary>
        internal void OnCallItemConsumTopNotify(long lUri, List<byte> vData)
        {
            try
            {
                if (global::MsgBus.CenterInfo.Instance().bFilterVideoEffect)
                {
                    return;
                }

                var jis = new JceInputStream(vData.ToArray());
                var resp = new ZENTERIX.SendItemNoticeWordBroadcastPacket();
                resp.ReadFrom(jis);

                AddGiftWorldBannerData(resp);
            }
            catch
            { }
        }

        internal void OnCallItemBannerNotice(long lUri, List<byte> vData)
        {
            try
            {
                if (global::MsgBus.CenterInfo.Instance().bFilterVideoEffect)
                {
                    return;
                }

                var jis = new JceInputStream(vData.ToArray());
                BannerNotice resq = new BannerNotice();
                resq.ReadFrom(jis);

                // The banner is queued before the log lines are built, so a failure while
                // formatting them still leaves it queued.
                AddActiveBannerData(resq);

                TafLog cmd = new TafLog(string.Format("GiftWorldBannerViewModel ZENTERIX.SecPackType.kSecPackBannerNotice lBannerId={0}, lTid={1}, lSid={2}, lUid={3}", resq.lBannerId, resq.tChInfo.lTid, resq.tChInfo.lSid, resq.tChInfo.lUid), false);
                Impl.PostMessage(cmd);
                // Posts one log line per mParam entry, in the dictionary's enumeration order.
                for (int i = 0; i < resq.mParam.Count; ++i)
                {
                    TafLog cmd1 = new TafLog(string.Format("GiftWorldBannerViewModel mParam[{0}]={1} ", resq.mParam.ElementAt(i).Key, resq.mParam.ElementAt(i).Value), false);
                    Impl.PostMessage(cmd1);

                }
            }
            catch (Exception)
            {
            }
        }
        //解析横幅配置文件
        private void AnalysisWorldBannerConfig()
        {
            try
            {
                // The embedded resource is a string, so it is written into a MemoryStream through
                // a StreamWriter, flushed so the bytes reach the stream, and rewound before
                // XDocument reads it. An empty resource gives a zero-length stream and no
                // defaults.
                using (MemoryStream stream = new MemoryStream())
                {
                    using (StreamWriter writer = new StreamWriter(stream))
                    {
                        writer.Write(giftWorldBannerRes.gift_banner_cfg);
                        writer.Flush();

                        if (stream.Length <= 0)
                        {
                            return;
                        }

                        stream.Seek(0, System.IO.SeekOrigin.Begin);
                        XDocument doc = XDocument.Load(new StreamReader(stream));

                        IEnumerable<XElement> objs = doc.Root.Elements();

                        /*解析xml数据到GiftBannerCfgItem对象*/
                        foreach (XElement obj in objs)
                        {
                            // Every child of the root must carry all five attributes, with integer
                            // propid, top and left. A missing attribute or a bad number throws and
                            // is logged, leaving only the entries parsed before it.
                            var model = new GiftBannerCfgItem();
                            model.PropId = int.Parse(obj.Attribute("propid").Value.ToString());
                            model.Top = int.Parse(obj.Attribute("top").Value.ToString());
                            model.Left = int.Parse(obj.Attribute("left").Value.ToString());
                            model.NormalClr = obj.Attribute("color").Value.ToString();
                            model.NickClr = obj.Attribute("nickcolor").Value.ToString();
                            vDefaultBannerCfgs.Add(model);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                var cmd = new TafLog(e.Message, true);
                Impl.PostMessage(cmd);
            }
        }

        //添加世界横幅数据
        private void AddGiftWorldBannerData(ZENTERIX.SendItemNoticeWordBroadcastPacket pack)
        {
            try
            {
                if (pack == null)
                {
                    return ;
                }
                // Whether this item type supports upgrades decides whether duplicate collapsing
                // applies at all.
                bool bIsPropUpdate = PropertyImpl.IsPropertyCanUpdate(pack.iItemType);

                bool bIsAdd = true;
                lock (vWaitBanner)
                {
                    try
                    {
                        // updateCount starts at 1 to count the incoming packet itself. Each queued
                        // gift model with the same item type, sender, presenter and count adds
                        // one, and those not in update state are marked for removal. Example: with
                        // iUpdatePropBannerWaitNum 2 and matching non-upgrade entries at indices 3
                        // and 7, updateCount reaches 3, which exceeds 2. Both entries are removed,
                        // and the new packet is queued only if its iUpgradeLevel is above 0.
                        int updateCount = 1;
                        var removeList = new List<int> { };
                        if (bIsPropUpdate && Zenterix.MsgBus.CenterInfo.Instance.iUpdatePropBannerWaitNum > 0)
                        {
                            //找到已被插入的道具，缩减横幅数据
                            for (int i = 0; i < vWaitBanner.Count; ++i)
                            {
                                if (vWaitBanner[i].GetType() == typeof(GiftWorldBannerModel))
                                {
                                    var vtax = (vWaitBanner[i] as GiftWorldBannerModel);
                                    if (vtax != null)
                                    {
                                        if (vtax.PropId == pack.iItemType &&
                                            vtax.lSenderId == pack.lSenderUid &&
                                            vtax.lPid == pack.lPresenterUid &&
                                            vtax.PropCount == pack.iItemCount)
                                        {
                                            updateCount++;
                                            if (vtax.bUpdateState == false)
                                            {
                                                removeList.Add(i);
                                            }
                                        }
                                    }
                                }
                            }

                            if (updateCount > Zenterix.MsgBus.CenterInfo.Instance.iUpdatePropBannerWaitNum
                                && removeList.Count > 0)
                            {
                                // Once the limit is passed, a plain repeat is dropped along with
                                // the matched entries, while an upgrade broadcast takes their
                                // place.
                                bIsAdd = pack.iUpgradeLevel > 0;

                                //正序删除会有问题，倒序删
                                for (int i = removeList.Count - 1; i >= 0; --i)
                                {
                                    // removeList is in ascending index order, so removing from its
                                    // end keeps the indices still waiting for removal valid.
                                    vWaitBanner.RemoveAt(removeList[i]);
                                }
                            }
                            else
                            {
                                // Without collapsing, new entries are refused once 200 are
                                // waiting, counting banners of both types.
                                bIsAdd = vWaitBanner.Count < 200;
                            }
                        }
                        else
                        {
                            bIsAdd = vWaitBanner.Count < 200;
                        }

                        if (bIsAdd)
                        {

                            var model = new GiftWorldBannerModel();
                            model.PropId = pack.iItemType;
                            model.SenderNick = pack.sSenderNick;
                            model.PresenterNick = pack.sPresenterNick;
                            model.PropCount = pack.iItemCount;
                            model.PropGroup = pack.iItemGroup;
                            model.lSid = pack.lSubSid;
                            model.lTid = pack.lSid;
                            model.lPid = pack.lPresenterUid;
                            model.tNobleLevel = pack.tNobleLevel;
                            model.lSenderId = pack.lSenderUid;
                            model.bCanJump = (pack.iJumpType > 0);
                            // Marking upgrade entries keeps them out of removeList in later
                            // duplicate passes.
                            model.bUpdateState = bIsPropUpdate && (pack.iUpgradeLevel > 0);
                            vWaitBanner.Add(model);
                        }
                    }
                    catch
                    {

                    }
                }

                // The refresh is posted whether or not the packet was queued.
                UpdateBannerLayout();

                // The package md5 is looked up only for the log line. The god package is tried
                // first for a noble whose attribute type is kNobleAttrTypeKing, and the normal
                // package is used when that yields nothing.
                var bIsGod = (pack.tNobleLevel != null && kNobleAttrTypeKing == pack.tNobleLevel.iAttrType);
                var packageMd5 = "";

                if (bIsGod)
                {
                    packageMd5 = PropertyImpl.GetPropertyPackageMd5ById((int)kPackageTypeGod, pack.iItemType);
                }
                if (string.IsNullOrEmpty(packageMd5))
                {
                    packageMd5 = PropertyImpl.GetPropertyPackageMd5ById((int)kPackageTypeNormal, pack.iItemType);
                }

                var cmd = new TafLog(string.Format("iItemType={0},Sender={1},Pid:{2},iItemCount={3},iItemGroup={4},iJumpType={5},CanUpdate:{6},iUpgradeLevel={7},sSenderNick={8},sPresenterNick={9},bAdd:{10} ,res:{11}", pack.iItemType, pack.lSenderUid, pack.lPresenterUid, pack.iItemCount, pack.iItemGroup, pack.iJumpType, bIsPropUpdate, pack.iUpgradeLevel, pack.sSenderNick, pack.sPresenterNick, bIsAdd, packageMd5), false);
                Impl.PostMessage(cmd);
            }
            catch (Exception e)
            {
                var cmd = new TafLog(e.Message, true);
                Impl.PostMessage(cmd);
            }
        }

        //添加互动活动横幅数据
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
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Runs UpdateTopBannerLayout through the UI dispatcher and does nothing while
        /// topBannerLayout is null; errors on either thread are swallowed.
        /// </summary>
        private void UpdateBannerLayout()
        {
            try
            {
                if (topBannerLayout != null)
                {
                    DispatcherHelper.CheckBeginInvokeOnUI(delegate
                    {
                        try
                        {
                            topBannerLayout.UpdateTopBannerLayout();
                        }
                        catch (Exception e)
                        {

                        }
                    });
                }
            }
            catch (Exception e)
            {

            }
        }

        /// <summary>
        /// Cache-folder configuration wins over the embedded defaults. Among the defaults the first
        /// entry with the prop id is used, and null means neither source has a configuration or
        /// both lookups failed.
        /// </summary>
        public GiftBannerCfgItem GetBannerConfigByPropId(int propid,bool bIsGod,bool bUpdate)
        {
            try
            {

                var serverCfg = GetBannerConfigByPropIdFromServer(propid,bIsGod,bUpdate);
                if (serverCfg!=null)
                {
                    return serverCfg;
                }

                if (vDefaultBannerCfgs == null)
                {
                    return null;
                }

                //获取自定义的横幅显示配置
                foreach (GiftBannerCfgItem cfg in vDefaultBannerCfgs)
                {
                    if (cfg.PropId == propid)
                    {
                        return cfg;
                    }
                }
            }
            catch (Exception e)
            {
                var cmd = new TafLog(e.Message, true);
                Impl.PostMessage(cmd);
            }

            return null;
        }

        /// <summary>
        /// First consults the dictionary for the (bUpdate, bIsGod) variant. On a miss it resolves
        /// the item's cache folder from BannerResMgr, reads config.xml there, returns the element
        /// whose propid matches and caches it. It returns null when the folder, the file or the
        /// element is missing.
        /// </summary>
        private GiftBannerCfgItem GetBannerConfigByPropIdFromServer(int propid, bool bIsGod, bool bUpdate)
        {
            try
            {
                if (bUpdate)
                {
                    if (bIsGod)
                    {
                        if (vUpdateBannerGodConfigs == null)
                        {
                            return null;
                        }

                        if (vUpdateBannerGodConfigs.ContainsKey(propid))
                        {
                            return vUpdateBannerGodConfigs[propid];
                        }
                    }
                    else
                    {
                        if (vUpdateBannerConfigs == null)
                        {
                            return null;
                        }

                        if (vUpdateBannerConfigs.ContainsKey(propid))
                        {
                            return vUpdateBannerConfigs[propid];
                        }
                    }
                }
                else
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
                }

                bool bSave = true;
                var path = "";

                // An update lookup uses the update subfolder of the item's cache folder. If that
                // folder is absent, the call falls back to the non-update lookup for the same
                // variant, whose result is cached in the non-update dictionary.
                if (bUpdate)
                {
                    if (bIsGod)
                    {
                        path = BannerResMgr.Instance().GetWorldBannerGodCachePath(propid);
                        if (!string.IsNullOrEmpty(path))
                        {
                            path = Path.Combine(path, BannerResMgr.kBannerUpdateFolderName);
                        }

                        if (string.IsNullOrEmpty(path) || !Directory.Exists(path))
                        {
                            return GetBannerConfigByPropIdFromServer(propid, bIsGod, false);
                        }
                    }
                    else
                    {
                        path = BannerResMgr.Instance().GetWorldBannerCachePath(propid);
                        if (!string.IsNullOrEmpty(path))
                        {
                            path =  Path.Combine(path, BannerResMgr.kBannerUpdateFolderName);
                        }

                        if (string.IsNullOrEmpty(path) || !Directory.Exists(path))
                        {
                            return GetBannerConfigByPropIdFromServer(propid, bIsGod, false);
                        }
                    }
                }
                else
                {
                    // If the item has no god cache folder, the normal folder is read instead and
                    // bSave is cleared. The config found that way is cached nowhere, so each such
                    // call resolves the folder and reads the file again.
                    if (bIsGod)
                    {
                        path = BannerResMgr.Instance().GetWorldBannerGodCachePath(propid);
                        if (string.IsNullOrEmpty(path))
                        {
                            bSave = false;
                            path = BannerResMgr.Instance().GetWorldBannerCachePath(propid);
                        }
                    }
                    else
                    {
                        path = BannerResMgr.Instance().GetWorldBannerCachePath(propid);
                    }
                }
                if (string.IsNullOrEmpty(path))
                {
                    return null;
                }

                var cfgPath = System.IO.Path.Combine(path, "config.xml");
                if (!System.IO.File.Exists(cfgPath))
                {
                    return null;
                }

                /*获取xml数据*/
                XDocument doc = XDocument.Load(cfgPath);

                IEnumerable<XElement> objs = doc.Root.Elements();

                /*解析xml数据到GiftBannerCfgItem对象*/
                foreach (XElement obj in objs)
                {
                    var model = new GiftBannerCfgItem();
                    model.PropId = int.Parse(obj.Attribute("propid").Value.ToString());
                    model.Top = int.Parse(obj.Attribute("top").Value.ToString());
                    model.Left = int.Parse(obj.Attribute("left").Value.ToString());
                    model.NormalClr = obj.Attribute("color").Value.ToString();
                    model.NickClr = obj.Attribute("nickcolor").Value.ToString();

                    // Every element up to the match is fully parsed, so a malformed element ahead
                    // of it throws and the lookup returns null after logging.
                    if (propid == model.PropId)
                    {
                        if (bSave)
                        {
                            if (bUpdate)
                            {
                                if (bIsGod)
                                {
                                    vUpdateBannerGodConfigs.Add(propid, model);
                                }
                                else
                                {
                                    vUpdateBannerConfigs.Add(propid, model);
                                }
                            }
                            else
                            {
                                if (bIsGod)
                                {
                                    vBannerGodConfigs.Add(propid, model);
                                }
                                else
                                {
                                    vBannerConfigs.Add(propid, model);
                                }
                            }
                        }

                        return model;
                    }
                }
            }
            catch (Exception e)
            {
                var cmd = new TafLog(e.Message, true);
                Impl.PostMessage(cmd);
            }

            return null;
        }

        //获取道具横幅数据
        public object GetOneGiftWorldBannerData()
        {
            // Removes and returns the oldest queued entry, which is either a GiftWorldBannerModel
            // or a BannerNotice, so callers must check its type; null means the queue is empty.
            try
            {
                if (vWaitBanner == null || vWaitBanner.Count == 0)
                {
                    return null;
                }
                else
                {
                    lock (vWaitBanner)
                    {
                        var banner = vWaitBanner.ElementAt(0);
                        vWaitBanner.RemoveAt(0);

                        return banner;
                    }
                }
            }
            catch (Exception e)
            {
                TafLog cmd = new TafLog(e.Message, true);
                Impl.PostMessage(cmd);
            }
            return null;
        }

        //获取世界横幅互动活动资源
        private void ReqGetActiveBannerResource()
        {
            try
            {
                // DateTime ticks are 100 ns, so 9,000,000,000 ticks is 900 seconds. Requests
                // within fifteen minutes of the previous one are skipped, even across DoStart
                // calls.
                if (DateTime.Now.Ticks - lLastReqTime < 9000000000)
                {
                    return;
                }

                // The timestamp is set before sending, so a failed request still blocks retries
                // for the same interval.
                lLastReqTime = DateTime.Now.Ticks;
                var st = new ZENTERIX.BannerResourceListReq();
                st.tUserId = Zenterix.MsgBus.CenterInfo.Instance.UserId(false);
                st.iTerminalType = 6;

                // The reply is delivered to OnGetActiveBannerResourceAction through the task's act
                // event.
                var task = new TafReq();
                task.Pack = Wup.WupHelper.MakeupPacket<ZENTERIX.BannerResourceListReq>(st, "revenueui", "getBannerResourceList");
                task.act += this.OnGetActiveBannerResourceAction;
                Zenterix.MessageBus.NetImpl.Impl.NetRequest(task);

                var cmd = new TafLog("req active banner resource", false);
                Impl.PostMessage(cmd);
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Decodes the reply and hands vBannerRsrc to BannerResMgr on the UI thread; a null packet,
        /// reply or list leaves the stored resources unchanged.
        /// </summary>
        private void OnGetActiveBannerResourceAction(UniPacket pack)
        {
            try
            {
                if (pack == null)
                {
                    return;
                }

                var rsp = WupHelper.PacketToResp<ZENTERIX.BannerResourceList>(pack);

                if (rsp == null || rsp.vBannerRsrc == null)
                {
                    return;
                }

                DispatcherHelper.CheckBeginInvokeOnUI(delegate
                {
                    try
                    {
                        BannerResMgr.Instance().SetActiveBannerResource(rsp.vBannerRsrc);
                    }
                    catch (Exception e)
                    {
                    }
                });
            }
            catch (Exception)
            {
            }
        }

        //获取道具横幅底图
        public List<BitmapImage> GetPropertyBannerBkImageFromCache(int propId, bool bIsGod, bool bUpdate)
        {
            // Thin wrapper over BannerResMgr that logs errors and returns null instead of
            // throwing.
            try
            {
                return BannerResMgr.Instance().GetPropertyBannerBkImage(propId,bIsGod,bUpdate);
            }
            catch (Exception e)
            {
                TafLog cmd = new TafLog(e.Message, true);
                Impl.PostMessage(cmd);
            }
            return null;
        }

        //获取活动横幅底图
        public List<BitmapImage> GetActiveBannerBkImageFromCache(long bannerId)
        {
            try
            {
                return BannerResMgr.Instance().GetActiveBannerBkImage(bannerId);
            }
            catch (Exception e)
            {
                TafLog cmd = new TafLog(e.Message, true);
                Impl.PostMessage(cmd);
            }
            return null;
        }

        //获取活动横条布局
        public string GetActiveBannerLayout(long bannerId)
        {
            // Returns an empty string rather than null when the lookup throws.
            try
            {
                return BannerResMgr.Instance().GetActiveLayout(bannerId);
            }
            catch (Exception)
            {
            }
            return "";
        }

        //释放数据
        public void CleanData()
        {
            // Clears queued banners, the layout's effects and BannerResMgr data; the config
            // dictionaries and lLastReqTime are kept.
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
            catch (Exception)
            {
            }
        }
    }
}
