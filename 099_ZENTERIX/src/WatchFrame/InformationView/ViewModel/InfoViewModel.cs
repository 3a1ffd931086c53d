/*
 * Backs the information panel of the live room being watched, holding the presenter's display
 * data, subscription state, guild details, presenter level progress, a score and a list of
 * recommended live channels as bindable properties. Bus messages drive it. A PlayVideo message
 * resets the panel, stores the pid/tid/sid triple and starts the guild and recommendation
 * requests. A LiveInfoNotice fills in presenter details and fires the subscription, config, level
 * and score requests, and StopVideo stops the periodic refresh. Each request is packed with
 * WupHelper, sent through NetImpl.Impl.NetRequest and answered in a callback that decodes the
 * response, and pushed notices keep popularity, subscriber count, level and score current between
 * requests.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using ZENTERIX;
using Zenterix.MessageBus;
using Zenterix.MessageBus.CmdLog;
using Zenterix.MessageBus.CmdNet;
using Zenterix.MessageBus.CmdVideo;
using Zenterix.MessageBus.CmdPage;
using Zenterix.MessageBus.Login;
using Zenterix.MessageBus.CmdLogin;
using Zenterix.MessageBus.CmdRenew;
using Zenterix.MessageBus.CmdIM;
using Zenterix.MessageBus.CmdReport;
using Zenterix.MessageBus.CmdWin;
using Zenterix.Utility.DebugInfo;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using GalaSoft.MvvmLight.Threading;
using System.Windows.Media.TextFormatting;
using Zenterix.WatchFrame.InformationView.Model;
using System.Windows.Threading;
using Wup;
using Wup.Jce;

namespace Zenterix.WatchFrame.InformationView.ViewModel
{
    /// <summary>
    /// Every bindable property goes through ViewModelBase.Set, which stores the value and raises a
    /// change notification only when the value differs. Properties that bindings observe as
    /// collections or models are replaced through the UI dispatcher; plain values are often set
    /// straight from network callbacks.
    /// </summary>
    class InfoViewModel : ViewModelBase
    {
        /// <summary>
        /// Counts retries of the first recommendation request for a room after an empty (null)
        /// response. It is reset to zero only when a non-null response arrives, and the postfix
        /// test in the callback allows at most three retries.
        /// </summary>
        int iTryReqRecommendLivingInfoCount = 0;

        /// <summary>
        /// Created lazily by the RecommendLiveVideoCmd getter, so every binding shares one command
        /// instance.
        /// </summary>
        private RelayCommand<object> _RecommendLiveVideoCmd;
        /// <summary>
        /// Full recommendation list, sorted by attendee count and ending with the placeholder item
        /// when non-empty. It is the source that IncreaseRecommendLiveVideoListUI pages into
        /// vRecommendLiveUi, so it may hold more entries than the UI shows.
        /// </summary>
        public List<RecommendLiveInfo> vRecommendLivingList { get; set; } = new List<RecommendLiveInfo>();
        /// <summary>
        /// Snapshot of the last published list keyed by lUid. The recommendation callback compares
        /// each new response against it, and the UI is rebuilt only when a presenter appears,
        /// disappears or changes attendee count.
        /// </summary>
        private Dictionary<long, RecommendLiveInfo> vDictRecommendVideoItems = new Dictionary<long, RecommendLiveInfo>();

        /// <summary>
        /// The page of recommendations actually bound to the UI. It is replaced wholesale when the
        /// list changes, grown ten at a time by IncreaseRecommendLiveVideoListUI and cleared on
        /// room switch, each time on the UI dispatcher.
        /// </summary>
        private ObservableCollection<RecommendLiveInfo> _vRecommendLiveUi = new ObservableCollection<RecommendLiveInfo>();
        public ObservableCollection<RecommendLiveInfo> vRecommendLiveUi
        {
            get { return _vRecommendLiveUi; }
            set { base.Set(() => this.vRecommendLiveUi, ref _vRecommendLiveUi, value); }
        }


        /// <summary>
        /// Replaced by a new instance rather than edited, so a binding to GuildInfo refreshes
        /// through a single property change.
        /// </summary>
        private GuildInfoModel _GuildInfo = new GuildInfoModel();
        public GuildInfoModel GuildInfo
        {
            get { return _GuildInfo; }
            set { base.Set(() => this.GuildInfo, ref _GuildInfo, value); }
        }

        /// <summary>
        /// Invoked by RecommendLiveVideoCmd before the switch messages are posted, giving the host
        /// view a hook to react to the room change first.
        /// </summary>
        public Action ChangeRoomAction { get; set; }

        //获取公会id
        private void ReqGuildIdByChannel()
        {
            // First stage of a two-step lookup: ask for the guild id of the current presenter, and
            // OnGetGuildIdFinish then asks for the guild details.
            try
            {
                // The old guild is cleared first, on the UI thread, so a previous room's guild
                // does not stay on screen when lPid is invalid or the lookup fails.
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    try
                    {
                        //清空公会信息
                        GuildInfo = new GuildInfoModel();
                    }
                    catch (System.Exception)
                    {
                    }
                });

                // A pid of zero or below means no presenter is known, so the panel keeps the empty
                // guild and no request is made.
                if (lPid <= 0)
                {
                    return;
                }

                GetGuildIdReq req = new GetGuildIdReq();
                req.vPids = new List<long>();
                req.vPids.Add(lPid);
                req.tId = new UserId();
                loginProxy.FillUserId(req.tId);
                TafReq tafReq = new TafReq();
                // The request is packed with its target servant and function names, and act
                // receives the response packet, or null, when the network layer finishes.
                tafReq.Pack = WupHelper.MakeupPacket(req, "guildui", "getGuildId");
                tafReq.act = OnGetGuildIdFinish;
                NetImpl.Impl.NetRequest(tafReq);
            }
            catch (System.Exception)
            {
            }
        }

        //响应获取公会ID
        private void OnGetGuildIdFinish(UniPacket pack)
        {
            // The response maps pids to guild ids. Only the entry for lPid as it stands when the
            // response arrives is used, and no guild request follows when that entry is missing or
            // not positive.
            try
            {
                if (pack == null)
                {
                    return;
                }

                GetGuildIdRsp rsp = WupHelper.PacketToResp<GetGuildIdRsp>(pack);
                if (rsp == null)
                {
                    return;
                }

                if (rsp.mPid2GuildIds != null && rsp.mPid2GuildIds.Count > 0)
                {
                    if (rsp.mPid2GuildIds.ContainsKey(lPid))
                    {
                        long guildId = rsp.mPid2GuildIds[lPid];
                        if (guildId > 0)
                        {
                            ReqGuildInfoByGuildId(guildId);
                        }
                    }
                }

                // Logs how many pid-to-guild entries came back, after any guild request has
                // already been sent.
                TafLog tafLog = new TafLog(string.Format("ZENTERIX.GetGuildIdRsp iCount={0}", rsp.mPid2GuildIds.Count), false);
                CommImpl.Impl.PostMessage(tafLog);
            }
            catch (System.Exception)
            {
            }
        }

        private void ReqGuildInfoByGuildId(long guildId)
        {
            // Second stage: fetch the guild's base details, with OnGetGuildInfoFinish as the
            // callback. Ids of zero or below are ignored here too.
            try
            {
                if (guildId <= 0)
                {
                    return;
                }

                GetGuildBaseReq req = new GetGuildBaseReq();
                req.tId = new UserId();
                loginProxy.FillUserId(req.tId);
                req.lGuildId = guildId;
                TafReq tafReq = new TafReq();
                tafReq.Pack = WupHelper.MakeupPacket(req, "guildui", "getGuildBase");
                tafReq.act = OnGetGuildInfoFinish;
                NetImpl.Impl.NetRequest(tafReq);
            }
            catch (System.Exception)
            {
            }
        }

        //响应获取公会信息
        private void OnGetGuildInfoFinish(UniPacket pack)
        {
            // Null packet, undecodable response or a missing tInfo each leave GuildInfo as the
            // empty model set by ReqGuildIdByChannel.
            try
            {
                if (pack == null)
                {
                    return;
                }

                GetGuildBaseRsp rsp = WupHelper.PacketToResp<GetGuildBaseRsp>(pack);
                if (rsp == null)
                {
                    return;
                }

                if (rsp.tInfo == null)
                {
                    return;
                }

                // The new model is filled and assigned inside the UI dispatch, so the binding sees
                // one complete object rather than fields changing one by one.
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    try
                    {
                        GuildInfoModel guildInfo = new GuildInfoModel();
                        guildInfo.sName = rsp.tInfo.sName;
                        guildInfo.sLogo = rsp.tInfo.sLogo;
                        guildInfo.lGuildId = rsp.tInfo.lGuildId;
                        guildInfo.lGuildNo = rsp.tInfo.lGuildNo;

                        // The label prefix is added only when a description exists. An empty
                        // description leaves sDesc at the model's default.
                        if (!string.IsNullOrEmpty(rsp.tInfo.sDesc))
                        {
                            guildInfo.sDesc = "简介：" + rsp.tInfo.sDesc;
                        }

                        guildInfo.iGuildType = rsp.tInfo.iGuildType;

                        GuildInfo = guildInfo;
                    }
                    catch (System.Exception)
                    {
                    }
                });

                TafLog tafLog = new TafLog(string.Format("ZENTERIX.GetGuildBaseRsp sName={0},lGuild={1} ", rsp.tInfo.sName,rsp.tInfo.lGuildId), false);
                CommImpl.Impl.PostMessage(tafLog);

            }
            catch (System.Exception)
            {
            }
        }

        private void ReqRecommendLivingInfoByChannel(bool isUpdate)
        {
            // Requests the live channels recommended for the current channel lTid/lSid. TempObj
            // carries isUpdate through the network layer, and it comes back as the second argument
            // of the act2 callback.
            try
            {
                GetLivingInfoByChannelReq req = new GetLivingInfoByChannelReq();
                req.tId = new UserId();
                Zenterix.MessageBus.NetImpl.Impl.loginProxy.FillUserId(req.tId);
                req.lTopSid = lTid;
                req.lSubSid = lSid;
                TafReq tafReq = new TafReq();
                tafReq.Pack = WupHelper.MakeupPacket(req, "liveui", "getLivingInfoByChannel");
                tafReq.TempObj = isUpdate;
                tafReq.act2 = OnGetRecommendLivingInfoFinish;
                NetImpl.Impl.NetRequest(tafReq);
            }
            catch (System.Exception)
            {
            }
        }

        private void OnGetRecommendLivingInfoFinish(UniPacket pack, object param)
        {
            try
            {
                if (pack == null || param == null)
                {
                    return;
                }

                // The boxed bool prints as "True" or "False", which bool.Parse accepts, giving
                // back the flag passed to ReqRecommendLivingInfoByChannel.
                bool isUpdate = bool.Parse(param.ToString());

                GetLivingInfoByChannelRsp rsp = WupHelper.PacketToResp<GetLivingInfoByChannelRsp>(pack);

                // A full load (room switch) drops the previous lists, which empties the comparison
                // snapshot so every returned presenter counts as new. A timer update keeps them so
                // unchanged results can be detected.
                if (!isUpdate)
                {
                    vRecommendLivingList.Clear();
                    vDictRecommendVideoItems.Clear();
                }

                if (rsp != null)
                {
                    // Any decoded response ends the retry sequence, even one with no channels.
                    iTryReqRecommendLivingInfoCount = 0;

                    bool hasNewVideoId = false;
                    List<RecommendLiveInfo> vRecommendLiveInfoTemp = new List<RecommendLiveInfo>();
                    Dictionary<long, RecommendLiveInfo> vDictRecommendVideoItemsTemp = new Dictionary<long, RecommendLiveInfo>();

                    // Each server entry is copied into a RecommendLiveInfo and added to both the
                    // new list and the new lUid dictionary. If a response repeats an lUid,
                    // Dictionary.Add throws and the catch at the bottom ends the handler without
                    // publishing anything.
                    foreach (var item in rsp.vGameLiveInfo)
                    {
                        RecommendLiveInfo recommendLiveInfo = new RecommendLiveInfo();

                        recommendLiveInfo.iAttendeeCount = item.iAttendeeCount;
                        recommendLiveInfo.lUid = item.lUid;
                        recommendLiveInfo.lChannelId = item.lChannelId;
                        recommendLiveInfo.lSubchannel = item.lSubchannel;
                        recommendLiveInfo.sNick = item.sNick;
                        recommendLiveInfo.sLiveDesc = item.sLiveDesc;
                        recommendLiveInfo.sGameName = item.sGameName;
                        recommendLiveInfo.sVideoCaptureUrl = item.sVideoCaptureUrl;
                        recommendLiveInfo.sAvatarUrl = item.sAvatarUrl;

                        vRecommendLiveInfoTemp.Add(recommendLiveInfo);
                        vDictRecommendVideoItemsTemp.Add(recommendLiveInfo.lUid, recommendLiveInfo);

                        // The first lUid missing from the previous snapshot marks the list as
                        // changed. The flag then short-circuits this check for the remaining
                        // items.
                        if (!hasNewVideoId && !vDictRecommendVideoItems.ContainsKey(item.lUid))
                        {
                            hasNewVideoId = true;
                        }
                    }

                    // OrderByDescending is a stable sort, so presenters with equal attendee counts
                    // keep the server's order. For example, counts 50, 900, 50 become 900, 50, 50.
                    vRecommendLiveInfoTemp = new List<RecommendLiveInfo>(vRecommendLiveInfoTemp.OrderByDescending(item => item.iAttendeeCount));

                    //判断数量是否有变化
                    if (!hasNewVideoId)
                    {
                        // With no new ids, the reverse check looks for a presenter that left or
                        // whose attendee count moved. For example, a previous count of 120 against
                        // 130 now marks the list as changed. If neither happens, nothing is
                        // published and the UI keeps its current page.
                        foreach (KeyValuePair<long, RecommendLiveInfo> kvPair in vDictRecommendVideoItems)
                        {
                            if (!vDictRecommendVideoItemsTemp.ContainsKey(kvPair.Key)
                                || kvPair.Value.iAttendeeCount != vDictRecommendVideoItemsTemp[kvPair.Key].iAttendeeCount)
                            {
                                hasNewVideoId = true;
                                break;
                            }
                        }
                    }

                    //加入"更多精彩推荐"
                    if (vRecommendLiveInfoTemp.Count > 0)
                    {
                        RecommendLiveInfo recommendLiveInfo_MoreVideo = new RecommendLiveInfo();
                        recommendLiveInfo_MoreVideo.bIsEmptyTypeItem = true;
                        vRecommendLiveInfoTemp.Add(recommendLiveInfo_MoreVideo);
                    }

                    // Only on a change are the snapshot and the full list replaced and a fresh
                    // first page built. Assigning new objects here, rather than editing the old
                    // ones, leaves any page already handed to the UI untouched.
                    if (hasNewVideoId)
                    {
                        vDictRecommendVideoItems = vDictRecommendVideoItemsTemp;
                        vRecommendLivingList = vRecommendLiveInfoTemp;

                        // The first page holds at most ten items, counting the placeholder. With
                        // four channels the page is four channels plus the placeholder; with
                        // twenty it is the ten most watched.
                        ObservableCollection<RecommendLiveInfo> liveTagTemp = new ObservableCollection<RecommendLiveInfo>();
                        foreach (var item in vRecommendLiveInfoTemp)
                        {
                            liveTagTemp.Add(item);
                            if (liveTagTemp.Count >= 10)
                            {
                                break;
                            }
                        }

                        DispatcherHelper.CheckBeginInvokeOnUI(() =>
                        {
                            try
                            {
                                vRecommendLiveUi = liveTagTemp;
                            }
                            catch
                            {
                            }
                        });
                    }
                }
                else
                {
                    // A null response on a full load is retried after a one-second pause on the
                    // callback's thread. Since the counter is tested before incrementing, values
                    // 0, 1 and 2 pass, giving three retries. Timer updates are never retried.
                    if (!isUpdate)
                    {
                        //最多请求3次
                        if (iTryReqRecommendLivingInfoCount++ < 3)
                        {
                            Thread.Sleep(1000);
                            ReqRecommendLivingInfoByChannel(false);
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Grows the visible page by the next ten entries of the full list. With 26 entries (25
        /// channels plus placeholder) and 10 shown, one call adds entries 10 to 19, the next adds
        /// 20 to 25, and later calls do nothing.
        /// </summary>
        public void IncreaseRecommendLiveVideoListUI()
        {
            try
            {
                // Counts are read on the calling thread, and the batch is appended on the UI
                // thread. Two quick calls made before the first dispatch runs can therefore pick
                // the same start index.
                if (vRecommendLivingList.Count > vRecommendLiveUi.Count)
                {
                    List<RecommendLiveInfo> vtemp = new List<RecommendLiveInfo>();
                    for (int iIndex = vRecommendLiveUi.Count; iIndex < vRecommendLivingList.Count; iIndex++)
                    {
                        if (vtemp.Count >= 10)
                        {
                            break;
                        }

                        vtemp.Add(vRecommendLivingList[iIndex]);
                    }

                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                        {
                            try
                            {
                                foreach (RecommendLiveInfo item in vtemp)
                                {
                                    vRecommendLiveUi.Add(item);
                                }
                            }
                            catch (System.Exception)
                            {
                            }
                        });
                }
            }
            catch (System.Exception)
            {
            }
        }

        public RelayCommand<object> RecommendLiveVideoCmd
        {
            get
            {
                if (_RecommendLiveVideoCmd == null)
                {
                    // Accepts only RecommendLiveInfo parameters; any other object is ignored. The
                    // order is: run ChangeRoomAction, post GoWatch, post PlayVideo with the chosen
                    // presenter's pid and channel triple, then post the click statistic.
                    _RecommendLiveVideoCmd = new RelayCommand<object>((obj) =>
                    {
                        try
                        {
                            if (obj is RecommendLiveInfo)
                            {
                                ChangeRoomAction?.Invoke();

                                //切换视频
                                CommImpl.Impl.PostMessage(new GoWatch());
                                RecommendLiveInfo item = obj as RecommendLiveInfo;
                                PlayVideo pv = new PlayVideo();
                                pv.lPid = item.lUid;
                                pv.lTid = item.lChannelId;
                                pv.lSid = item.lSubchannel;
                                CommImpl.Impl.PostMessage(pv);

                                CommImpl.Impl.PostMessage(new ClickEvent
                                {
                                    sEventKey = "Audience/LiveRoom/Recommend/LiveList"
                                });
                            }
                        }
                        catch
                        {
                        }
                    });
                }
                return _RecommendLiveVideoCmd;
            }
        }

        /// <summary>
        /// lPid and lTid are plain properties without change notification, while lSid notifies. All
        /// three are read by the outgoing requests as they stand at send time.
        /// </summary>
        public long lPid { get; set; }
        public long lTid { get; set; }

        private long _lSid = 0;
        public long lSid
        {
            get { return _lSid; }
            set { base.Set(() => this.lSid, ref _lSid, value); }
        }

        /// <summary>
        /// Written into SubscribeUpdate messages posted from this class as their source.
        /// </summary>
        public static string kInfoViewSubscribeSoure = "InformationView";

        private Visibility _bShowInfoView = Visibility.Collapsed;
        public Visibility bShowInfoView
        {
            get { return _bShowInfoView; }
            set { base.Set(() => this.bShowInfoView, ref _bShowInfoView, value); }
        }
        /// <summary>
        /// Set by PlayVideo and cleared by StopVideo. LoginProxy_EventLogin checks it to decide
        /// whether a new login should re-query subscription data.
        /// </summary>
        private bool IsInRoom { get; set; }

        private string _sAvatarUri = "pack://application:,,,/Zenterix.WatchFrame.InformationView;Component/Resources/default_photo.png";
        public string sAvatarUri
        {
            get { return _sAvatarUri; }
            set { base.Set(() => this.sAvatarUri, ref _sAvatarUri, value); }
        }

        private string _sNick = "";
        public string sNick
        {
            get { return _sNick; }
            set { base.Set(() => this.sNick, ref _sNick, value); }
        }

        private string _sLiveDesc = "";
        public string sLiveDesc
        {
            get { return _sLiveDesc; }
            set { base.Set(() => this.sLiveDesc, ref _sLiveDesc, value); }
        }

        private string _sGameName = "";
        public string sGameName
        {
            get { return _sGameName; }
            set { base.Set(() => this.sGameName, ref _sGameName, value); }
        }

        private int _iGameId = 0;
        public int iGameId
        {
            get { return _iGameId; }
            set { base.Set(() => this.iGameId, ref _iGameId, value); }
        }

        private string _sPopularity = "0";
        public string sPopularity
        {
            get { return _sPopularity; }
            // Takes a raw attendee count as text and stores a shortened form. Above 99,999,999 it
            // divides by 100,000,000 and keeps one truncated decimal, so 123456789 becomes "1.2"
            // plus the larger unit suffix. Above 9,999 it divides by 10,000, so 12345 becomes
            // "1.2" plus the smaller suffix. 9999 and below are stored as the plain number.
            set
            {
                try
                {
                    string tmpValue = value;
                    // Text already containing the ten-thousands suffix is taken as formatted and
                    // stored unchanged, so a formatted value written back is not parsed again.
                    if (!value.Contains("万"))
                    {
                        long lAttendeeCount = long.Parse(value.ToString());
                        tmpValue = lAttendeeCount.ToString();
                        if (lAttendeeCount > 99999999L)
                        {
                            long iBit = lAttendeeCount / 100000000;
                            long iTens = (lAttendeeCount % 100000000) / 10000000;
                            tmpValue = string.Format("{0}.{1}亿", iBit, iTens);
                        }
                        else if (lAttendeeCount > 9999L)
                        {
                            long iBit = lAttendeeCount / 10000;
                            long iTens = (lAttendeeCount % 10000) / 1000;
                            tmpValue = string.Format("{0}.{1}万", iBit, iTens);
                        }
                    }
                    base.Set(() => this.sPopularity, ref _sPopularity, tmpValue);
                }
                catch
                {
                    // Non-numeric text makes long.Parse throw, and the raw value is then stored as
                    // given. A null value also ends up here, through Contains.
                    base.Set(() => this.sPopularity, ref _sPopularity, value);
                }
            }
        }

        private int _sSubscribeCount = 0;
        public int sSubscribeCount
        {
            get { return _sSubscribeCount; }
            set { base.Set(() => this.sSubscribeCount, ref _sSubscribeCount, value); }
        }


        private string _sSubscribe = "订阅";
        public string sSubscribe
        {
            get { return _sSubscribe; }
            set { base.Set(() => this.sSubscribe, ref _sSubscribe, value); }
        }


        private bool _bSubscribe = false;
        public bool bSubscribe
        {
            get { return _bSubscribe; }
            set { base.Set(() => this.bSubscribe, ref _bSubscribe, value); }
        }

        private bool _isLiving = true;
        public bool IsLiving
        {
            get { return _isLiving; }
            set { base.Set(() => this.IsLiving, ref _isLiving, value); }
        }

        private int _lastStartTime = 0;
        public int LastStartTime
        {
            get { return _lastStartTime; }
            set { base.Set(() => this.LastStartTime, ref _lastStartTime, value); }
        }

        private int _iRoomId = 0;
        public int iRoomId
        {
            get { return _iRoomId; }
            set { base.Set(() => this.iRoomId, ref _iRoomId, value); }
        }

        private bool _isRoomIdOpen = false;
        public bool IsRoomIdOpen
        {
            get { return _isRoomIdOpen; }
            set { base.Set(() => this.IsRoomIdOpen, ref _isRoomIdOpen, value); }
        }

        private long _iFireCount = 0;
        public long iFireCount
        {
            get
            {
                return _iFireCount;
            }
            set
            {
                base.Set(() => this.iFireCount, ref _iFireCount, value);
            }
        }

        private long lYYid = 0;

        private int _iSourceType = 0;//是否是非法直播

        public int iSourceType
        {
            get { return _iSourceType; }
            set { base.Set(() => this.iSourceType, ref _iSourceType, value); }
        }

        /// <summary>
        /// Taken from NetImpl once when the view model is built, and used by every request to fill
        /// in the user id.
        /// </summary>
        public LoginProxy loginProxy = NetImpl.Impl.loginProxy;

        /// <summary>
        /// Repeats the recommendation request in update mode every ten minutes while a video is
        /// playing. It is restarted on PlayVideo and stopped on StopVideo.
        /// </summary>
        private DispatcherTimer ReqRecommendVideoListTimer;

        public InfoViewModel()
        {
            try
            {
                // Bus handlers are registered first. They reference the timer created a few lines
                // below, and they use it only when a message arrives.
                InitializeAction();

                //获取登录状态
                InitializeLoginProxy();

                //请求推荐直播列表计时器
                ReqRecommendVideoListTimer = new DispatcherTimer();
                ReqRecommendVideoListTimer.Tick += ReqRecommendVideoListTimer_Tick;
                // A DispatcherTimer raises Tick on the dispatcher thread that created it, so the
                // periodic request starts from there.
                ReqRecommendVideoListTimer.Interval = TimeSpan.FromMinutes(10);

                //从本地config中读取配置
                InitConfig();
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Loads local settings through the InformationViewSetting singleton. The game-category red
        /// dot is visible only when the stored flag is exactly 1.
        /// </summary>
        private void InitConfig()
        {
            try
            {
                InformationViewSetting configUtil = InformationViewSetting.Instance();
                configUtil.Initialize();

                //游戏分类按钮小Dot提示显示
                bGameClassBtnRedDotVisible =
                    (configUtil.iShowGameClassRedDot == 1) ? true : false;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Passes isUpdate = true, so the existing snapshot is kept for comparison and a null
        /// response is not retried.
        /// </summary>
        private void ReqRecommendVideoListTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                ReqRecommendLivingInfoByChannel(true);
            }
            catch (System.Exception ex)
            {
                DebugView.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Registers the bus handlers and the push-notice handler once. They remain the only entry
        /// points through which room changes and server pushes reach this view model.
        /// </summary>
        private void InitializeAction()
        {
            try
            {
                //直播信息通知
                CommImpl.Impl.Register(typeof(LiveInfoNotice), new Action<object>((obj) =>
                {
                    LiveInfoNotice p = obj as LiveInfoNotice;
                    if (p == null)
                    {
                        return;
                    }

                    // A notice with pid 0 only hides the panel. The other fields keep their
                    // previous values.
                    if (p.lPid == 0)
                    {
                        ShowInfoView(false);
                        return;
                    }

                    ShowInfoView(true);

                    IsLiving = p.IsLiving;
                    lPid = p.lPid;
                    lTid = p.lTid;
                    lSid = p.lSid;
                    iGameId = p.iGameId;
                    sGameName = p.sGameName;
                    sAvatarUri = p.sAvatarUri;
                    // CRLF is replaced before lone LF, so "a\r\nb" becomes "a b" with one space
                    // instead of leaving a stray carriage return.
                    string temp = p.sLiveDesc.Replace("\r\n", " ");
                    sLiveDesc = temp.Replace("\n", " ");
                    // Goes through the sPopularity setter, which shortens large counts.
                    sPopularity = p.AttendeeCount.ToString();
                    sNick = p.sNick;
                    LastStartTime = p.LastLiveTime;
                    lYYid = p.lYYid;
                    iSourceType = p.iSourceType;
                    iRoomId = p.iRoomId;

                    // The follow-up requests run after the fields above are set, because each
                    // reads lPid, lTid, lSid or iRoomId when it builds or answers its request.
                    // ReadDynamicConfigRoomIdOpen in particular depends on iRoomId, assigned just
                    // before.
                    ReqSubscribeStatus(p.lPid);
                    ReqSubscribeState();
                    ReadDynamicConfigRoomIdOpen();

                    // The presenter-level retry budget restarts for each notice. true asks for the
                    // level badge to be hidden if all attempts fail.
                    _iPresenterLevelTryCount = 0;
                    RequestPresenterLevelInfo(p.lPid, true);
                    getFireCount();
                }));

                //切换视频
                CommImpl.Impl.Register(typeof(PlayVideo), new Action<object>((obj) =>
                {
                    try
                    {
                        PlayVideo pv = obj as PlayVideo;
                        if (pv != null)
                        {
                            // Resets every displayed presenter field to its empty default before
                            // the new room's data arrives, so nothing from the previous room stays
                            // visible.
                            IsInRoom = true;
                            IsLiving = true;
                            sGameName = "";
                            sAvatarUri = "pack://application:,,,/Zenterix.WatchFrame.InformationView;Component/Resources/default_photo.png";
                            sLiveDesc = "";
                            sPopularity = "0";
                            sNick = "";
                            LastStartTime = 0;

                            bSubscribe = false;
                            sSubscribeCount = 0;
                            sSubscribe = "订阅";
                            // The new ids must be stored before the guild and recommendation
                            // requests below, which read them when packing their requests.
                            lPid = pv.lPid;
                            lTid = pv.lTid;
                            lSid = pv.lSid;

                            //删除公会数据
                            ResetAssociationData();

                            //请求推荐直播列表UI数据
                            ReqRecommendLivingInfoByChannel(false);

                            //请求公会ID
                            ReqGuildIdByChannel();

                            //重置计时器
                            ReqRecommendVideoListTimer.Stop();
                            // Stop then Start restarts the ten-minute interval from now instead of
                            // keeping the previous room's schedule.
                            ReqRecommendVideoListTimer.Start();
                        }
                    }
                    catch (System.Exception)
                    {
                    }
                }));

                //停止播放视频
                CommImpl.Impl.Register(typeof(StopVideo), new Action<object>((obj) =>
                {
                    try
                    {
                        if (obj is StopVideo)
                        {
                            // Marks the room as left, so a login no longer re-queries subscription
                            // data, and stops periodic recommendation refreshes.
                            IsInRoom = false;

                            //停止计时器
                            ReqRecommendVideoListTimer.Stop();
                        }
                    }
                    catch (System.Exception)
                    {
                    }
                }));

                //判断是否显示守护
                CommImpl.Impl.Register(typeof(ShowGuard), new Action<object>((obj) =>
                {
                    try
                    {
                        // The guard command opens a modal window, so it is run through the UI
                        // dispatcher.
                        DispatcherHelper.CheckBeginInvokeOnUI(() =>
                        {
                            try
                            {
                                GuardCmd.Execute(null);
                            }
                            catch (System.Exception)
                            {
                            }
                        });
                    }
                    catch
                    {
                    }
                }));

                //订阅人员变化
                NetImpl.Impl.EventArgsPush += new EventHandler<PushArgs>((s, e) =>
                {
                    try
                    {
                        // Pushes are told apart by lUri. Each payload in vData is decoded as a JCE
                        // stream into the struct for that notice, and then one property is updated
                        // or the level handler runs. Pushes with other URIs are ignored.
                        if (e.lUri == (long)EUriPushCmdType.UriWupAttendeeCountNotice)//人气变更通知
                        {
                            JceInputStream ji = new JceInputStream(e.vData.ToArray());
                            AttendeeCountNotice p = new AttendeeCountNotice();
                            p.ReadFrom(ji);
                            sPopularity = p.iAttendeeCount.ToString();
                        }
                        else if (e.lUri == (long)EUriPushCmdType.UriWupSubscribeInfoNotify)//订阅人员信息变化
                        {
                            JceInputStream ji = new JceInputStream(e.vData.ToArray());
                            SubscribeInfoNotify p = new SubscribeInfoNotify();
                            p.ReadFrom(ji);
                            sSubscribeCount = p.iToCount;
                        }
                        else if (e.lUri == (long)EUriPushCmdType.UriWupPresenterLevelNotice)//主播人气等级
                        {
                            JceInputStream ji = new JceInputStream(e.vData.ToArray());
                            PresenterLevelNotice p = new PresenterLevelNotice();
                            p.ReadFrom(ji);
                            HandlePresenterLevelNotice(p);
                        }
                        else if (e.lUri == (long)EUriPushCmdType.UriWupPresenterLevelBatchNotice)//主播人气等级
                        {
                            // The batch level notice is decoded into the same PresenterLevelNotice
                            // type as the single notice and takes the same path, including the pid
                            // check in HandlePresenterLevelNotice.
                            JceInputStream ji = new JceInputStream(e.vData.ToArray());
                            PresenterLevelNotice p = new PresenterLevelNotice();
                            p.ReadFrom(ji);
                            HandlePresenterLevelNotice(p);
                        }
                        else if (e.lUri == (long)EUriPushCmdType.UriWupMarathonContributionRsp)//主播马拉松分数 lScore
                        {
                            JceInputStream ji = new JceInputStream(e.vData.ToArray());
                            ContributionPresenterRsp p = new ContributionPresenterRsp();
                            p.ReadFrom(ji);
                            iFireCount = p.lScore;
                        }
                        
                    }
                    catch (System.Exception)
                    {
                    }
                });
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Refreshes the login state once, then listens for later login and logout events for the
        /// lifetime of this view model.
        /// </summary>
        private void InitializeLoginProxy()
        {
            try
            {
                loginProxy.UpdateLoginState();
                loginProxy.EventLogin += new EventHandler<LoginEventArgs>(LoginProxy_EventLogin);
            }
            catch (System.Exception)
            {
            }
        }

        private void LoginProxy_EventLogin(object sender, LoginEventArgs e)
        {
            try
            {
                if (e == null)
                {
                    return;
                }

                // After a login inside a room, the subscriber count and this user's relation are
                // fetched again for the current presenter. A logout resets only the subscribe
                // button, because the count does not depend on the viewer.
                if (e.NoticeType == LoginNotice.LoginNoticeType.Login)
                {
                    if (IsInRoom)
                    {
                        ReqSubscribeStatus(lPid);
                        ReqSubscribeState();
                    }
                }
                else if (e.NoticeType == LoginNotice.LoginNoticeType.LogOut)
                {
                    bSubscribe = false;
                    sSubscribe = "订阅";
                }
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Visibility is set through the dispatcher, because notices that call this may arrive off
        /// the UI thread.
        /// </summary>
        private void ShowInfoView(bool visible)
        {
            try
            {
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        try
                        {
                            bShowInfoView = visible ? Visibility.Visible : Visibility.Collapsed;
                        }
                        catch (System.Exception)
                        {
                        }
                    });
            }
            catch (System.Exception)
            {
            }
        }

        public void ReqSubscribeStatus(long lPid)
        {
            try
            {
                // The count is zeroed before validation, so an invalid pid or a missing proxy
                // leaves 0 rather than the previous presenter's figure.
                sSubscribeCount = 0;

                if (lPid <= 0 || loginProxy == null)
                {
                    return;
                }

                RelationCountReq req = new RelationCountReq();
                req.tId = new UserId();
                loginProxy.FillUserId(req.tId);
                req.lUid = lPid;
                // Relation 1 is sent with the request. The callback reads iSubscribeFromCount from
                // the returned counts.
                req.iRelation = 1;

                TafReq tafReq = new TafReq();
                tafReq.Pack = WupHelper.MakeupPacket(req, "huyauserui", "getRelationCount");
                tafReq.act = (obj) =>
                    {
                        RelationCountRsp rep = WupHelper.PacketToResp<RelationCountRsp>(obj);
                        if (rep == null || rep.tCount == null)
                        {
                            return;
                        }

                        sSubscribeCount = rep.tCount.iSubscribeFromCount;
                    };
                NetImpl.Impl.NetRequest(tafReq);

                TafLog tafLog = new TafLog(string.Format("ZENTERIX.RelationCountReq tId.lUid={0},lUid={1},iRelation={2}",
                    req.tId.lUid, req.lUid, req.iRelation), false);
                CommImpl.Impl.PostMessage(tafLog);
            }
            catch (System.Exception ex)
            {
                DebugView.WriteLine(ex.Message);
            }
        }

        public void ReqSubscribeState()
        {
            // Without a presenter, a proxy or login arguments, nothing changes. A logged-out user
            // gets the not-subscribed label without a request.
            if (lPid == 0 || loginProxy == null || loginProxy.LoginArgs == null)
            {
                return;
            }

            //用户未登录
            if (!loginProxy.LoginArgs.bLogin)
            {
                bSubscribe = false;
                sSubscribe = "订阅";
                return;
            }

            GetRelationReq req = new GetRelationReq();
            req.tId = new UserId();
            loginProxy.FillUserId(req.tId);
            req.lUid = lPid;

            TafReq tafReq = new TafReq();
            tafReq.Pack = WupHelper.MakeupPacket(req, "huyauserui", "getRelation");
            tafReq.act = (obj) =>
                {
                    GetRelationRsp rep = WupHelper.PacketToResp<GetRelationRsp>(obj);
                    if (rep == null)
                    {
                        return;
                    }

                    // Only bit 0 of iRelation is tested. For example, a value of 3 counts as
                    // subscribed and 2 does not.
                    int iRelation = rep.tItem.iRelation & 0x01;
                    bSubscribe = (iRelation == 1) ? true : false;
                    sSubscribe = bSubscribe ? "已订阅" : "订阅";

                    TafLog tafLog = new TafLog(string.Format("ZENTERIX.GetRelationRsp iRelation={0}", rep.tItem.iRelation), false);
                    CommImpl.Impl.PostMessage(tafLog);
                };

            NetImpl.Impl.NetRequest(tafReq);

            TafLog tafLog_ = new TafLog(string.Format("ZENTERIX.GetRelationReq tId.lUid={0},lUid={1}",
                req.tId.lUid, req.lUid), false);
            CommImpl.Impl.PostMessage(tafLog_);
        }

        /// <summary>
        /// Adds a subscription to the current presenter (iOp 1).
        /// </summary>
        public void ReqSubscribe()
        {
            try
            {
                if (lPid == 0 || loginProxy == null)
                {
                    return;
                }

                ModRelationReq req = new ModRelationReq();
                req.tId = new UserId();
                loginProxy.FillUserId(req.tId);
                req.lUid = lPid;
                req.iOp = 1;

                TafReq tafReq = new TafReq();
                tafReq.Pack = WupHelper.MakeupPacket(req, "huyauserui", "addSubscribe");
                tafReq.act = (obj) =>
                    {
                        ModRelationRsp rep = WupHelper.PacketToResp<ModRelationRsp>(obj);
                        if (rep == null)
                        {
                            return;
                        }

                        TafLog tafLog = new TafLog(string.Format("ZENTERIX.ModRelationRsp sMessage={0}", rep.sMessage), false);
                        CommImpl.Impl.PostMessage(tafLog);

                        // An empty sMessage counts as success. The local count is then incremented
                        // and a SubscribeUpdate is posted, instead of waiting for a count refresh.
                        // Any non-empty message is shown in a message box without a cancel button,
                        // and the state stays unsubscribed.
                        bSubscribe = (rep.sMessage.Length == 0) ? true : false;

                        if (bSubscribe)
                        {
                            sSubscribeCount++;
                            SubscribeUpdateNotice();
                        }

                        if (rep.sMessage.Length != 0)
                        {
                            MessageBoxReq mbr = new MessageBoxReq();
                            mbr.MsgText = rep.sMessage;
                            mbr.CancelVisible = false;
                            CommImpl.Impl.PostMessage(mbr);
                        }

                        sSubscribe = bSubscribe ? "已订阅" : "订阅";
                    };

                NetImpl.Impl.NetRequest(tafReq);

                TafLog tafLog_ = new TafLog(string.Format("ZENTERIX.ModRelationReq tId.lUid={0},lUid={1},iOp={2}",
                    req.tId.lUid, req.lUid, req.iOp), false);
                CommImpl.Impl.PostMessage(tafLog_);
            }
            catch (System.Exception ex)
            {
                DebugView.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Posts SubscribeUpdate tagged with kInfoViewSubscribeSoure, after a subscribe or
        /// unsubscribe succeeds.
        /// </summary>
        private void SubscribeUpdateNotice()
        {
            try
            {
                SubscribeUpdate noticeMsg = new SubscribeUpdate();
                noticeMsg.sSourceFrom = kInfoViewSubscribeSoure;
                CommImpl.Impl.PostMessage(noticeMsg);
            }
            catch (System.Exception ex)
            {
                DebugView.WriteLine(ex.Message);
            }
        }
        /// <summary>
        /// Removes the subscription (iOp 2), mirroring ReqSubscribe.
        /// </summary>
        public void ReqDelSubscribe()
        {
            try
            {
                if (lPid == 0 || loginProxy == null)
                {
                    return;
                }

                ModRelationReq req = new ModRelationReq();
                req.tId = new UserId();
                loginProxy.FillUserId(req.tId);
                req.lUid = lPid;
                req.iOp = 2;

                TafReq tafReq = new TafReq();
                tafReq.Pack = WupHelper.MakeupPacket(req, "huyauserui", "delSubscribe");
                tafReq.act = (obj) =>
                    {
                        try
                        {
                            ModRelationRsp rep = WupHelper.PacketToResp<ModRelationRsp>(obj);
                            if (rep == null)
                            {
                                return;
                            }

                            // An empty sMessage means the removal worked, so bSubscribe becomes
                            // false and the local count drops by one. A non-empty message keeps
                            // the subscribed state and is shown to the user.
                            bSubscribe = (rep.sMessage.Length == 0) ? false : true;

                            if (!bSubscribe)
                            {
                                sSubscribeCount--;
                                SubscribeUpdateNotice();
                            }

                            if (rep.sMessage.Length != 0)
                            {
                                MessageBoxReq mbr = new MessageBoxReq();
                                mbr.MsgText = rep.sMessage;
                                mbr.CancelVisible = false;
                                CommImpl.Impl.PostMessage(mbr);
                            }

                            sSubscribe = bSubscribe ? "已订阅" : "订阅";

                            TafLog tafLog = new TafLog(string.Format("ZENTERIX.ModRelationRsp sMessage={0}", rep.sMessage), false);
                            CommImpl.Impl.PostMessage(tafLog);
                        }
                        catch (System.Exception ex)
                        {
                            DebugView.WriteLine(ex.Message);
                        }
                    };

                NetImpl.Impl.NetRequest(tafReq);

                TafLog tafLog_ = new TafLog(string.Format("ZENTERIX.ModRelationReq tId.lUid={0},lUid={1},iOp={2}",
                    req.tId.lUid, req.lUid, req.iOp), false);
                CommImpl.Impl.PostMessage(tafLog_);
            }
            catch (System.Exception ex)
            {
                DebugView.WriteLine(ex.Message);
            }
        }

        private RelayCommand _goToIM;
        public RelayCommand GoToIM
        {
            get
            {
                return _goToIM ?? (_goToIM = new RelayCommand(() =>
                {
                    try
                    {
                        // A missing proxy, missing login arguments or a logged-out user all lead
                        // to a login-window request. A logged-in user with a known presenter gets
                        // a ChatToUser message carrying the presenter's id, avatar, nick and
                        // current subscription flag.
                        if (loginProxy == null || loginProxy.LoginArgs == null ||
                            !loginProxy.LoginArgs.bLogin)
                        {
                            ReqLoginWnd lwr = new ReqLoginWnd();
                            CommImpl.Impl.PostMessage(lwr);
                        }
                        else
                        {
                            if (lPid == 0)
                            {
                                return;
                            }

                            ChatToUser ctu = new ChatToUser();
                            ctu.lUid = lPid;
                            ctu.sAvatar = sAvatarUri;
                            ctu.sNick = sNick;
                            ctu.bSubscribe = bSubscribe;
                            CommImpl.Impl.PostMessage(ctu);
                        }
                    }
                    catch (System.Exception)
                    {
                    }
                }));
            }
        }

        private RelayCommand _guardCmd;
        public RelayCommand GuardCmd
        {
            get
            {
                return _guardCmd ?? (_guardCmd = new RelayCommand(() =>
                {
                    try
                    {
                        // Without login arguments the command does nothing, not even the click
                        // statistic. With them, the click is recorded before the login check.
                        if (loginProxy == null || loginProxy.LoginArgs == null)
                        {
                            return;
                        }
                        CommImpl.Impl.PostMessage(new ClickEvent
                        {
                            sEventKey = "Audience/LiveRoom/GuardianAnchor"
                        });

                        // A logged-out user is sent to the login window and no guardian query is
                        // made.
                        if (!loginProxy.LoginArgs.bLogin)
                        {
                            ReqLoginWnd lwr = new ReqLoginWnd();
                            CommImpl.Impl.PostMessage(lwr);
                            return;
                        }

                        GetOneUserGuardianReq req = new GetOneUserGuardianReq();
                        req.tUid = new UserId();
                        loginProxy.FillUserId(req.tUid);
                        req.lPid = lPid;

                        TafReq tafReq = new TafReq();
                        tafReq.Pack = WupHelper.MakeupPacket(req, "liveui", "GetOneUserGuardian");
                        tafReq.act += (obj) =>
                            {
                                try
                                {
                                    bool IsGuard = false;

                                    // A null packet or undecodable response leaves IsGuard false,
                                    // so the guard window still opens, at step 1.
                                    UniPacket pack = obj;
                                    if (pack != null)
                                    {
                                        GuardPresenterInfo rep = WupHelper.PacketToResp<GuardPresenterInfo>(pack);
                                        if (rep != null)
                                        {
                                            IsGuard = (rep.iLevel > 0) ? true : false;
                                        }
                                    }

                                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                                        {
                                            try
                                            {
                                                // Step 2 is chosen when the user's guardian level
                                                // for this presenter is above zero, otherwise step
                                                // 1. The window is modal and owned by the main
                                                // window.
                                                int curStep = IsGuard ? 2 : 1;

                                                GuardWnd wnd = new GuardWnd();
                                                wnd.Owner = System.Windows.Application.Current.MainWindow;
                                                wnd.InitGuildWnd(lPid, curStep, lTid, iGameId);
                                                wnd.ShowDialog();
                                            }
                                            catch (System.Exception)
                                            {
                                            }
                                        });
                                }
                                catch (System.Exception)
                                {
                                }
                            };

                        NetImpl.Impl.NetRequest(tafReq);
                    }
                    catch (System.Exception)
                    {
                    }
                }));
            }
        }

        /// <summary>
        /// 是否开启房间Id
        /// </summary>
        private void ReadDynamicConfigRoomIdOpen()
        {
            // IsRoomIdOpen is reset to false first. It turns true only when the dynamic config
            // returns "RoomIdOpen" equal to "1" and the current room id is positive; a missing
            // key, empty value or any other value leaves it false.
            try
            {
                IsRoomIdOpen = false;

                GetDynamicConfigReq req = new GetDynamicConfigReq();
                req.tId = new UserId();
                loginProxy.FillUserId(req.tId);
                req.mpParams = new Dictionary<string, string>();
                req.mpParams.Add("client_type", "pc_exe");

                TafReq tafReq = new TafReq();
                tafReq.Pack = WupHelper.MakeupPacket(req, "mobileui", "getDynamicConfig");
                tafReq.act = (obj) =>
                    {
                        GetDynamicConfigRsp rep = WupHelper.PacketToResp<GetDynamicConfigRsp>(obj);
                        if (rep == null)
                        {
                            return;
                        }

                        if (rep.mpConfig == null)
                        {
                            return;
                        }

                        if (!rep.mpConfig.ContainsKey("RoomIdOpen"))
                        {
                            return;
                        }

                        string roomIdOpenStr = rep.mpConfig["RoomIdOpen"];
                        if (!string.IsNullOrEmpty(roomIdOpenStr))
                        {
                            if (roomIdOpenStr == "1" && iRoomId > 0)
                            {
                                IsRoomIdOpen = true;
                            }
                        }
                    };

                NetImpl.Impl.NetRequest(tafReq);
            }
            catch (System.Exception ex)
            {
                DebugView.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Resets the presenter display, subscription and level badge to defaults. Ids, guild data
        /// and recommendations are left alone.
        /// </summary>
        internal void resetInfomation()
        {
            try
            {
                LastStartTime = 0;
                IsLiving = false;
                bSubscribe = false;
                sSubscribe = "订阅";
                sSubscribeCount = 0;
                sPopularity = "0";
                iGameId = 0;
                sGameName = "";
                sLiveDesc = "";
                sNick = "";
                sAvatarUri = "pack://application:,,,/Zenterix.WatchFrame.InformationView;Component/Resources/default_photo.png";
                iSourceType = 0;

                //主播等级
                _iPresenterLevelTryCount = 0;
                bShowPresenterLevel = false;
            }
            catch (System.Exception ex)
            {
                DebugView.WriteLine(ex.Message);
            }
        }

        //删除公会数据
        private void ResetAssociationData()
        {
            // Clears guild and recommendation display on the UI thread. The snapshot in
            // vDictRecommendVideoItems is not touched here; the full-load response clears it.
            try
            {
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    try
                    {
                        //清空公会信息
                        GuildInfo = new GuildInfoModel();

                        //清空推荐视频数据
                        vRecommendLiveUi.Clear();
                    }
                    catch (System.Exception)
                    {
                    }
                });


            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Fetches the presenter's current score for this channel. Later changes arrive as push
        /// notices with the same response type, handled in the push handler.
        /// </summary>
        private void getFireCount() {
            ContributionPresenterReq req = new ContributionPresenterReq();
            req.tUserId = new UserId();
            loginProxy.FillUserId(req.tUserId);
            req.lPid = lPid;
            req.lSid = lSid;
            req.lTid = lTid;
            TafReq tafReq = new TafReq();
            tafReq.Pack = WupHelper.MakeupPacket(req, "liveui", "getContributionPresenterInfo");
            tafReq.act = (obj) =>
            {
                ContributionPresenterRsp rep = WupHelper.PacketToResp<ContributionPresenterRsp>(obj);
                if (rep == null)
                {
                    return;
                }
                iFireCount = rep.lScore;
            };

            NetImpl.Impl.NetRequest(tafReq);
        }

        #region 主播等级

        /// <summary>
        /// Retry counter for RequestPresenterLevelInfo, reset by a LiveInfoNotice, by
        /// resetInfomation and by any successful response.
        /// </summary>
        private int _iPresenterLevelTryCount = 0;

        private bool _bShowPresenterLevel = false;
        public bool bShowPresenterLevel
        {
            get { return _bShowPresenterLevel; }
            set { base.Set(() => this.bShowPresenterLevel, ref _bShowPresenterLevel, value); }
        }

        /// <summary>
        /// 主播等级
        /// </summary>
        private int _iPresenterLevel = 1;
        public int iPresenterLevel
        {
            get { return _iPresenterLevel; }
            set { base.Set(() => this.iPresenterLevel, ref _iPresenterLevel, value); }
        }

        /// <summary>
        /// 主播下一等级
        /// </summary>
        private int _iPresenterNextLevel = 1;
        public int iPresenterNextLevel
        {
            get { return _iPresenterNextLevel; }
            set { base.Set(() => this.iPresenterNextLevel, ref _iPresenterNextLevel, value); }
        }

        /// <summary>
        /// 主播勋章是否点亮
        /// </summary>
        private bool _bPresenterMedalLightUp = false;
        public bool bPresenterMedalLightUp
        {
            get { return _bPresenterMedalLightUp; }
            set { base.Set(() => this.bPresenterMedalLightUp, ref _bPresenterMedalLightUp, value); }
        }

        /// <summary>
        /// 是否满级
        /// </summary>
        private bool _bPresenterLevelMax = false;
        public bool bPresenterLevelMax
        {
            get { return _bPresenterLevelMax; }
            set { base.Set(() => this.bPresenterLevelMax, ref _bPresenterLevelMax, value); }
        }

        /// <summary>
        /// 升级所需经验
        /// </summary>
        private long _lPresenterLevelUpLeftExp = 0;
        public long lPresenterLevelUpLeftExp
        {
            get { return _lPresenterLevelUpLeftExp; }
            set { base.Set(() => this.lPresenterLevelUpLeftExp, ref _lPresenterLevelUpLeftExp, value); }
        }

        /// <summary>
        /// 升级进度条的值
        /// </summary>
        private int _iPresenterLevelUpProgressValue = 1;
        public int iPresenterLevelUpProgressValue
        {
            get { return _iPresenterLevelUpProgressValue; }
            set { base.Set(() => this.iPresenterLevelUpProgressValue, ref _iPresenterLevelUpProgressValue, value); }
        }

        /// <summary>
        /// 主播人气排行
        /// </summary>
        private int _iPresenterGrowRank = 0;
        public int iPresenterGrowRank
        {
            get
            {
                return _iPresenterGrowRank;
            }
            set
            {
                base.Set(() => this.iPresenterGrowRank, ref _iPresenterGrowRank, value);
            }
        }

        /// <summary>
        /// 本周获得的人气值
        /// </summary>
        private long _lPresenterWeekIncExp = 0;
        public long lPresenterWeekIncExp
        {
            get
            {
                return _lPresenterWeekIncExp;
            }
            set
            {
                base.Set(() => this.lPresenterWeekIncExp, ref _lPresenterWeekIncExp, value);
            }
        }

        /// <summary>
        /// 本周点亮勋章还需的人气值
        /// </summary>
        private long _lPresenterWeekLightUpLeftExp = -1;
        /// <summary>
        /// Starts at -1 until the first level response fills it in.
        /// </summary>
        public long lPresenterWeekLightUpLeftExp
        {
            get
            {
                return _lPresenterWeekLightUpLeftExp;
            }
            set
            {
                base.Set(() => this.lPresenterWeekLightUpLeftExp, ref _lPresenterWeekLightUpLeftExp, value);
            }
        }

        /// <summary>
        /// When the response decodes, level, medal, rank and weekly values are copied, and the
        /// progress bar is derived unless the level is maxed. A null response is retried up to
        /// three times, after which a log is posted and, if requested, the level badge is hidden.
        /// </summary>
        public void RequestPresenterLevelInfo(long reqlPid, bool bHideLogoOnFail)
        {
            PresenterLevelProgressReq req = new PresenterLevelProgressReq();
            req.tId = new UserId();
            if (loginProxy != null)
            {
                loginProxy.FillUserId(req.tId);
            }
            req.lPid = reqlPid;

            TafReq tafReq = new TafReq();
            tafReq.Pack = WupHelper.MakeupPacket(req, "presenterui", "getPresenterLevelProgress");
            tafReq.act += (obj) =>
            {
                try
                {
                    PresenterLevelProgressRsp rep = WupHelper.PacketToResp<PresenterLevelProgressRsp>(obj);
                    if (rep != null)
                    {
                        iPresenterLevel = rep.tLevelBase.iLevel;
                        bPresenterMedalLightUp = (rep.iLightUp == 1);
                        bPresenterLevelMax = (rep.iLevelMax == 1);
                        iPresenterGrowRank = rep.tGrowInfo.iRank;
                        lPresenterWeekIncExp = rep.tGrowInfo.lWeeklyIncExp;
                        // Weekly remaining experience is the weekly target minus what was gained
                        // this week. For example, 500 minus 320 leaves 180.
                        lPresenterWeekLightUpLeftExp = rep.tGrowInfo.lWeeklyExp - this.lPresenterWeekIncExp;
                        if (!bPresenterLevelMax)
                        {
                            lPresenterLevelUpLeftExp = rep.lNextLevelExp - rep.tLevelBase.lExp;
                            long levelCurTotal = rep.lNextLevelExp - rep.lCurrLevelExp;
                            if (levelCurTotal > 0)
                            {
                                // Progress is the share of the current level already earned, in
                                // whole percent. With current-level start 600, next-level
                                // threshold 1000 and experience 700, 300 is left of 400,
                                // 300*100/400 = 75, so the bar shows 25.
                                iPresenterLevelUpProgressValue = (int)(100 - (lPresenterLevelUpLeftExp * 100 / levelCurTotal));
                            }
                            else
                            {
                                // A non-positive level span gives 0, which keeps the division
                                // above from dividing by zero.
                                iPresenterLevelUpProgressValue = 0;
                            }
                            iPresenterNextLevel = iPresenterLevel + 1;
                        }
                        else
                        {
                            iPresenterLevelUpProgressValue = 100;
                        }
                        bShowPresenterLevel = true;
                        _iPresenterLevelTryCount = 0;
                    }
                    else
                    {
                        // Postfix increment: counts 0, 1 and 2 trigger a new request, so at most
                        // three retries follow the first attempt.
                        if (_iPresenterLevelTryCount++ < 3)
                        {
                            RequestPresenterLevelInfo(lPid, bHideLogoOnFail);
                        }
                        else
                        {
                            TafLog tafLog = new TafLog(string.Format("GetPresenterLevelInfo fail! pid={0}", lPid), false);
                            CommImpl.Impl.PostMessage(tafLog);

                            if (bHideLogoOnFail)
                            {
                                bShowPresenterLevel = false;
                            }
                        }
                    }
                }
                catch
                {
                }
            };

            NetImpl.Impl.NetRequest(tafReq);
        }

        /// <summary>
        /// 处理主播等级推送
        /// </summary>
        /// <param name="pack"></param>
        private void HandlePresenterLevelNotice(PresenterLevelNotice pack)
        {
            // Applies a pushed level update with the same arithmetic as RequestPresenterLevelInfo,
            // but only for notices whose pid matches the current presenter. Notices for other
            // presenters are dropped.
            if (pack == null)
            {
                return;
            }

            try
            {
                if (pack.tLevelBase.lPid != this.lPid)
                {
                    return;
                }
                iPresenterLevel = pack.tLevelBase.iLevel;
                bPresenterMedalLightUp = (pack.iLightUp == 1);
                bPresenterLevelMax = (pack.iLevelMax == 1);
                iPresenterGrowRank = pack.tGrowInfo.iRank;
                lPresenterWeekIncExp = pack.tGrowInfo.lWeeklyIncExp;
                // Unlike the request path, the remaining weekly experience is recalculated only
                // while the medal is not lit, so a lit medal keeps the last computed value.
                if (!bPresenterMedalLightUp)
                {
                    lPresenterWeekLightUpLeftExp = pack.tGrowInfo.lWeeklyExp - this.lPresenterWeekIncExp;
                }
                if (!bPresenterLevelMax)
                {
                    lPresenterLevelUpLeftExp = pack.lNextLevelExp - pack.tLevelBase.lExp;
                    long levelCurTotal = pack.lNextLevelExp - pack.lCurrLevelExp;
                    if (levelCurTotal > 0)
                    {
                        iPresenterLevelUpProgressValue = (int)(100 - (lPresenterLevelUpLeftExp * 100 / levelCurTotal));
                    }
                    else
                    {
                        iPresenterLevelUpProgressValue = 0;
                    }
                    iPresenterNextLevel = iPresenterLevel + 1;
                }
                else
                {
                    iPresenterLevelUpProgressValue = 100;
                }
                bShowPresenterLevel = true;
            }
            catch
            {
            }
        }
        #endregion



        #region 游戏分类
        private bool _bGameClassBtnRedDotVisible = false;
        public bool bGameClassBtnRedDotVisible
        {
            get { return _bGameClassBtnRedDotVisible; }
            set { base.Set(() => this.bGameClassBtnRedDotVisible, ref _bGameClassBtnRedDotVisible, value); }
        }

        /// <summary>
        /// Layout constants for recommendation items. A selected item gets the larger size and
        /// narrower margin below, for example 224×178 with margin 2 instead of 210×170 with margin
        /// 9.
        /// </summary>
        public Thickness kDefaultRecommendVideoMargin = new Thickness(9, 0, 9, 0);
        public Thickness kSelectedRecommendVideoMargin = new Thickness(2, 0, 2, 0);
        public int kDefaultRecommendVideoItemWidth = 210;
        public int kDefaultRecommendVideoItemHeight = 170;
        public int kDefaultRecommendVideoImageHeight = 118;

        private ObservableCollection<RecommendVideoItem> _vRecommendVideoList = new ObservableCollection<RecommendVideoItem>();

        private bool _bRecommendVideoListVisible = false;
        public bool bRecommendVideoListVisible
        {
            get { return _bRecommendVideoListVisible; }
            set { base.Set(() => this.bRecommendVideoListVisible, ref _bRecommendVideoListVisible, value); }
        }

        public ObservableCollection<RecommendVideoItem> vRecommendVideoList
        {
            get { return _vRecommendVideoList; }
            set { base.Set(() => this.vRecommendVideoList, ref _vRecommendVideoList, value); }
        }

        public int kSelectedRecommendVideoItemWidth = 224;
        public int kSelectedRecommendVideoItemHeight = 178;
        public int kSelectedRecommendVideoImageHeight = 126;

        public bool bRecommendBtnHover;
        public bool bRecommendLayoutHover;

        private RelayCommand<object> _GameClassRecommendVideoCmd;
        public RelayCommand<object> GameClassRecommendVideoCmd
        {
            get
            {
                if (_GameClassRecommendVideoCmd == null)
                {
                    // Accepts only RecommendVideoItem parameters. It posts GoWatch and a PlayVideo
                    // built from the item's pid and channel triple, marks that item as selected in
                    // vRecommendVideoList, then records the click.
                    _GameClassRecommendVideoCmd = new RelayCommand<object>((obj) =>
                    {
                        try
                        {
                            if (obj is RecommendVideoItem)
                            {
                                //切换视频
                                CommImpl.Impl.PostMessage(new GoWatch());
                                RecommendVideoItem current = obj as RecommendVideoItem;
                                PlayVideo pv = new PlayVideo();
                                pv.lPid = current.item.lPid;
                                pv.lTid = current.item.lChannelId;
                                pv.lSid = current.item.lSubchannel;
                                CommImpl.Impl.PostMessage(pv);

                                //设置UI当前项
                                foreach (RecommendVideoItem ritem in vRecommendVideoList)
                                {
                                    // Items are compared by reference. Only items whose selection
                                    // state flips get new margin and sizes, so unchanged items
                                    // raise no extra notifications.
                                    bool bIsSelected = (ritem == current);
                                    if (ritem.bIsSelected != bIsSelected)
                                    {
                                        ritem.bIsSelected = bIsSelected;
                                        ritem.ItemMargin = bIsSelected ? kSelectedRecommendVideoMargin : kDefaultRecommendVideoMargin;
                                        ritem.ItemWidth = bIsSelected ? kSelectedRecommendVideoItemWidth : kDefaultRecommendVideoItemWidth;
                                        ritem.ItemHeight = bIsSelected ? kSelectedRecommendVideoItemHeight : kDefaultRecommendVideoItemHeight;
                                        ritem.ItemImageHeight = bIsSelected ? kSelectedRecommendVideoImageHeight : kDefaultRecommendVideoImageHeight;
                                    }
                                }

                                CommImpl.Impl.PostMessage(new ClickEvent
                                {
                                    sEventKey = "Audience/LiveRoom/Category/List/Anchor"
                                });
                            }
                        }
                        catch
                        {
                        }
                    });
                }
                return _GameClassRecommendVideoCmd;
            }
        }
        #endregion
    }
}
