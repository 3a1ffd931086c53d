/*
 * Keeps the gift panel's prop list for the current channel and presenter in one shared instance.
 * DoStart resets paging, requests the week-star prop ids and then getPropsList. OnPropListAction
 * either stores a non-empty reply, which is also saved through XmlFunc, or falls back to the
 * cached PropList. FilterPropListItem then builds vProps and the first page, VCurProps, on the UI
 * thread. Showing a list starts icon downloads on a pool thread and restarts a 5-second timer that
 * queues missing resource zips. Message-bus handlers and the login event update the presenter, the
 * free count of prop 4 and a per-send limit.
 */
using System;
using System.Collections.ObjectModel;
using System.Timers;
using System.Windows;
using Zenterix.MessageBus.CMD.CmdLive;
using Zenterix.MessageBus.Login;
using Zenterix.WatchFrame.PropertyView.LocalProtocol;
using Zenterix.WatchFrame.PropertyView.Xml;
using Wup;
using Wup.Jce;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using ZENTERIX;
using Zenterix.MessageBus;
using Zenterix.MessageBus.CmdLog;
using Zenterix.MessageBus.CmdNet;
using Zenterix.MessageBus.CmdPresenter;
using Zenterix.MessageBus.CmdVideo;
using System.Net;
using System.IO;
using GalaSoft.MvvmLight.Threading;
using Zenterix.MessageBus.CmdRoomMgr;
using Zenterix.MessageBus.CmdWatchView;
using System.Collections.Generic;
using System.Threading;
using System.Text;
using System.Security.Cryptography;
using NetImpl = Zenterix.MessageBus.NetImpl;
using Zenterix.Converter;
using Zenterix.Converter.Interface;
using MsgBus = Zenterix.MessageBus;
using PropertyImpl = Zenterix.Converter.Interface.PropertyImpl;

namespace Zenterix.WatchFrame.PropertyView.ViewModel
{
    /// <summary>
    /// Reached only through Instance(), because the constructor is private. Its state is shared by
    /// the UI bindings, the message-bus handlers, timer callbacks and network reply callbacks.
    /// </summary>
    public class PropertyViewModel : ViewModelBase
    {
        // 缓存路径
        static string kBigGiftPackageCacheRelativePath = "zenterix_pc\\Cache\\ZenterixPropertyBigGift\\";
        /// <summary>
        /// CheckAndGetDownLoadList joins each cache root, like the big-gift one above it, to
        /// Path.GetTempPath(). Downloaded zips go in the root's Package subfolder and extracted
        /// content in Res\&lt;md5&gt;. The God roots receive fields from vPropsIdentityGod[0], the
        /// others from vPropsIdentity[0].
        /// </summary>
        static string kGodBigGiftPackageCacheRelativePath = "zenterix_pc\\Cache\\ZenterixPropertyBigGiftGod\\";

        static string kWorldBannerPackageCacheRelativePath = "zenterix_pc\\Cache\\ZenterixPropertyBanner\\";
        static string kGodWorldBannerPackageCacheRelativePath = "zenterix_pc\\Cache\\ZenterixPropertyBannerGod\\";

        /// <summary>
        /// Filled only from sPropPCDown of vPropsIdentity[0]; this kind has no God counterpart.
        /// </summary>
        static string kTreasureBoxPackageCacheRelativePath = "zenterix_pc\\Cache\\ZenterixPropertyTreasureBox\\";

        // 静态
        public static PropertyViewModel _instance = null;
        /// <summary>
        /// Guards only the creation step in Instance().
        /// </summary>
        public static object instanceLock = new object();

        // 参数
        public long lTid { get; set; }          // 频道id
        public long lSid { get; set; }          // 子频道id
        public long lPid { get; set; }          // 展现人id
        public long lRoomId { get; set; }        // 游戏房间id (哥哥界面中的静态房间id)
        public int lGameId { get; set; }        // 游戏id

        public int iSourceType { get; set; }     // 来源

        public bool bIsJiaoYouModel { get; set; }// 交友模式开关

        /// <summary>
        /// Read from the XmlFunc settings by LoadLocalConfig and written back together with the
        /// prop list by SaveLocalConfig. It stays true when no setting file could be read.
        /// </summary>
        public bool ShowMsgBox { get; set; } = true;

        /// <summary>
        /// The last accepted prop list reply. LoadLocalConfig seeds it from the local Base64 cache
        /// at construction, and OnPropListAction replaces it only when a reply carries at least one
        /// item. UpdatePropertyPackageCache and SaveLocalConfig read it.
        /// </summary>
        ZENTERIX.GetPropsListRsp PropList { get; set; }
        /// <summary>
        /// Sent as sMd5 in every getPropsList request. It stays empty until a cached or received
        /// list supplies one.
        /// </summary>
        string PropListMd5 = "";

        // filed：tigerFoodCount = iTigerFoodCount + changeCount, 排队2s内只显示最后一个数值

        // Public
        // 最初需要显示的道具数量（即可以无需滚动显示的道具数量）
        int FirstToShowPropCount { get; set; } = 8;
        // 当前最大的显示数量（即没有滚动条的时候最大的显示数量）
        public int MaxPropCountCanShow { get; set; } = 4;
        // 道具容器
        private ObservableCollection<UIPorpertyItem> _vProps = new ObservableCollection<UIPorpertyItem>();

        /// <summary>
        /// The filtered props for the current channel and presenter. FilterPropListItem replaces it
        /// as a whole on the UI thread. CurShowBeginIndex and CurShowEndIndex are positions in this
        /// collection, and paging copies slices of it into VCurProps.
        /// </summary>
        public ObservableCollection<UIPorpertyItem> vProps
        {
            get { return _vProps; }
            set { Set(() => vProps, ref _vProps, value); }
        }

        private ZENTERIX.PropsItem _defaultItem = new ZENTERIX.PropsItem();
        public ZENTERIX.PropsItem DefaultItem
        {
            get { return _defaultItem; }
            set
            {
                Set(() => DefaultItem, ref _defaultItem, value);
            }
        }

        /// <summary>
        /// Invoked on the UI thread once SavePropertyImageToCache has tried every icon, so the view
        /// can reload images that are now on disk.
        /// </summary>
        public Action FreshPropWidgetAction { get; internal set; }

        /// <summary>
        /// Invoked from ResetPropShowSetting, so each DoStart closes any open send window before
        /// the new room's list arrives.
        /// </summary>
        public Action HideSendPropWinAction { get; internal set; }

        /// <summary>
        /// False from ResetPropShowSetting until FilterPropListItem binds a list. While it is
        /// false, PropPageSizeChange only records the size, and SetFirsShowProp applies that size
        /// later.
        /// </summary>
        private bool bPropDownload { get; set; } = false;
        // 当前显示道具开始索引
        private int CurShowBeginIndex { get; set; } = 0;
        // 当前显示道具结束索引
        private int CurShowEndIndex { get; set; } = 0;

        // 实际当前绑定的显示的道具Items
        private ObservableCollection<UIPorpertyItem> _vCurProps = new ObservableCollection<UIPorpertyItem>();

        /// <summary>
        /// The page actually shown. Each paging step builds a new collection and assigns it here
        /// through Set, so bindings get one change notification per step instead of one per item.
        /// </summary>
        public ObservableCollection<UIPorpertyItem> VCurProps
        {
            get { return _vCurProps; }
            set { Set(() => VCurProps, ref _vCurProps, value); }
        }
        // 点击左右边按钮是否可点击
        private bool _bLeftBtnCanClick = false;

        public bool BLeftBtnCanClick
        {
            get { return _bLeftBtnCanClick; }
            set { Set(() => BLeftBtnCanClick, ref _bLeftBtnCanClick, value); }
        }
        private bool _bRightBtnCanClick = false;

        public bool BRightBtnCanClick
        {
            get { return _bRightBtnCanClick; }
            set { Set(() => BRightBtnCanClick, ref _bRightBtnCanClick, value); }
        }

        // 当前选中的道具的Id
        public int _curChoseId = -1;

        /// <summary>
        /// Reset to -1 by ResetPropShowSetting on every DoStart.
        /// </summary>
        public int CurChoseId
        {
            get { return _curChoseId; }
            set { Set(() => CurChoseId, ref _curChoseId, value); }
        }

        public Point _curPosition = new Point(0, 0);

        public Point CurPosition
        {
            get { return _curPosition; }
            set { Set(() => CurPosition, ref _curPosition, value); }
        }

        /// <summary>
        /// Used as a set: only the keys matter and every value is 0. OnGetWeekStartFinish refills
        /// it before each prop list request, and FilterPropListItem reads it to set bIsWeekStart on
        /// the items it shows.
        /// </summary>
        private Dictionary<int, int> _vWeekStartBankProIdList = new Dictionary<int, int>();

        public LoginProxy loginProxy = NetImpl.Impl.loginProxy;

        private XmlFunc xmlFunc;
        /// <summary>
        /// A 5-second debounce before resource packages are checked. FilterPropListItem restarts it
        /// each time a list is shown, and the Elapsed handler stops it, so it fires once after the
        /// last restart.
        /// </summary>
        private System.Timers.Timer DelayTimer;

        /// <summary>
        /// -1 after logout and before any reply; otherwise lOnceLimitGreenBean from the latest
        /// getPropsList reply received while logged in.
        /// </summary>
        public long lOnceLimitGodBean = -1;

        //虎粮计数需要额外的timer处理
        private System.Timers.Timer _updateTigerFoodTimer;

        //虎粮的计数，仅仅用于首次请求的处理，因为请求从登录后开始，主面板并没有创建
        private int _iTigerFoodCount = 0;

        /// <summary>
        /// UpdateTigerFoodCount keeps this in step with items whose iPropsId is 4.
        /// FilterPropListItem copies it into such items when it builds them.
        /// </summary>
        public int iTigerFoodCount
        {
            get { return _iTigerFoodCount; }
            set { Set(() => iTigerFoodCount, ref _iTigerFoodCount, value); }
        }

        /// <summary>
        /// Runs once per process, through Instance(). Handlers are registered and the cached list
        /// is loaded before the timers are created. Any exception is swallowed, so fields set by
        /// later steps stay at their defaults if an earlier step throws.
        /// </summary>
        private PropertyViewModel()
        {
            try
            {
                InitializeAction();
                LoadLocalConfig();

                DelayTimer = new System.Timers.Timer();
                // Both timers are created stopped. DelayTimer is started by FilterPropListItem and
                // _updateTigerFoodTimer by UpdateTigerFood(int).
                DelayTimer.Interval = 5000;
                DelayTimer.Elapsed += DelayTimer_Elapsed;

                _updateTigerFoodTimer = new System.Timers.Timer();
                // Two seconds after the last local change, the count is fetched again from the
                // server; each new change restarts the wait.
                _updateTigerFoodTimer.Interval = 2000;
                _updateTigerFoodTimer.Elapsed += _updateTigerFoodTimer_Elapsed;
            }
            catch
            {

            }
        }

        /// <summary>
        /// Double-checked creation: the outer test skips the lock once the instance exists, and the
        /// inner test stops two threads that both saw null from each building an instance.
        /// </summary>
        public static PropertyViewModel Instance()
        {
            if (_instance == null)
            {
                lock (instanceLock)
                {
                    if (_instance == null)
                    {
                        _instance = new PropertyViewModel();
                    }
                }
            }
            return _instance;
        }

        /// <summary>
        /// Entry point when a room view opens. The page state is reset and the free count requested
        /// again before the new ids are stored. The list request chain then begins with the
        /// week-star call, so bIsWeekStart can be marked when the list arrives.
        /// </summary>
        internal void DoStart(long pid, long tid, long sid, long roomdId, int gamdId, int sourceType)
        {
            try
            {
                CommImpl.Impl.PostMessage(new TafLog(string.Format(" pid={0},tid={1},sid={2},roomid={3},gameid={4},sourceType={5}", pid, tid, sid, roomdId, gamdId, sourceType)));
                // Must run before the ids change: it hides any open send window and clears the
                // paging state, so the old room's page is not reused.
                ResetPropShowSetting();
                lPid = pid;
                lSid = sid;
                lTid = tid;
                lRoomId = roomdId;
                // lGameId picks which show count FilterPropListItem uses. Together with
                // bIsJiaoYouModel, it also picks the template mask. sourceType is only compared
                // with 10 below; it is not stored in iSourceType.
                lGameId = gamdId;
                // 交友模式
                bIsJiaoYouModel = sourceType == 10;
                // 先请求周星道具，再请求道具列表
                UpdatePropertyList();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread. Stopping first makes the repeating timer act as a
        /// one-shot; the packages of the current PropList are then checked and queued.
        /// </summary>
        private void DelayTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                DelayTimer.Stop();
                UpdatePropertyPackageCache();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread after two seconds without a local change. The locally
        /// adjusted count is then replaced by the server's value through UpdateTigerFood().
        /// </summary>
        private void _updateTigerFoodTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                _updateTigerFoodTimer.Stop();
                UpdateTigerFood();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Called once from the constructor, so each handler below is registered a single time for
        /// the life of the singleton.
        /// </summary>
        void InitializeAction()
        {
            // 专门用于播放器中PresenterInfo改变时
            CommImpl.Impl.Register(typeof(PresenterLiveInfo), (obj) =>
            {
                // Unlike DoStart, this path keeps lGameId, clears lRoomId and the dating mode, and
                // skips the week-star request. FilterPropListItem therefore marks items using the
                // ids from the previous week-star reply.
                PresenterLiveInfo arg = obj as PresenterLiveInfo;
                if (arg == null) return;
                lPid = arg.lPid;
                lSid = arg.lSid;
                lTid = arg.lTid;
                lRoomId = 0;
                bIsJiaoYouModel = false;
                LiveInfoNotice notice = new LiveInfoNotice();
                notice.lPid = lPid;
                notice.lTid = lTid;
                notice.lSid = lSid;
                notice.iGameId = 0;

                // 请求道具——保证传递的值为最新
                ReqPropertyList();

            });
            // Applies a relative change to the free count; UpdateTigerFood(int) also schedules the
            // delayed server re-sync.
            CommImpl.Impl.Register(typeof(UpdateTigerFoodNotice), (obj) =>
            {
                UpdateTigerFoodNotice arg = obj as UpdateTigerFoodNotice;
                if (arg == null)
                    return;
                UpdateTigerFood(arg.changeCount);
            });
            CommImpl.Impl.Register(typeof(ReqPropList), (obj) =>
            {
                ReqPropList arg;
                if ((arg = obj as ReqPropList) == null)
                    return;

                // Builds one GiftConfig for each item in vProps, so only props that passed
                // filtering are reported. An item whose vPropsIdentity is null or empty throws on
                // [0] and is skipped by the inner catch.
                List<ReqPropList.GiftConfig> configList = new List<ReqPropList.GiftConfig>();
                foreach (UIPorpertyItem item in vProps)
                {
                    try
                    {
                        ZENTERIX.PropsItem propItem = item.propertyItem;
                        configList.Add(new ReqPropList.GiftConfig
                        {
                            giftId = propItem.iPropsId,
                            giftName = propItem.sPropsName,
                            giftPriceZenterix = propItem.iPropsYb,
                            giftPriceGreenBean = propItem.iPropsGreenBean,
                            giftPriceWhiteBean = propItem.iPropsWhiteBean,
                            giftGif = propItem.vPropsIdentity[0].sPropsPicGif,
                            giftLogo = item.giftPicUrl
                        });
                    }
                    catch (Exception e)
                    {

                    }
                }
                // The callback still runs when no props are bound yet, and then receives an empty
                // list.
                arg.act?.Invoke(configList);
            });
            // Login triggers a server fetch of both the free count and lOnceLimitGodBean. Logout
            // clears both locally without sending a request.
            Zenterix.MessageBus.NetImpl.Impl.loginProxy.EventLogin += (s, e) =>
            {
                try
                {
                    if (e.bLogin)
                    {
                        //登录后请求虎粮
                        UpdateTigerFood();
                        // Sends a separate getPropsList request whose reply is used only for
                        // lOnceLimitGreenBean. The displayed list is left to ReqPropertyList.
                        UpdateOnceLimitGodBean();
                    }
                    else
                    {
                        // -1 marks the limit as unknown until the next login or list reply.
                        lOnceLimitGodBean = -1;
                        UpdateTigerFoodCount(0);
                        TafLog log = new TafLog(string.Format("NetImpl.Impl.loginProxy.EventLogin logout: tigerFoodCount={0}", iTigerFoodCount));
                        CommImpl.Impl.PostMessage(log);
                    }
                }
                catch
                {

                }
            };
            // Searches only the filtered vProps, so a prop hidden by the template, shelf, channel
            // or presenter rules is reported as missing.
            CommImpl.Impl.Register(typeof(ReqSendProperty), (obj) =>
            {
                try
                {
                    ReqSendProperty arg;
                    if ((arg = obj as ReqSendProperty) == null)
                        return;

                    //  exist vProps itemid
                    foreach (UIPorpertyItem item in vProps)
                    {
                        ZENTERIX.PropsItem propItem = item.propertyItem;
                        if (propItem.iPropsId == arg.ItemId)
                        {
                            // Sends the gift through SendPropViewModel with a (0,0) origin point
                            // and passes arg.Act on as the result callback.
                            SendPropViewModel.Instance().SendGift(arg.ItemCount, propItem, new Point(0, 0), item.giftPicUrl, arg.Act);
                            return;
                        }
                    }

                    arg.Act?.Invoke(false, "礼物不存在");
                }
                catch (Exception e)
                {
                    CommImpl.Impl.PostMessage(new TafLog("Req Send Property Failed! exception=>" + e, true));
                }

                ReqSendProperty arg1 = obj as ReqSendProperty;
                arg1?.Act?.Invoke(false, "送礼出错！");
            });
        }

        /// <summary>
        /// FirstToShowPropCount returns to 8 until the next list reply supplies its own show count.
        /// Setting bPropDownload to false makes page-size changes wait for that list.
        /// </summary>
        private void ResetPropShowSetting()
        {
            try
            {
                FirstToShowPropCount = 8;
                CurShowBeginIndex = 0;
                CurShowEndIndex = 0;
                bPropDownload = false;
                BLeftBtnCanClick = false;
                BRightBtnCanClick = false;
                CurChoseId = -1;


                // Runs before the count refresh below, so the send window is closed even if the
                // refresh request fails.
                HideSendPropWinAction?.Invoke();

                UpdateTigerFood();
            }
            catch (Exception e)
            {
            }
        }

        /// <summary>
        /// Restores the last saved prop list. XmlFunc supplies Base64 text, which is decoded and
        /// read as a Jce GetPropsListRsp. Its sMd5 becomes the md5 sent with the first request. The
        /// early return keeps a second call from replacing xmlFunc.
        /// </summary>
        private void LoadLocalConfig()
        {
            try
            {
                if (xmlFunc != null)
                    return;
                xmlFunc = new XmlFunc();
                // If the settings cannot be read, PropList stays null and PropListMd5 stays empty,
                // so nothing shows until a reply carries items.
                if (xmlFunc.InitializePropertySetting())
                {
                    ShowMsgBox = xmlFunc.NeedShow;

                    // The text is the Base64 of the Jce bytes written by SaveLocalConfig.
                    // Malformed text throws and is swallowed, leaving PropList unset or only
                    // partly read.
                    JceInputStream jis = new JceInputStream(System.Convert.FromBase64String(xmlFunc.PropsListRsp));
                    PropList = new GetPropsListRsp();
                    PropList.ReadFrom(jis);
                    PropListMd5 = PropList.sMd5;
                }
            }
            catch (Exception e)
            {
            }

        }

        /// <summary>
        /// The inverse of LoadLocalConfig: PropList is Jce-encoded, converted to Base64 and written
        /// together with ShowMsgBox. It does nothing until both xmlFunc and PropList exist.
        /// </summary>
        public void SaveLocalConfig()
        {
            try
            {
                if (xmlFunc == null)
                    return;
                if (PropList == null)
                    return;
                JceOutputStream jos = new JceOutputStream();
                PropList.WriteTo(jos);

                string sBase64 = System.Convert.ToBase64String(jos.toByteArray());

                xmlFunc.SaveToXmlFile(ShowMsgBox, sBase64);
            }
            catch (Exception e)
            {
            }

        }

        /// <summary>
        /// Sends the current ids with the cached md5, and the reply goes to OnPropListAction. lTid
        /// is sent as req.lSid and lSid as req.lSubSid.
        /// </summary>
        void ReqPropertyList()
        {
            try
            {
                GetPropsListReq req = new GetPropsListReq();

                req.tUserId = global::MsgBus.CenterInfo.Instance().UserId();
                req.lSid = this.lTid;
                req.lSubSid = this.lSid;
                req.lPresenterUid = this.lPid;
                req.sMd5 = PropListMd5;
                // The template type is fixed at 65, the same value UpdateOnceLimitGodBean sends.
                req.iTemplateType = 65;
                TafReq tarReq = new TafReq();

                tarReq.Pack = WupHelper.MakeupPacket<GetPropsListReq>(req, "PropsUIServer", "getPropsList");
                tarReq.act += OnPropListAction;
                NetImpl.Impl.NetRequest(tarReq);
                TafLog log = new TafLog(string.Format("uid={0},sid={1},subid={2},pid={3}", req.tUserId.lUid, req.lSid, req.lSubSid, req.lPresenterUid));
                CommImpl.Impl.PostMessage(log);
            }
            catch (Exception e)
            {

            }
        }

        /// <summary>
        /// A reply with items replaces PropList and its md5, clears the shown data, saves to disk
        /// and rebuilds the view. A null reply, or one without items, makes the existing PropList
        /// get filtered again for the current channel and presenter.
        /// </summary>
        void OnPropListAction(UniPacket pack)
        {
            try
            {
                if (pack == null)
                    return;
                var rsp = WupHelper.PacketToResp<GetPropsListRsp>(pack);

                // The limit is taken only while logged in; a reply that arrives while logged out
                // leaves lOnceLimitGodBean as it is.
                if (global::MsgBus.CenterInfo.Instance().bLogined)
                {
                    if (rsp != null)
                    {
                        lOnceLimitGodBean = rsp.lOnceLimitGreenBean;
                        var log = new TafLog(string.Format("limit godbean :{0}", lOnceLimitGodBean));
                        CommImpl.Impl.PostMessage(log);
                    }
                }

                // Covers a null reply, a null item list and an empty item list. FilterPropListItem
                // itself returns early when PropList is still null.
                if (rsp == null || rsp.vPropsItemList == null || rsp.vPropsItemList.Count <= 0)
                {
                    FilterPropListItem(PropList);
                    return;
                }
                PropList = rsp;
                PropListMd5 = rsp.sMd5;
                // CleanData and FilterPropListItem both post to the UI dispatcher in this order,
                // so the clearing runs before the new vProps is assigned.
                CleanData();
                SaveLocalConfig();
                FilterPropListItem(PropList);
            }
            catch (Exception e)
            {
            }
        }

        /// <summary>
        /// Turns a list reply into UI items. Every item gets fixed quick-send counts, a price label
        /// and an icon URL, and the item with id 4 also gets the free count. All items join the
        /// icon download list and the name and cache-path maps. Only those passing the template,
        /// shelf, channel and presenter checks go into vProps.
        /// </summary>
        private void FilterPropListItem(GetPropsListRsp rsp)
        {
            try
            {
                if (rsp == null || rsp.vPropsItemList == null)
                {
                    return;
                }
                // 根据游戏显示道具数量
                if (lGameId == 2168)
                {
                    // A game id of 2168 uses the mirror-room count and any other game uses the
                    // game-room count. The value caps how many items a page may show.
                    FirstToShowPropCount = rsp.iMirrorRoomShowNum;
                }
                else
                {
                    FirstToShowPropCount = rsp.iGameRoomShowNum;
                }


                // Dictionary.Add throws on a repeated iPropsId. The outer catch then abandons the
                // whole rebuild and leaves the previous vProps in place.
                Dictionary<int, string> vPropCachePath = new Dictionary<int, string>();
                Dictionary<int, string> vName = new Dictionary<int, string>();
                ObservableCollection<UIPorpertyItem> vTemp = new ObservableCollection<UIPorpertyItem>();

                // 道具总列表
                ObservableCollection<UIPorpertyItem> vAllPropList = new ObservableCollection<UIPorpertyItem>();

                // iTpl is a single-value mask tested against item.iTemplateType. Game 2168 and
                // dating mode both switch it to TEMPLATETYPE_METTING.
                int iTpl = (int)(TemplateType.TEMPLATETYPE_PROMOTERWATCH);
                if (lGameId == 2168 || bIsJiaoYouModel)
                {
                    iTpl = (int)TemplateType.TEMPLATETYPE_METTING;
                }
                foreach (ZENTERIX.PropsItem item in rsp.vPropsItemList)
                {
                    // Replaces any send counts from the server with the same six fixed choices.
                    item.vPropsNum = new List<int>() { 10, 30, 66, 188, 520, 1314 };
                    // sIpadLogo is reused to hold the price label. For example, iPropsYb 150 and
                    // iPropsGreenBean 20 give （1.5星币/20金豆）.
                    item.sIpadLogo = GetPropItemPriceText(item);
                    UIPorpertyItem uiItem = new UIPorpertyItem();
                    uiItem.propertyItem = item;

                    // The item with id 4 shows iTigerFoodCount as its free count;
                    // UpdateTigerFoodCount later updates the same id.
                    if (item.iPropsId == 4)
                    {
                        uiItem.iFreeCount = iTigerFoodCount;
                    }

                    uiItem.giftPicUrl = GetPropImageDownloadUrlByPropItem(item);

                    // Every item, shown or not, is queued for icon caching and named in the maps
                    // passed to PropertyImpl.
                    vAllPropList.Add(uiItem);

                    // 缓存路径
                    vPropCachePath.Add(item.iPropsId, GetPropImageUriByPropItem(item));
                    // 礼物名字
                    vName.Add(item.iPropsId, item.sPropsName);
                    // 判断当前的客户端是否显示此道具（美女道具或者首秀道具）
                    if ((item.iTemplateType & iTpl) == iTpl && item.iShelfStatus == 1)
                    {
                        // 特定频道限制
                        if (item.vPropsChannel == null || item.vPropsChannel.Count <= 0 ||
                            item.vPropsChannel.Contains((int)lTid))
                        {
                            // 特定展现人限制
                            if (item.vPresenterUid == null || item.vPresenterUid.Count <= 0 ||
                                item.vPresenterUid.Contains(lPid))
                            {
                                // An item whose vPropsChannel is [101, 102] passes only when lTid
                                // is 101 or 102. A null or empty list passes in every channel, and
                                // vPresenterUid works the same way against lPid.
                                uiItem.bIsWeekStart = _vWeekStartBankProIdList.ContainsKey(item.iPropsId);
                                vTemp.Add(uiItem);
                                TafLog log = new TafLog(string.Format("name={0}, id={1}, iUpgrade={2}", item.sPropsName, item.iPropsId, item.iPropsUpgradeType));
                                CommImpl.Impl.PostMessage(log);
                            }
                        }
                    }
                }

                // Computed on the calling thread from the full item list, then captured by the
                // UI-thread callback below.
                var externalInfo = HandlePropertyPackageMd5(rsp.vPropsItemList);

                // Everything touching bound collections and the PropertyImpl stores runs on the UI
                // thread. This closure captures the locals built above, so later calls cannot
                // change them.
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    // 设置通用APP资源 端卡，金股转盘
                    UpdateCommonAppResource();
                    // 缓存目录
                    PropertyImpl.SetPropertyCachePath(rsp.sMd5, vPropCachePath);
                    // 礼物名字
                    PropertyImpl.SetPropertyName(vName);
                    // pc 专属字段存储
                    PropertyImpl.SetPropertyExternalInfo(externalInfo);

                    // Assigning a new collection raises a single change notification through Set,
                    // instead of one per added item.
                    vProps = vTemp;
                    // 优先显示的道具
                    bPropDownload = true;
                    SetFirsShowProp(vProps);

                    // 保存图片
                    ThreadPool.QueueUserWorkItem(UpdatePropertyImageCacheThread, vAllPropList);
                    // 更新Property存储路径
                    if (DelayTimer != null)
                    {
                        // Stopping and then starting restarts the 5-second wait, so several list
                        // replies in a row lead to one package check.
                        if (DelayTimer.Enabled != false)
                        {
                            DelayTimer.Stop();
                        }

                        DelayTimer.Start();
                    }
                });
            }
            catch
            {

            }
        }

        /// <summary>
        /// sPropsWeb holds a URL followed by '&amp;' and an md5. Everything before the last '&amp;'
        /// is returned, so "U&amp;M" gives "U". The result is empty when there is no '&amp;', no
        /// identity entry, or the item is null.
        /// </summary>
        public string GetPropImageDownloadUrlByPropItem(ZENTERIX.PropsItem item)
        {
            try
            {
                if (item == null)
                {
                    return "";
                }
                if (item.vPropsIdentity != null && item.vPropsIdentity.Count > 0)
                {
                    string sFile = item.vPropsIdentity[0].sPropsWeb;
                    int iPos = sFile.LastIndexOf("&");
                    if (iPos != -1)
                    {
                        // 不包含MD5字段
                        return sFile.Substring(0, iPos);
                    }
                }
            }
            catch (Exception e)
            {
            }
            return "";
        }

        /// <summary>
        /// Uses the same URL key as DownLoadPropertyImage, so the path registered in PropertyImpl
        /// names the file that the download writes.
        /// </summary>
        public string GetPropImageUriByPropItem(ZENTERIX.PropsItem item)
        {
            try
            {
                // 当前url中包含md5后缀字段
                string sUrl = GetPropImageDownloadUrlByPropItem(item);

                return GetImageCachePathByUrl(sUrl);
            }
            catch (Exception e)
            {
            }
            return "";
        }

        /// <summary>
        /// Pool-thread body queued by FilterPropListItem. The downloads run one after another on
        /// this thread, and FreshPropWidgetAction is marshalled to the UI thread after all of them
        /// have been tried.
        /// </summary>
        private void UpdatePropertyImageCacheThread(object param)
        {
            try
            {
                SavePropertyImageToCache(param);
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    FreshPropWidgetAction?.Invoke();
                });
            }
            catch (Exception e)
            {

            }
        }

        /// <summary>
        /// Only URLs that start with http and carry an '&amp;'-separated md5 are fetched. Each item
        /// waits for its own download before the next one starts.
        /// </summary>
        private void SavePropertyImageToCache(object param)
        {
            try
            {
                ObservableCollection<UIPorpertyItem> PropItemList = param as ObservableCollection<UIPorpertyItem>;
                if (PropItemList == null || PropItemList.Count == 0)
                {
                    return;
                }

                foreach (UIPorpertyItem item in PropItemList)
                {
                    if (item != null && item.propertyItem != null)
                    {
                        if (item.propertyItem.vPropsIdentity != null && item.propertyItem.vPropsIdentity.Count != 0)
                        {
                            string sFile = item.propertyItem.vPropsIdentity[0].sPropsWeb;
                            if (sFile.StartsWith("http"))
                            {
                                int iPos = sFile.LastIndexOf("&");
                                if (iPos != -1)
                                {
                                    string sMd5 = sFile.Substring(iPos + 1);
                                    string sUrl = sFile.Substring(0, iPos);

                                    // 缓存
                                    bool bSuc = DownLoadPropertyImage(sUrl, sMd5);

                                    // A failed download gets exactly one more attempt, and the
                                    // result of that attempt is not checked.
                                    if (!bSuc)
                                    {
                                        // 只重试一次
                                        DownLoadPropertyImage(sUrl, sMd5);
                                    }
                                }
                            }
                        }

                    }
                }
            }
            catch (Exception e)
            {

            }
        }

        /// <summary>
        /// Returns true when the cached file already matches md5, compared case-insensitively, or
        /// when a download finishes. It returns false for a malformed or empty URL, a missing cache
        /// path, or any exception, which is logged.
        /// </summary>
        private bool DownLoadPropertyImage(string url, string md5)
        {
            try
            {
                if (string.IsNullOrEmpty(url) || !Uri.IsWellFormedUriString(url, UriKind.Absolute))
                {
                    return false;
                }
                // md5校验，如果本地已经存在了，便不在下载
                string sLocalFile = GetImageCachePathByUrl(url);
                // An empty path means GetImageCachePathByUrl failed to hash the URL or create the
                // folder, so there is nowhere to write.
                if (sLocalFile.Length == 0)
                {
                    return false;
                }

                if (File.Exists(sLocalFile))
                {
                    string sLocalFileMd5 = GetFileMd5(sLocalFile);
                    if (sLocalFileMd5 == "" || sLocalFileMd5.ToLower() == md5.ToLower())
                    {
                        return true;
                    }
                }

                // 下载
                var httpWebRequest = (HttpWebRequest)WebRequest.Create(url);
                // The timeout bounds GetResponse only; reading the body afterwards is not limited
                // by it.
                httpWebRequest.Timeout = 3000;
                HttpWebResponse httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();
                // An unknown length (-1) is read to the end; a zero length writes no file but
                // still reports success. This avoids a retry.
                if (httpWebResponse.ContentLength != 0)
                {
                    System.IO.Stream netStream = httpWebResponse.GetResponseStream();
                    // FileMode.Create truncates an existing file, so a cached copy whose md5 did
                    // not match is overwritten.
                    System.IO.Stream fileStream = new FileStream(sLocalFile, FileMode.Create);
                    byte[] read = new byte[8192];
                    int realReadLen = netStream.Read(read, 0, read.Length);
                    while (realReadLen > 0)
                    {
                        fileStream.Write(read, 0, realReadLen);
                        realReadLen = netStream.Read(read, 0, read.Length);
                    }
                    netStream.Close();
                    fileStream.Close();
                }
                return true;
            }
            catch (Exception ex)
            {
                // Network, timeout and file errors all end here and yield false, which lets
                // SavePropertyImageToCache retry once.
                var tafLog = new TafLog(ex.Message, true);
                CommImpl.Impl.PostMessage(tafLog);
            }

            return false;
        }

        /// <summary>
        /// Creates the shared icon folder under the temp path when needed. The file is named by the
        /// lowercase hex MD5 of the UTF-8 URL, 32 characters with no extension, so the same URL
        /// maps to the same file each time.
        /// </summary>
        private string GetImageCachePathByUrl(string url)
        {
            try
            {
                string sLocalBaseCachePath = Path.Combine(Path.GetTempPath(), "zenterix_pc\\Cache\\ZenterixProperty");
                if (!Directory.Exists(sLocalBaseCachePath))
                {
                    Directory.CreateDirectory(sLocalBaseCachePath);
                }
                MD5CryptoServiceProvider md5Hasher = new MD5CryptoServiceProvider();
                byte[] aryHashValue = md5Hasher.ComputeHash(System.Text.Encoding.UTF8.GetBytes(url));
                StringBuilder strbResult = new StringBuilder();
                for (int i = 0; i < (int)aryHashValue.Length; ++i)
                {
                    strbResult.Append(aryHashValue[i].ToString("x2"));
                }
                string Names = strbResult.ToString();

                return Path.Combine(sLocalBaseCachePath, Names);

            }
            catch (Exception e)
            {
                var tafLog = new TafLog(e.Message, true);
                CommImpl.Impl.PostMessage(tafLog);
            }

            return "";
        }

        /// <param name="FilePath">文件的绝对路径</param>
        private string GetFileMd5(string FilePath)
        {
            // Hashes the whole file and returns 32 lowercase hex characters, the format
            // DownLoadPropertyImage compares against. A missing file or any error gives an empty
            // string and is logged.
            try
            {
                if (!File.Exists(FilePath))
                {
                    return "";
                }

                FileStream FileToMD5 = new FileStream(FilePath, FileMode.Open, FileAccess.Read);

                MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();

                //将文件转为MD5进制码

                byte[] MD5Bytes = md5.ComputeHash(FileToMD5);

                FileToMD5.Close();

                if (MD5Bytes == null)
                {
                    return "";
                }

                //循环加密后的文件流

                StringBuilder sb = new StringBuilder();

                for (int i = 0; i < MD5Bytes.Length; ++i)
                {
                    sb.Append(MD5Bytes[i].ToString("x2"));
                }

                return sb.ToString();
            }
            catch (Exception e)
            {
                var tafLog = new TafLog(e.Message.ToString(), true);
                CommImpl.Impl.PostMessage(tafLog);
            }

            return "";
        }

        private string GetPropItemPriceText(ZENTERIX.PropsItem item)
        {
            // Joins the non-zero prices with '/' inside full-width brackets, and divides iPropsYb
            // by 100. For example, prices 0, 20 and 50 give （20金豆/50银豆）, and all three at zero
            // give （）.
            try
            {
                if (item == null)
                {
                    return "";
                }
                bool bFound = false;
                string sPriceLogo = "（";
                if (item.iPropsYb > 0)
                {
                    sPriceLogo += string.Format("{0}星币", item.iPropsYb * 0.01); ;
                    bFound = true;
                }

                if (item.iPropsGreenBean > 0)
                {
                    if (bFound)
                    {
                        sPriceLogo += "/";
                        bFound = false;
                    }
                    sPriceLogo += string.Format("{0}金豆", item.iPropsGreenBean);
                    bFound = true;
                }

                if (item.iPropsWhiteBean > 0)
                {
                    if (bFound)
                    {
                        sPriceLogo += "/";
                        bFound = false;
                    }
                    sPriceLogo += string.Format("{0}银豆", item.iPropsWhiteBean);
                    bFound = true;
                }
                sPriceLogo += "）";
                return sPriceLogo;
            }
            catch (Exception e)
            {

            }
            return "";
        }


        /// <summary>
        /// Clears both bound collections and every PropertyImpl store on the UI thread. Called by
        /// OnPropListAction just before a new list is saved and filtered.
        /// </summary>
        void CleanData()
        {
            try
            {
                // The lock covers only the posting step. When called off the UI thread, the
                // clearing itself runs later on the dispatcher.
                lock (DispatcherHelper.UIDispatcher)
                {
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        if (vProps != null)
                        {
                            vProps.Clear();
                        }

                        if (VCurProps != null)
                        {
                            VCurProps.Clear();
                        }
                        // 清除图片缓存
                        PropertyImpl.ResetImage();
                        PropertyImpl.ResetName();
                        PropertyImpl.ResetPropExternalInfo();
                        PropertyImpl.ResetCommonResPackageMd5();
                    });
                }
            }
            catch (Exception e)
            {
            }
        }

        /// <summary>
        /// Prefers CenterInfo's toolWindow and falls back to the application main window when it is
        /// null or when reading it throws.
        /// </summary>
        public Window GetVideoPlayWindow()
        {
            try
            {
                var window = global::MsgBus.CenterInfo.Instance().toolWindow;
                if (window != null)
                {
                    return window;
                }
            }
            catch (Exception e)
            {

            }
            return Application.Current.MainWindow;
        }

        #region 道具资源包

        /// <summary>
        /// 收集道具资源包的md5及pc专属字段
        /// </summary>
        private PropExternalInfo HandlePropertyPackageMd5(List<ZENTERIX.PropsItem> propertyList)
        {
            // Reads only the first entry of vPropsIdentity and of vPropsIdentityGod for each item.
            // An empty or null list returns an info object with no md5 maps added.
            PropExternalInfo externalInfo = new PropExternalInfo();
            try
            {
                if (propertyList == null || propertyList.Count <= 0)
                {
                    return externalInfo;
                }
                Dictionary<int, string> vBigGiftMd5 = new Dictionary<int, string>();
                Dictionary<int, string> vGodBigGiftMd5 = new Dictionary<int, string>();
                Dictionary<int, string> vBannerMd5 = new Dictionary<int, string>();
                Dictionary<int, string> vGodBannerMd5 = new Dictionary<int, string>();
                Dictionary<int, string> vTreasureBoxMd5 = new Dictionary<int, string>();
                foreach (ZENTERIX.PropsItem item in propertyList)
                {
                    if (item == null)
                    {
                        continue;
                    }
                    int iViewId = -1;
                    if (item.vPropsIdentity != null && item.vPropsIdentity.Count > 0)
                    {
                        ZENTERIX.PropsIdentity identity = item.vPropsIdentity[0];
                        string sMd5 = GetPropertyPackageMd5FromField(identity.sPropBigGiftPc);
                        if (sMd5.Length > 0)
                        {
                            // Add throws on a repeated prop id. The catch then returns
                            // externalInfo with only what was filled so far, and without any md5
                            // maps.
                            vBigGiftMd5.Add(item.iPropsId, sMd5);
                        }
                        sMd5 = GetPropertyPackageMd5FromField(identity.sPcBannerResource);
                        if (sMd5.Length > 0)
                        {
                            vBannerMd5.Add(item.iPropsId, sMd5);
                        }
                        sMd5 = GetPropertyPackageMd5FromField(identity.sPropPCDown);
                        if (sMd5.Length > 0)
                        {
                            vTreasureBoxMd5.Add(item.iPropsId, sMd5);
                        }
                        iViewId = identity.iPropViewId;
                    }
                    if (item.vPropsIdentityGod != null && item.vPropsIdentityGod.Count > 0)
                    {
                        ZENTERIX.PropsIdentityGod identityGod = item.vPropsIdentityGod[0];
                        string sGodMd5 = GetPropertyPackageMd5FromField(identityGod.sPropBigGiftPc);
                        if (sGodMd5.Length > 0)
                        {
                            vGodBigGiftMd5.Add(item.iPropsId, sGodMd5);
                        }
                        sGodMd5 = GetPropertyPackageMd5FromField(identityGod.sPcBannerResource);
                        if (sGodMd5.Length > 0)
                        {
                            vGodBannerMd5.Add(item.iPropsId, sGodMd5);
                        }
                    }
                    // 宝箱等级
                    if (item.iPropsType == 2 && !externalInfo.dictTreasureBoxPropertyLevel.ContainsKey(item.iPropsId))
                    {
                        // Items with iPropsType 2 record their level; the ContainsKey guard keeps
                        // the first level for a repeated id.
                        externalInfo.dictTreasureBoxPropertyLevel.Add(item.iPropsId, item.iPropsTypeLevel);
                    }
                    // 横幅文字
                    if (iViewId > 0 && item.vPropView != null && item.vPropView.Count > 0 && iViewId <= item.vPropView.Count &&
                        item.vPropView[iViewId - 1] != null && item.vPropView[iViewId - 1].sPropsBannerText.Length > 0 &&
                        !externalInfo.dictPropertyBannerPatternText.ContainsKey(item.iPropsId))
                    {
                        // iPropViewId is 1-based, so view id 2 reads vPropView[1]. An id of zero
                        // or less, an id past the list, a null view or empty text adds no banner
                        // text.
                        externalInfo.dictPropertyBannerPatternText.Add(item.iPropsId, item.vPropView[iViewId - 1].sPropsBannerText);
                    }
                    // 升级道具
                    if (item.iPropsUpgradeType > 0 && !externalInfo.dictUpdatePropertyIds.ContainsKey(item.iPropsId))
                    {
                        // Items with an iPropsUpgradeType above zero are recorded with that type;
                        // a repeated id keeps its first value.
                        externalInfo.dictUpdatePropertyIds.Add(item.iPropsId, item.iPropsUpgradeType);
                    }
                }
                // Each map of prop id to package md5 is filed under a numeric key: 1 holds big
                // gifts, 3 banners, 2 God big gifts, 4 God banners and 5 treasure boxes.
                externalInfo.dictAllTypePropertyPackageMd5.Add(1, vBigGiftMd5);
                externalInfo.dictAllTypePropertyPackageMd5.Add(3, vBannerMd5);
                externalInfo.dictAllTypePropertyPackageMd5.Add(2, vGodBigGiftMd5);
                externalInfo.dictAllTypePropertyPackageMd5.Add(4, vGodBannerMd5);
                externalInfo.dictAllTypePropertyPackageMd5.Add(5, vTreasureBoxMd5);
            }
            catch
            {
            }
            return externalInfo;
        }

        private string GetPropertyPackageMd5FromField(string sField)
        {
            // Lowercases the field before splitting. A field beginning with http and ending in
            // &AB12 yields ab12. A field that does not start with http, or has no '&', yields an
            // empty string, and the caller then adds no entry.
            if (sField.Length <= 0)
            {
                return "";
            }
            try
            {
                sField = sField.ToLower();
                if (!sField.StartsWith("http"))
                {
                    return "";
                }
                int iPos = sField.LastIndexOf("&");
                if (iPos == -1)
                {
                    return "";
                }
                return sField.Substring(iPos + 1);
            }
            catch
            {
            }
            return "";
        }

        /// <summary>
        /// Collects the raw resource fields of every item in the last accepted PropList, not just
        /// the filtered vProps, and groups them by kind. Any zip not yet extracted is handed to
        /// PropertyResourceDownloadHelper in one batch. Called from DelayTimer on a pool thread.
        /// </summary>
        private void UpdatePropertyPackageCache()
        {
            try
            {
                if (PropList == null || PropList.vPropsItemList == null || PropList.vPropsItemList.Count <= 0)
                {
                    return;
                }
                List<string> vBigGiftList = new List<string>();
                List<string> vBannerList = new List<string>();
                List<string> vGodBigGiftList = new List<string>();
                List<string> vGodBannerList = new List<string>();
                List<string> vTreasureBoxList = new List<string>();
                foreach (ZENTERIX.PropsItem item in PropList.vPropsItemList)
                {
                    // Ids of 0 or below are skipped here, although HandlePropertyPackageMd5 still
                    // records md5s for them.
                    if (item == null || item.iPropsId <= 0)
                    {
                        continue;
                    }
                    if (item.vPropsIdentity != null && item.vPropsIdentity.Count > 0)
                    {
                        ZENTERIX.PropsIdentity identity = item.vPropsIdentity[0];
                        string sField = identity.sPropBigGiftPc;
                        if (sField.Length > 0)
                        {
                            vBigGiftList.Add(sField);
                        }
                        sField = identity.sPcBannerResource;
                        if (sField.Length > 0)
                        {
                            vBannerList.Add(sField);
                        }
                        sField = identity.sPropPCDown;
                        if (sField.Length > 0)
                        {
                            vTreasureBoxList.Add(sField);
                        }
                    }
                    if (item.vPropsIdentityGod != null && item.vPropsIdentityGod.Count > 0)
                    {
                        ZENTERIX.PropsIdentityGod identityGod = item.vPropsIdentityGod[0];
                        string sGodField = identityGod.sPropBigGiftPc;
                        if (sGodField.Length > 0)
                        {
                            vGodBigGiftList.Add(sGodField);
                        }
                        sGodField = identityGod.sPcBannerResource;
                        if (sGodField.Length > 0)
                        {
                            vGodBannerList.Add(sGodField);
                        }
                    }
                }
                // Each CheckAndGetDownLoadList call below appends to this one list, so all five
                // kinds are sent as a single batch.
                ZipPackageDownloadInfo downloadInfo = new ZipPackageDownloadInfo();
                downloadInfo.vDownloadList = new List<ZipDownloadItem>();
                CheckAndGetDownLoadList(kBigGiftPackageCacheRelativePath, vBigGiftList, ref downloadInfo);
                CheckAndGetDownLoadList(kWorldBannerPackageCacheRelativePath, vBannerList, ref downloadInfo);
                CheckAndGetDownLoadList(kGodBigGiftPackageCacheRelativePath, vGodBigGiftList, ref downloadInfo);
                CheckAndGetDownLoadList(kGodWorldBannerPackageCacheRelativePath, vGodBannerList, ref downloadInfo);
                CheckAndGetDownLoadList(kTreasureBoxPackageCacheRelativePath, vTreasureBoxList, ref downloadInfo);
                if (downloadInfo.vDownloadList.Count > 0)
                {
                    // An empty batch is not sent, for example when every package is already
                    // extracted.
                    PropertyResourceDownloadHelper.Instance().DownloadResource(downloadInfo);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// For each URL&amp;md5 field, the zip is saved as Package\&lt;md5&gt;&lt;ext&gt; and
        /// extracted to Res\&lt;md5&gt; under the given root. The whole field is lowercased before
        /// splitting, so the URL passed to the downloader is lowercase too. Fields that do not
        /// start with http, or have no '&amp;', are skipped.
        /// </summary>
        private void CheckAndGetDownLoadList(string sRelativePath, List<string> vWaitCheckList, ref ZipPackageDownloadInfo downloadInfo)
        {
            try
            {
                if (vWaitCheckList == null || vWaitCheckList.Count <= 0)
                {
                    return;
                }
                string sBasePath = Path.Combine(Path.GetTempPath(), sRelativePath);
                string sPackagePath = Path.Combine(sBasePath, "Package");
                string sResPath = Path.Combine(sBasePath, "Res");
                foreach (string item in vWaitCheckList)
                {
                    string sFile = item.ToLower();
                    if (!sFile.StartsWith("http"))
                    {
                        continue;
                    }
                    int iPos = sFile.LastIndexOf("&");
                    if (iPos == -1)
                    {
                        continue;
                    }
                    string sMd5 = sFile.Substring(iPos + 1);
                    string sUrl = sFile.Substring(0, iPos);
                    // For example, a field ending in &ab12 gives the extract folder Res\ab12 under
                    // this root, and that folder doubles as the "already done" marker.
                    string sExtractPath = Path.Combine(sResPath, sMd5);
                    // 已解压则不再下载
                    if (Directory.Exists(sExtractPath) && new DirectoryInfo(sExtractPath).GetFiles().Length != 0)
                    {
                        // Only top-level files count here, so a Res folder holding only subfolders
                        // is downloaded again. GetResourceDownloadList also accepts subfolders.
                        continue;
                    }
                    string sSavePath = GetPropertyPackageCachePath(sPackagePath, sUrl, sMd5);
                    if (sSavePath.Length == 0)
                    {
                        continue;
                    }
                    ZipDownloadItem downloadItem = new ZipDownloadItem();
                    downloadItem.sFileMd5 = sMd5;
                    downloadItem.sUrl = sUrl;
                    downloadItem.sSavePath = sSavePath;
                    downloadItem.sExtractPath = sExtractPath;
                    downloadInfo.vDownloadList.Add(downloadItem);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Creates the Package folder when needed. The file name is the md5 followed by the URL's
        /// text from its last '.', so md5 ab12 and a URL ending in p.zip give ab12.zip.
        /// </summary>
        private string GetPropertyPackageCachePath(string sCachePath, string sUrl, string sFileMd5)
        {
            try
            {
                // An empty path is returned for a bad absolute URL or an empty md5, and
                // CheckAndGetDownLoadList then skips the item.
                if (sUrl == null || sUrl.Length == 0 || !Uri.IsWellFormedUriString(sUrl, UriKind.Absolute) || sFileMd5 == null || sFileMd5.Length == 0)
                {
                    return "";
                }
                if (!Directory.Exists(sCachePath))
                {
                    Directory.CreateDirectory(sCachePath);
                }
                string sExtension = "";
                // iPos > 0 keeps everything from the last '.' onwards; when the URL has no '.',
                // the file name is the md5 alone.
                int iPos = sUrl.LastIndexOf('.');
                if (iPos > 0)
                {
                    sExtension = sUrl.Substring(iPos, sUrl.Length - iPos);
                }
                string sFileName = sFileMd5 + sExtension;
                return Path.Combine(sCachePath, sFileName);
            }
            catch
            {
            }
            return "";
        }

        /// <summary>
        /// 通用APP资源处理
        /// </summary>
        private void UpdateCommonAppResource()
        {
            // Called on the UI thread each time a list is shown. The reply goes to
            // OnReqAppResourceFinish, which queues the pet, user-card and activity packages.
            try
            {
                GetAppNobleResourceListReq req = new GetAppNobleResourceListReq();
                req.tId = global::MsgBus.CenterInfo.Instance().UserId(false);
                TafReq tarReq = new TafReq();

                tarReq.Pack = WupHelper.MakeupPacket<GetAppNobleResourceListReq>(req, "wupui", "getAppNobleResourceList");
                tarReq.act += OnReqAppResourceFinish;
                NetImpl.Impl.NetRequest(tarReq);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Only the three keys listed below are handled, and other entries in mResourceList are
        /// ignored. These packages carry no file md5, so the MD5 of the URL text names both the
        /// saved zip and the extract folder. A new URL therefore means a new download.
        /// </summary>
        private void OnReqAppResourceFinish(UniPacket pack)
        {
            try
            {
                if (pack == null)
                {
                    return;
                }
                var rsp = WupHelper.PacketToResp<GetAppNobleResourceListRsp>(pack);
                if (rsp == null || rsp.mResourceList == null || rsp.mResourceList.Count <= 0)
                {
                    return;
                }
                Dictionary<string, GetAppNobleResourceItem> vResourceList = rsp.mResourceList;
                // 资源缓存目录
                Dictionary<string, string> vRelativePath = new Dictionary<string, string>();
                vRelativePath.Add("custom_pet_pc", "zenterix_pc\\Cache\\CommonRes\\Pet\\");
                vRelativePath.Add("special_card_pc", "zenterix_pc\\Cache\\CommonRes\\UserCard\\");
                vRelativePath.Add("activity_anim_pc", "zenterix_pc\\Cache\\CommonRes\\Activity\\");
                // 资源类型
                Dictionary<string, int> vResType = new Dictionary<string, int>();
                // These type numbers key the URL md5s given to
                // PropertyImpl.SetCommonResPackageMd5. A resource missing from the reply, or with
                // an empty URL, gets no entry.
                vResType.Add("custom_pet_pc", 1);
                vResType.Add("special_card_pc", 2);
                vResType.Add("activity_anim_pc", 3);
                ZipPackageDownloadInfo downloadInfo = new ZipPackageDownloadInfo();
                downloadInfo.vDownloadList = new List<ZipDownloadItem>();
                Dictionary<int, string> vPackageMd5 = new Dictionary<int, string>();
                foreach (KeyValuePair<string, string> pair in vRelativePath)
                {
                    if (!vResourceList.ContainsKey(pair.Key))
                    {
                        continue;
                    }
                    string sUrl = vResourceList[pair.Key].sFileURL;
                    if (string.IsNullOrEmpty(sUrl))
                    {
                        continue;
                    }
                    // Uses the same UTF-8 URL hashing and lowercase hex format as
                    // GetImageCachePathByUrl.
                    MD5CryptoServiceProvider md5Hasher = new MD5CryptoServiceProvider();
                    byte[] aryHashValue = md5Hasher.ComputeHash(Encoding.UTF8.GetBytes(sUrl));
                    StringBuilder strbResult = new StringBuilder();
                    for (int i = 0; i < aryHashValue.Length; i++)
                    {
                        strbResult.Append(aryHashValue[i].ToString("x2"));
                    }
                    string sUrlMd5 = strbResult.ToString();
                    if (string.IsNullOrEmpty(sUrlMd5))
                    {
                        continue;
                    }
                    if (vResType.ContainsKey(pair.Key))
                    {
                        vPackageMd5.Add(vResType[pair.Key], sUrlMd5);
                    }
                    GetResourceDownloadList(vRelativePath[pair.Key], sUrl, sUrlMd5, ref downloadInfo);
                }
                if (vPackageMd5.Count > 0)
                {
                    PropertyImpl.SetCommonResPackageMd5(vPackageMd5);
                }
                if (downloadInfo.vDownloadList.Count > 0)
                {
                    PropertyResourceDownloadHelper.Instance().DownloadResource(downloadInfo);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// sFileMd5 is left empty; sUrlMd5 here is a hash of the URL, not of the file contents. The
        /// saved zip goes to Package\&lt;url md5&gt;&lt;ext&gt; under the given root.
        /// </summary>
        private void GetResourceDownloadList(string sRelativePath, string sDownloadUrl, string sUrlMd5, ref ZipPackageDownloadInfo downloadInfo)
        {
            try
            {
                if (string.IsNullOrEmpty(sDownloadUrl) || !Uri.IsWellFormedUriString(sDownloadUrl, UriKind.Absolute))
                {
                    return;
                }
                string sBasePath = Path.Combine(Path.GetTempPath(), sRelativePath);
                string sPackagePath = Path.Combine(sBasePath, "Package");
                string sExtractPath = Path.Combine(Path.Combine(sBasePath, "Res"), sUrlMd5);
                // 已解压则不再下载
                if (Directory.Exists(sExtractPath))
                {
                    DirectoryInfo dirInfo = new DirectoryInfo(sExtractPath);
                    // Any file or subfolder in the extract folder counts as already extracted, so
                    // nothing is queued.
                    if (dirInfo.GetFiles().Length != 0 || dirInfo.GetDirectories().Length != 0)
                    {
                        return;
                    }
                }
                string sExtension = "";
                int iPos = sDownloadUrl.LastIndexOf('.');
                if (iPos > 0)
                {
                    sExtension = sDownloadUrl.Substring(iPos, sDownloadUrl.Length - iPos);
                }
                // For example, a URL ending in pet.zip with URL md5 h is saved as Package\h.zip.
                string sFileName = sUrlMd5 + sExtension;
                string sSavePath = Path.Combine(sPackagePath, sFileName);
                ZipDownloadItem downloadItem = new ZipDownloadItem();
                downloadItem.sFileMd5 = "";
                downloadItem.sUrl = sDownloadUrl;
                downloadItem.sSavePath = sSavePath;
                downloadItem.sExtractPath = sExtractPath;
                downloadInfo.vDownloadList.Add(downloadItem);
            }
            catch
            {
            }
        }

        #endregion

        #region 点击道具控制

        /// <summary>
        /// 设置首先显示的道具
        /// </summary>
        private void SetFirsShowProp(ObservableCollection<UIPorpertyItem> _allProps)
        {
            // The page size is the smaller of FirstToShowPropCount and MaxPropCountCanShow, so 8
            // and 4 give 4. With only 3 props the page holds 3 and CurShowEndIndex becomes 2. With
            // no props it becomes -1, which CheckLeftAndRightBtnCanClick treats as the end of the
            // list.
            try
            {
                ObservableCollection<UIPorpertyItem> _showProps = new ObservableCollection<UIPorpertyItem>();
                // 首先需要显示的道具数量
                int iNum = FirstToShowPropCount;
                // 当前设置页面的大小，提供有滚动条的显示方案
                if (iNum > MaxPropCountCanShow)
                {
                    iNum = MaxPropCountCanShow;
                }

                for (int i = 0; i < iNum; i++)
                {
                    if (i < _allProps.Count)
                    {
                        _showProps.Add(_allProps[i]);
                    }
                }
                // 当前绑定的显示道具item列表
                VCurProps = _showProps;

                // 当前显示道具开始索引
                CurShowBeginIndex = 0;
                // 当前显示道具结束索引
                CurShowEndIndex = _showProps.Count - 1;

                // 检查左右按钮是否点击
                CheckLeftAndRightBtnCanClick();
            }
            catch (Exception e)
            {

            }
        }
        /// <summary>
        /// Page Size 变化，重置当前显示的数据
        /// </summary>
        public void PropPageSizeChange(int _curMaxShowCount)
        {
            // Growing adds items after CurShowEndIndex, up to the smaller of the new size and
            // FirstToShowPropCount. Shrinking drops items from the end. For example, with props 0
            // to 9, window 6 to 7, FirstToShowPropCount 8 and a size change from 2 to 4, two items
            // are needed. Since 7+2 = 9 is below 10, items 8 and 9 are appended.
            try
            {
                if (_curMaxShowCount <= 0)
                {
                    return;
                }
                // 数据是否完全获取到，未获取到则延后设定或者不设定
                if (bPropDownload == false)
                {
                    // The size is only recorded here; SetFirsShowProp applies it when the list
                    // arrives.
                    MaxPropCountCanShow = _curMaxShowCount;
                    return;
                }
                ObservableCollection<UIPorpertyItem> _showProps = new ObservableCollection<UIPorpertyItem>(VCurProps);
                // 当前设置需要显示的数量
                // 当前元素个数小于需要显示的个数，需要从后开始添加
                if (_curMaxShowCount > MaxPropCountCanShow)
                {
                    int iNum = _curMaxShowCount;
                    if (iNum > FirstToShowPropCount)
                    {
                        iNum = FirstToShowPropCount;
                    }

                    // 需要添加的个数
                    int iNeedAddNum = iNum - (CurShowEndIndex - CurShowBeginIndex + 1);
                    // The items after the window must fill the whole shortfall; otherwise the
                    // sliding branch below is taken.
                    if (CurShowEndIndex + iNeedAddNum < vProps.Count)
                    {
                        for (int i = CurShowEndIndex + 1; i < vProps.Count; i++)
                        {
                            if (iNeedAddNum <= 0)
                            {
                                break;
                            }
                            _showProps.Add(vProps[i]);
                            CurShowEndIndex += 1;
                            iNeedAddNum -= 1;
                        }
                    }
                    else
                    {
                        // 含有之前的开始索引，开始索引向后退
                        CurShowEndIndex = vProps.Count - 1;
                        // For example, with ten props, window 8 to 9 and a size change from 2 to
                        // 4, 9+2 is not below 10. End therefore becomes 9 and Begin 6, and items 6
                        // to 9 are shown.
                        CurShowBeginIndex = CurShowEndIndex - iNum + 1;
                        if (CurShowBeginIndex < 0)
                        {
                            CurShowBeginIndex = 0;

                        }
                        _showProps.Clear();
                        for (int i = CurShowBeginIndex; i <= CurShowEndIndex; i++)
                        {
                            if (i < 0 || i > vProps.Count)
                            {
                                break;
                            }
                            _showProps.Add(vProps[i]);
                        }
                    }
                    VCurProps = _showProps;
                }
                else if (_curMaxShowCount < MaxPropCountCanShow)
                {
                    int iNum = _curMaxShowCount;
                    if (iNum > FirstToShowPropCount)
                    {
                        iNum = FirstToShowPropCount;
                    }

                    // 当前显示个数
                    int iCurShow = CurShowEndIndex - CurShowBeginIndex + 1;
                    // 需要删除队尾的个数
                    if (iCurShow > iNum)
                    {
                        // For example, window 0 to 3 shrinking to 2 removes two items from the end
                        // and leaves CurShowEndIndex at 1.
                        for (int i = iCurShow; i > iNum; i--)
                        {
                            if (_showProps.Count > 0)
                            {
                                _showProps.RemoveAt(_showProps.Count - 1);
                                CurShowEndIndex--;
                            }
                        }
                        VCurProps = _showProps;
                    }
                }

                // 检查左右按钮是否点击
                CheckLeftAndRightBtnCanClick();

                // Stored last, so the comparisons above use the previous size.
                MaxPropCountCanShow = _curMaxShowCount;
            }
            catch (Exception e)
            {

            }
        }


        private RelayCommand _leftBtnCmd;
        /// <summary>
        /// 点击左边按钮
        /// </summary>
        public RelayCommand LeftBtnCmd =>
            _leftBtnCmd ?? (_leftBtnCmd = new RelayCommand(() =>
            {
                // Steps back by one page, the smaller of FirstToShowPropCount and
                // MaxPropCountCanShow, clamped at 0. With a page of 4, window 5 to 8 moves to 1 to
                // 4, and window 2 to 5 moves to 0 to 3, overlapping the old window.
                try
                {
                    if (CurShowBeginIndex == 0)
                    {
                        return;
                    }

                    int iNum = FirstToShowPropCount;
                    // 当前设置页面的大小，提供有滚动条的显示方案
                    if (iNum > MaxPropCountCanShow)
                    {
                        iNum = MaxPropCountCanShow;
                    }

                    // A page of zero or less leaves Begin where it is or moves it forward, and the
                    // bounds checks below then decide what is shown.
                    CurShowBeginIndex -= iNum;
                    if (CurShowBeginIndex < 0)
                    {
                        CurShowBeginIndex = 0;
                    }


                    CurShowEndIndex = CurShowBeginIndex + iNum - 1;


                    if (CurShowEndIndex >= vProps.Count)
                    {
                        CurShowEndIndex = vProps.Count - 1;
                    }
                    ObservableCollection<UIPorpertyItem> _showProps = new ObservableCollection<UIPorpertyItem>();
                    for (int i = CurShowBeginIndex; i <= CurShowEndIndex; i++)
                    {
                        if (i < 0 || i >= vProps.Count)
                        {
                            return;
                        }
                        _showProps.Add(vProps[i]);
                    }

                    VCurProps = _showProps;

                    // 检查左右按钮是否点击
                    CheckLeftAndRightBtnCanClick();
                }
                catch (Exception e)
                {

                }
            }));

        private RelayCommand _rightBtnCmd;

        public RelayCommand RightBtnCmd =>
            _rightBtnCmd ?? (_rightBtnCmd = new RelayCommand(() =>
            {
                // Moves to the items just after the current window, and the last page may be
                // short. For example, with ten props and a page of 4, window 4 to 7 moves to 8 to
                // 9, and the right button is then disabled.
                try
                {
                    if (CurShowEndIndex == vProps.Count - 1)
                    {
                        return;
                    }

                    int iNum = FirstToShowPropCount;
                    // 当前设置页面的大小，提供有滚动条的显示方案
                    if (iNum > MaxPropCountCanShow)
                    {
                        iNum = MaxPropCountCanShow;
                    }

                    // With a page size of zero or less there is no page to move to. Without this
                    // check, End would fall below Begin.
                    if (iNum <= 0)
                    {
                        return;
                    }

                    CurShowBeginIndex = CurShowEndIndex + 1;
                    if (CurShowBeginIndex >= vProps.Count)
                    {
                        return;
                    }

                    CurShowEndIndex = CurShowBeginIndex + iNum - 1;


                    if (CurShowEndIndex >= vProps.Count)
                    {
                        CurShowEndIndex = vProps.Count - 1;
                    }
                    ObservableCollection<UIPorpertyItem> _showProps = new ObservableCollection<UIPorpertyItem>();
                    for (int i = CurShowBeginIndex; i <= CurShowEndIndex; i++)
                    {
                        if (i < 0 || i >= vProps.Count)
                        {
                            return;
                        }
                        _showProps.Add(vProps[i]);
                    }
                    VCurProps = _showProps;

                    // 检查左右按钮是否点击
                    CheckLeftAndRightBtnCanClick();
                }
                catch (Exception e)
                {

                }
            }));


        /// <summary>
        /// 检查左右按钮是否点击
        /// </summary>
        void CheckLeftAndRightBtnCanClick()
        {
            // Left is enabled when the window starts after index 0. Right is enabled when the
            // window ends before the last item of vProps.
            try
            {
                if (vProps == null)
                {
                    BLeftBtnCanClick = false;
                    BRightBtnCanClick = false;
                    return;
                }

                if (CurShowBeginIndex <= 0)
                {
                    BLeftBtnCanClick = false;
                }
                else
                {
                    BLeftBtnCanClick = true;
                }


                if (CurShowEndIndex >= vProps.Count - 1)
                {
                    BRightBtnCanClick = false;
                }
                else
                {
                    BRightBtnCanClick = true;
                }
            }
            catch (Exception e)
            {

            }
        }

        #endregion

        #region 获取周星道具

        /// <summary>
        /// 需要先获取Id列表，然后以Id列表来请求当前道具
        /// </summary>
        void UpdatePropertyList()
        {
            // OnGetWeekStartFinish calls ReqPropertyList on a missing, empty or complete reply, so
            // this request is the first link of the list chain started by DoStart.
            try
            {
                WeekStarPropsIdsReq req = new WeekStarPropsIdsReq();
                req.tUserId = global::MsgBus.CenterInfo.Instance().UserId(false);
                req.iGameID = lGameId;
                req.iWeekStarType = 0; //新版所有的周星(周、月、新秀)都包含在一起
                TafReq tarReq = new TafReq();

                tarReq.Pack = WupHelper.MakeupPacket<WeekStarPropsIdsReq>(req, "liveui", "getCurWeekStarPropsIds");
                tarReq.act += OnGetWeekStartFinish;
                NetImpl.Impl.NetRequest(tarReq);
            }
            catch
            {

            }
        }

        /// <summary>
        /// The id set is cleared first, so a failed or empty reply leaves no props marked as
        /// week-star.
        /// </summary>
        void OnGetWeekStartFinish(UniPacket pack)
        {
            try
            {
                _vWeekStartBankProIdList.Clear();
                if (pack == null)
                {
                    ReqPropertyList();
                    return;
                }
                var rsp = WupHelper.PacketToResp<WeekStarPropsIds>(pack);
                if (rsp == null || rsp.vPropsId == null || rsp.vPropsId.Count <= 0)
                {
                    ReqPropertyList();
                    return;
                }
                // 字到字典
                foreach (var item in rsp.vPropsId)
                {
                    // A repeated id is stored once.
                    int iTemp = (int)item;
                    if (!_vWeekStartBankProIdList.ContainsKey(iTemp))
                    {
                        _vWeekStartBankProIdList.Add(iTemp, 0);
                    }
                }
                //通知周星类型变化
                WeekStarTypeChangeNotice notice = new WeekStarTypeChangeNotice();
                // The notice is posted only when the reply carries at least one id.
                notice.iWeekStarType = rsp.iWeekStarType;
                notice.lPid = lPid;
                notice.lTid = lTid;
                CommImpl.Impl.PostMessage(notice);

                ReqPropertyList();
            }
            catch
            {

            }
        }

        /// <summary>
        /// Applies the change at once so the UI reacts, then restarts the 2-second timer that
        /// fetches the server count. For example, with a count of 5, changes of -1 and -1 within a
        /// second show 4 and then 3, and one server request follows.
        /// </summary>
        public void UpdateTigerFood(int changeCount)
        {
            int iTigerFoodCountNew = iTigerFoodCount + changeCount;
            UpdateTigerFoodCount(iTigerFoodCountNew);

            TafLog log = new TafLog(string.Format("UpdateTigerFood: changeCount={0}, tigerFoodCount={1}", changeCount, iTigerFoodCount));
            CommImpl.Impl.PostMessage(log);
            // Stopping before starting resets the interval, so a burst of changes leads to one
            // fetch.
            if (_updateTigerFoodTimer.Enabled)
            {
                _updateTigerFoodTimer.Stop();
            }
            _updateTigerFoodTimer.Start();
        }

        /// <summary>
        /// Asks getUserCardPackage for the props card package; OnGetCardPackageAction then sets the
        /// count.
        /// </summary>
        public void UpdateTigerFood()
        {
            try
            {
                // Does nothing while logged out; the logout handler has already set the count to
                // 0.
                if (!NetImpl.Impl.loginProxy.LoginArgs.bLogin)
                {
                    return;
                }

                GetUserCardPackageReq req = new GetUserCardPackageReq();
                req.tId = global::MsgBus.CenterInfo.Instance().UserId(false);
                req.eTempleteType = (int)CardTemplateType.CARDTEMPLATETYPE_PROPS;
                req.eSource = (int)CardDataReqSource.CARDDATAREQSOURCE_PROPSPANEL;
                TafReq tarReq = new TafReq();

                tarReq.Pack = WupHelper.MakeupPacket<GetUserCardPackageReq>(req, "liveui", "getUserCardPackage");
                tarReq.act += OnGetCardPackageAction;
                NetImpl.Impl.NetRequest(tarReq);

                TafLog log = new TafLog(string.Format("Req Is Sended: Uid={0}, TokenType={1}", req.tId.lUid, req.tId.iTokenType));
                CommImpl.Impl.PostMessage(log);
            }
            catch (Exception e)
            {
                TafLog log = new TafLog(e.Message.ToString(), true);
                CommImpl.Impl.PostMessage(log);
            }
        }

        private void OnGetCardPackageAction(UniPacket pack)
        {
            try
            {
                if (pack == null)
                {
                    TafLog log = new TafLog("Pack Is Null", true);
                    CommImpl.Impl.PostMessage(log);
                    return;
                }
                var rsp = WupHelper.PacketToResp<GetUserCardPackageResp>(pack);

                if (rsp == null)
                {
                    TafLog log = new TafLog("Rsp Is Null", true);
                    CommImpl.Impl.PostMessage(log);
                    return;
                }

                // Every entry with ITEMTYPE_PROPS sets the count, so when there are several such
                // entries the last one wins. A reply with none leaves the count unchanged, and a
                // null list throws and is only logged.
                foreach (var info in rsp.vUserCardItemCountLists)
                {
                    if (info.iItemType == (int)CardItemType.ITEMTYPE_PROPS)
                    {
                        UpdateTigerFoodCount((int)info.iItemCount);

                        TafLog log = new TafLog(string.Format("UpdateTigerFood OnGetCardPackageAction: tigerFoodCount={0}", iTigerFoodCount));
                        CommImpl.Impl.PostMessage(log);
                    }
                }
            }
            catch (Exception e)
            {
                TafLog log = new TafLog(e.Message.ToString(), true);
                CommImpl.Impl.PostMessage(log);
            }
        }

        /// <summary>
        /// Sets the bound count and copies it to every item in vProps with id 4. Items built later
        /// receive it from FilterPropListItem.
        /// </summary>
        private void UpdateTigerFoodCount(int iNewCount)
        {
            try
            {
                iTigerFoodCount = iNewCount;
                foreach (UIPorpertyItem uiItem in vProps)
                {
                    if (uiItem.propertyItem != null && uiItem.propertyItem.iPropsId == 4)
                    {
                        uiItem.iFreeCount = iTigerFoodCount;
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Sends the same request shape as ReqPropertyList with the current ids and md5, but its
        /// reply changes only lOnceLimitGodBean and leaves PropList alone.
        /// </summary>
        private void UpdateOnceLimitGodBean()
        {
            try
            {
                GetPropsListReq req = new GetPropsListReq();
                req.tUserId = global::MsgBus.CenterInfo.Instance().UserId();
                req.lSid = this.lTid;
                req.lSubSid = this.lSid;
                req.lPresenterUid = this.lPid;
                req.sMd5 = PropListMd5;
                req.iTemplateType = 65;
                var tarReq = new TafReq();

                tarReq.Pack = WupHelper.MakeupPacket<GetPropsListReq>(req, "PropsUIServer", "getPropsList");
                // Attached through act3, so the handler receives the packet together with an
                // object and a return code.
                tarReq.act3 += OnUpdateOnceLimitGodBeanAction;
                NetImpl.Impl.NetRequest(tarReq);
                var log = new TafLog(string.Format("req limit godbean uid={0},pid={1}", req.tUserId.lUid, req.lPresenterUid));
                CommImpl.Impl.PostMessage(log);
            }
            catch
            {

            }
        }

        /// <summary>
        /// Unlike OnPropListAction, this handler stores the limit without checking login state. A
        /// reply that fails to convert throws, is swallowed, and leaves the previous value.
        /// </summary>
        private void OnUpdateOnceLimitGodBeanAction(UniPacket pack, object obj, int iRet)
        {
            try
            {
                if (pack == null)
                {
                    return;
                }
                var rsp = WupHelper.PacketToResp<GetPropsListRsp>(pack);

                lOnceLimitGodBean = rsp.lOnceLimitGreenBean;
                var log = new TafLog(string.Format("limit godbean :{0}", lOnceLimitGodBean));
                CommImpl.Impl.PostMessage(log);
            }
            catch
            {
            }
        }

        #endregion

    }
}
