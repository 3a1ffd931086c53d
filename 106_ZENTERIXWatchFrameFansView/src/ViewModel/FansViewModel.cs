/*
 * Holds the fan-badge state of the current room and user as bindable properties, and keeps it in
 * step with the server. DoStart(true) asks for the room's badge configuration and the custom badge
 * logos. The room reply, or its failure, then requests the user's badge list when logged in, and
 * that reply sets the worn badge and the list and may show a one-day super-fan popup. Pushed
 * notices about the worn badge and score changes are decoded and merged into the same properties.
 * Login changes and DoStart(false) reset the state on the UI thread through Cleanup.
 */
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using ZENTERIX;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Timers;
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.WatchFrame.FansView.ViewModel
{
    /// <summary>
    /// A single shared instance is used, so every view bound to it sees the same badge, list and
    /// room state.
    /// </summary>
    class FansViewModel : GalaSoft.MvvmLight.ViewModelBase
    {
        /// <summary>
        /// Creation is lazy, with double-checked locking: the outer null test skips the lock once
        /// the instance exists, and the inner test stops a second instance when two threads pass
        /// the outer test together.
        /// </summary>
        public static FansViewModel _instance = null;
        private static object LockInstance = new object();
        public static FansViewModel Instance()
        {
            if (_instance == null)
            {
                lock (LockInstance)
                {
                    if (_instance == null)
                    {
                        _instance = new FansViewModel();
                    }
                }
            }
            return _instance;
        }

        /// <summary>
        /// Set from CenterInfo at construction and by the login-state handler; badge-list requests
        /// are skipped while it is false.
        /// </summary>
        private bool _isLogin;
        public bool IsLogin
        {
            get { return _isLogin; }
            set { base.Set("IsLogin", ref _isLogin, value); }
        }


        public bool MouseInBadgeInfoWnd { get; set; }
        public bool MouseInPhotoCtrl { get; set; }
        public bool MouseInBadgeListPopup { get; set; }
        public bool MouseInChangeBagdeBtn { get; set; }

        /// <summary>
        /// Raised by view code; none of the methods here invoke it.
        /// </summary>
        public Action CloseFansBadgeInfoWndAction { get; set; }

        /// <summary>
        /// Starts as an empty BadgeInfo, whose id is 0, meaning no badge is worn;
        /// ChangeCurBadgeInfo replaces it together with the width, progress, super-fan and quota
        /// properties derived from it.
        /// </summary>
        private BadgeInfo _curBadgeInfo = new BadgeInfo();
        public BadgeInfo CurBadgeInfo
        {
            get { return _curBadgeInfo; }
            set { base.Set("CurBadgeInfo", ref _curBadgeInfo, value); }
        }

        /// <summary>
        /// Progress toward the next level as a whole percent, computed in ChangeCurBadgeInfo by
        /// integer division.
        /// </summary>
        private int _iCurBadgeScorePercentage;
        public int iCurBadgeScorePercentage
        {
            get { return _iCurBadgeScorePercentage; }
            set { base.Set("iCurBadgeScorePercentage", ref _iCurBadgeScorePercentage, value); }
        }

        /// <summary>
        /// Filled with the badge from a score-changed notice that reports a new badge;
        /// WearNewBadgeWndCloseCmd sends this badge to the server as the one to wear.
        /// </summary>
        private BadgeInfo _newBadgeInfo = new BadgeInfo();
        public BadgeInfo NewBadgeInfo
        {
            get { return _newBadgeInfo; }
            set { base.Set("NewBadgeInfo", ref _newBadgeInfo, value); }
        }

        /// <summary>
        /// The whole reply of the last badge-list query; new badges are appended to its vBadgeInfo
        /// and changed entries are replaced in place.
        /// </summary>
        private BadgeInfoListRsp _fansBadgeList = new BadgeInfoListRsp();
        public BadgeInfoListRsp FansBadgeList
        {
            get { return _fansBadgeList; }
            set { base.Set("FansBadgeList", ref _fansBadgeList, value); }
        }

        /// <summary>
        /// Kept equal to FansBadgeList.vBadgeInfo.Count by every method that replaces the list or
        /// adds to it, so bindings see a count change even though the list object is edited in
        /// place.
        /// </summary>
        private int _fansBadgeListCount;

        public int FansBadgeListCount
        {
            get { return _fansBadgeListCount; }
            set { base.Set("FansBadgeListCount", ref _fansBadgeListCount, value); }
        }

        /// <summary>
        /// 是否应该显示主播天使粉一天体验弹窗
        /// </summary>
        public bool bHasRoomSuperFansBadge;

        /// <summary>
        /// 是否已经展示过主播天使粉一天体验弹窗：一次生命周期内，只展示一次（保证Ucc用户切换主播时也不展示）
        /// </summary>
        bool bHasShowSuperFansDayWnd;

        /// <summary>
        /// 请求成功后，展示主播天使粉一天体验体验弹窗
        /// </summary>
        public Action ShowSuperFansDayWndAction { get; set; }
        /// <summary>
        /// 天使体验图标过期后，主动关闭主播天使粉一天体验体验弹窗
        /// </summary>
        public Action CloseSuperFansDayWndAction { get; set; }
        /// <summary>
        /// 粉丝勋章控件的宽度
        /// </summary>
        private int _FansPhotoCtrlWidth = 50;
        /// <summary>
        /// Width of the badge control: the converter's width plus 8, or 50 when there is no badge
        /// or no usable width.
        /// </summary>
        public int FansPhotoCtrlWidth
        {
            get { return _FansPhotoCtrlWidth; }
            set { base.Set("FansPhotoCtrlWidth", ref _FansPhotoCtrlWidth, value); }
        }
        /// <summary>
        /// 记录当前使用的【勋章】的天使状态，分为：非天使，天使，没有天使
        /// </summary>
        private int _iCurBadgeSuperFansState = 1;
        /// <summary>
        /// ChangeCurBadgeInfo sets 1 for no badge or the room's own badge when the room has no
        /// super-fan config flag, 2 for a badge with a positive super-fan flag, and 3 otherwise.
        /// </summary>
        public int iCurBadgeSuperFansState
        {
            get { return _iCurBadgeSuperFansState; }
            set { base.Set("iCurBadgeSuperFansState", ref _iCurBadgeSuperFansState, value); }
        }
        /// <summary>
        /// 记录当前使用的【天使勋章】或【守护勋章】的配额状态，分为：无配额，有配额（还没使用），配额已经使用
        /// </summary>
        private int _iCurBadgeQuotaState = 0;
        /// <summary>
        /// ChangeCurBadgeInfo sets 0 when iQuotaUsed is 0, 1 when it is positive and -1 when it is
        /// negative.
        /// </summary>
        public int iCurBadgeQuotaState
        {
            get { return _iCurBadgeQuotaState; }
            set { base.Set("iCurBadgeQuotaState", ref _iCurBadgeQuotaState, value); }
        }
        /// <summary>
        /// 记录当前使用的【勋章】的天使到期时间
        /// </summary>
        private string _sCurBadgeSuperFansExpireDate = "";
        /// <summary>
        /// Holds the expiry as a local yyyy-MM-dd date; it is written only in state 2, so in other
        /// states it keeps its last value.
        /// </summary>
        public string sCurBadgeSuperFansExpireDate
        {
            get { return _sCurBadgeSuperFansExpireDate; }
            set { base.Set("sCurBadgeSuperFansExpireDate", ref _sCurBadgeSuperFansExpireDate, value); }
        }
        /// <summary>
        /// 记录当前房间主播的头像url
        /// </summary>
        public string sPresenterAvatar { get; set; } = "pack://application:,,,/Zenterix.WatchFrame.FansView;Component/Resources/SuperFansDay/empty_img.png";
        /// <summary>
        /// Ui绑定变量，指示房间是否开通了勋章
        /// </summary>
        private bool _isOpenFansBadge;
        /// <summary>
        /// Set false before each room query and true only when the room reply carries a non-empty
        /// badge name.
        /// </summary>
        public bool IsOpenFansBadge
        {
            get { return _isOpenFansBadge; }
            set { base.Set("IsOpenFansBadge", ref _isOpenFansBadge, value); }
        }
        /// <summary>
        /// 房间的勋章信息
        /// </summary>
        private BadgeItemRsp _fansSupportList = new BadgeItemRsp();
        /// <summary>
        /// The room's badge item reply; its tSuperFansConfig decides super-fan behaviour in
        /// ChangeCurBadgeInfo, CheckShowSuperFansDayWnd and the badge-info bus reply.
        /// </summary>
        public BadgeItemRsp FansSupportList
        {
            get { return _fansSupportList; }
            set { base.Set("FansSupportList", ref _fansSupportList, value); }
        }
        /// <summary>
        /// 记录零级勋章的名称，初始化、切房间、切皮肤均需置为1
        /// </summary>
        private int _badgeLevelOne = 1;
        /// <summary>
        /// Reset to 1 each time a room reply is applied.
        /// </summary>
        public int BadgeLevelOne
        {
            get { return _badgeLevelOne; }
            set { base.Set("BadgeLevelOne", ref _badgeLevelOne, value); }
        }
        private bool _RoomHasFaith;

        /// <summary>
        /// True only when HasFaithBadgeInFaithItem accepts the room's faith item; cleared by
        /// RoomFaithBadgeInfoCleanUp.
        /// </summary>
        public bool RoomHasFaith
        {
            get { return _RoomHasFaith; }
            set { base.Set("RoomHasFaith", ref _RoomHasFaith, value); }
        }

        /// <summary>
        /// Copied from the room reply only when RoomHasFaith is true, otherwise it keeps the
        /// previous value.
        /// </summary>
        private FaithBadgeItem _FaithBadge = new FaithBadgeItem();
        public FaithBadgeItem FaithBadge
        {
            get { return _FaithBadge; }
            set { base.Set("FaithBadge", ref _FaithBadge, value); }
        }

        private string _WhereToGetFaithUrl = "";

        /// <summary>
        /// The faith action URL, with a pid query added when the URL does not already mention pid.
        /// </summary>
        public string WhereToGetFaithUrl
        {
            get { return _WhereToGetFaithUrl; }
            set { base.Set("WhereToGetFaithUrl", ref _WhereToGetFaithUrl, value); }
        }


        private long _FaithId = 0;

        public long FaithId
        {
            get { return _FaithId; }
            set { base.Set("FaithId", ref _FaithId, value); }
        }

        private int _FaithLevel = 1;

        public int FaithLevel
        {
            get { return _FaithLevel; }
            set { base.Set("FaithLevel", ref _FaithLevel, value); }
        }
        /// <summary>
        /// Assigned by view code; its screen position anchors the new-badge popup, and the popup
        /// only opens while this control is visible.
        /// </summary>
        public UserControl FansCtrl;
        /// <summary>
        /// The persisted settings; its dictSuperFansDayTips records which users already saw the
        /// super-fan popup for which anchor on the current day.
        /// </summary>
        FansViewSetting fansSetting;
        /// <summary>
        /// Private so that Instance is the only way to create the view model; any exception during
        /// setup is swallowed.
        /// </summary>
        private FansViewModel()
        {
            try
            {
                // Registers the message-bus handler for badge-info requests and the login-state
                // handler before any room data exists.
                InitializeAction();
                fansSetting = FansViewSetting.Instance();
                // The settings file may hold no dictionary, and CheckShowSuperFansDayWnd indexes
                // it without a null check, so it is created here.
                if (fansSetting.dictSuperFansDayTips == null)
                {
                    fansSetting.dictSuperFansDayTips = new Dictionary<string, Dictionary<long, List<long>>>();
                }
            }
            catch (Exception ex)
            {

            }
        }
        /// <summary>
        /// With true, starts the room queries and picks the presenter avatar, falling back to the
        /// bundled empty image when CenterInfo has none; with false, clears badge and faith state
        /// on the UI thread.
        /// </summary>
        internal void DoStart(bool bStart)
        {
            try
            {
                if (bStart)
                {
                    // The room badge item reply also triggers the user's badge-list request when
                    // logged in, so the list is fetched after the room configuration.
                    ReqFansRankList();
                    ReqCustomBadgeLogoInfo();
                    if (!string.IsNullOrEmpty(global::MsgBus.CenterInfo.Instance().sRoomPresenterAvatar))
                    {
                        this.sPresenterAvatar = global::MsgBus.CenterInfo.Instance().sRoomPresenterAvatar;
                    }
                    else
                    {
                        this.sPresenterAvatar = "pack://application:,,,/Zenterix.WatchFrame.FansView;Component/Resources/SuperFansDay/empty_img.png";
                    }
                }
                else
                {
                    // Cleanup and the faith reset change bound properties and may close a window,
                    // so they are run through the UI dispatcher.
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        Cleanup();
                        RoomFaithBadgeInfoCleanUp();
                    });
                }
            }
            catch
            { }
        }
        /// <summary>
        /// 处理通知粉丝使用的勋章
        /// </summary>
        /// <param name="lUri"></param>
        /// <param name="vData"></param>
        internal void OnCallFansUsingBadgeInfoNotice(long lUri, List<byte> vData)
        {
            // Decodes the pushed Jce bytes into a BadgeInfo and applies it; decoding or handling
            // errors are logged as error entries instead of propagating.
            try
            {
                Wup.Jce.JceInputStream reader = new Wup.Jce.JceInputStream(vData.ToArray());
                BadgeInfo InfoNotice = new BadgeInfo();
                InfoNotice.ReadFrom(reader);

                HandleFansUsingBadgeInfoNotice(InfoNotice);
                //Log
                Zenterix.MessageBus.CmdLog.TafLog log = new Zenterix.MessageBus.CmdLog.TafLog("kSecPackFansUsingBadgeInfoNotice Is Arrived", false);
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(log);
            }
            catch (Exception error)
            {
                Zenterix.MessageBus.CmdLog.TafLog log = new Zenterix.MessageBus.CmdLog.TafLog(error.Message.ToString(), true);
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(log);
            }
        }
        /// <summary>
        /// 处理通知粉丝亲密度更新的<勋章进度>
        /// </summary>
        /// <param name="lUri"></param>
        /// <param name="vData"></param>
        internal void OnCallFansBadgeScoreChangedNotice(long lUri, List<byte> vData)
        {
            try
            {
                // Same decode-and-log path as the using-badge notice, but for a BadgeScoreChanged
                // payload.
                Wup.Jce.JceInputStream reader = new Wup.Jce.JceInputStream(vData.ToArray());
                BadgeScoreChanged ChangeInfo = new BadgeScoreChanged();
                ChangeInfo.ReadFrom(reader);
                HandleFansBadgeScoreChangedNotice(ChangeInfo);

                //Log
                Zenterix.MessageBus.CmdLog.TafLog log = new Zenterix.MessageBus.CmdLog.TafLog("kSecPackFansBadgeScoreChangedNotice Is Arrived", false);
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(log);
            }
            catch (Exception error)
            {
                Zenterix.MessageBus.CmdLog.TafLog log = new Zenterix.MessageBus.CmdLog.TafLog(error.Message.ToString(), true);
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(log);
            }
        }

        #region 业务处理

        /// <summary>
        /// 初始化Huya.MessageBus动作
        /// </summary>
        private void InitializeAction()
        {
            //请求粉丝勋章消息CmdFans.BadgeInfoReq
            Zenterix.MessageBus.CommImpl.Impl.Register(typeof(Zenterix.MessageBus.CmdFans.BadgeInfoReq), (obj) =>
            {
                // Answers a bus request for this room's badge state; the reply is handed to the
                // caller through req.act, and a request of another type is ignored.
                Zenterix.MessageBus.CmdFans.BadgeInfoReq req = obj as Zenterix.MessageBus.CmdFans.BadgeInfoReq;
                if (null != req)
                {
                    Zenterix.MessageBus.CmdFans.BadgeInfoRsp badgeRsp = new Zenterix.MessageBus.CmdFans.BadgeInfoRsp();
                    badgeRsp.bOpenFansBadge = this.IsOpenFansBadge;
                    badgeRsp.bIsSuperFan = this.bHasRoomSuperFansBadge;
                    // Looks in the user's list for the badge whose id equals the room presenter
                    // id; the level and V flag are reported only when that badge is also the one
                    // worn, otherwise they are 0 and false.
                    if (null != FansBadgeList && null != FansBadgeList.vBadgeInfo)
                    {
                        foreach (var item in FansBadgeList.vBadgeInfo)
                        {
                            if (global::MsgBus.CenterInfo.Instance().lRoomPid == item.lBadgeId)
                            {
                                badgeRsp.bHaveBadgeOfAnchor = true;
                                if (item.lBadgeId == this.CurBadgeInfo.lBadgeId)
                                {
                                    badgeRsp.iBadgeLevel = (int)this.CurBadgeInfo.iBadgeLevel;
                                    badgeRsp.bVFan = (this.CurBadgeInfo.iVFlag != 0);
                                }
                                else
                                {
                                    badgeRsp.iBadgeLevel = 0;
                                    badgeRsp.bVFan = false;
                                }

                                // add super function
                                if (true == this.bHasRoomSuperFansBadge && null != item.tSuperFansInfo)
                                {
                                    badgeRsp.lSuperFanExpiredTime = item.tSuperFansInfo.lSFExpiredTS;
                                }

                                // Only the first badge matching the room presenter is considered.
                                break;
                            }
                        }
                    }

                    // With no badge for this anchor, level and V flag are reported as 0 and false.
                    if (false == badgeRsp.bHaveBadgeOfAnchor)
                    {
                        badgeRsp.iBadgeLevel = 0;
                        badgeRsp.bVFan = false;
                    }

                    badgeRsp.sBadgeName = this.FansSupportList.sBadgeName;

                    // Without a super-fan config the anchor flag keeps the reply's default value.
                    if (this.FansSupportList.tSuperFansConfig != null)
                    {
                        badgeRsp.bAnchorOpenSuperFansBadge = this.FansSupportList.tSuperFansConfig.iSFFlag > 0;
                    }


                    // A pending channel or badge change is reported once as bClearSelector and
                    // both flags are then cleared, so the next request gets false.
                    if (this._bChangeChannel || this._bChangeBadge)
                    {
                        badgeRsp.bClearSelector = true;
                        this._bChangeBadge = false;
                        this._bChangeChannel = false;
                    }
                    else
                        badgeRsp.bClearSelector = false;

                    req.act?.Invoke(badgeRsp);
                }
            });

            global::MsgBus.CenterInfo centerInfo = global::MsgBus.CenterInfo.Instance();
            // On every login change the old badge data is cleared on the UI thread, and the badge
            // list is requested again only when the new state is logged in.
            centerInfo.ActLoginState += new Action<long, bool>((uid, b) =>
            {
                try
                {
                    IsLogin = b;
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        Cleanup();
                        if (IsLogin)
                        {
                            //请求粉丝勋章列表
                            ReqFansBadgeInfoListAsync();
                        }
                    });
                }
                catch { }
            });
            // Initial value, so requests made before the first login event still see the current
            // state.
            this.IsLogin = global::MsgBus.CenterInfo.Instance().bLogined;
        }
        /// <summary>
        /// Returns CenterInfo's tool window when it exists, otherwise the application's main
        /// window, also when reading CenterInfo throws.
        /// </summary>
        public System.Windows.Window GetVideoPlayWindow()
        {
            try
            {
                System.Windows.Window wnd = global::MsgBus.CenterInfo.Instance().toolWindow;
                if (wnd != null)
                    return wnd;
            }
            catch { }
            return System.Windows.Application.Current.MainWindow;
        }
        
        /// <summary>
        /// 请求粉丝勋章勋章列表
        /// </summary>
        public bool ReqFansBadgeInfoListAsync()
        {
            try
            {
                // UserId(false) is used for the query; NotifyServerToChangeFansBadgeAsync passes
                // true instead.
                ZENTERIX.UserId uid = global::MsgBus.CenterInfo.Instance().UserId(false);
                // Returns false without a request when not logged in or the uid is not positive;
                // after that it returns true even if building or sending the request threw.
                if (!this.IsLogin || uid.lUid <= 0) //嗨视频关于游客不能获取列表问题
                {
                    return false;
                }

                ZENTERIX.BadgeInfoListReq req = new ZENTERIX.BadgeInfoListReq();
                req.tUserId = uid;

                Zenterix.MessageBus.CmdNet.TafReq net = new Zenterix.MessageBus.CmdNet.TafReq();
                // Packs the request for the liveui servant's queryBadgeInfoList function; the
                // reply arrives in OnQueryBadgeInfoListAction.
                net.Pack = Wup.WupHelper.MakeupPacket<BadgeInfoListReq>(req, "liveui", "queryBadgeInfoList");
                net.act += new Action<Wup.UniPacket>(OnQueryBadgeInfoListAction);
                net.eReqMode = Zenterix.MessageBus.CmdNet.TafReq.ReqModeTag.RequestDefaultProxy;
                Zenterix.MessageBus.NetImpl.Impl.NetRequest(net);

                //Log
                Zenterix.MessageBus.CmdLog.TafLog log = new Zenterix.MessageBus.CmdLog.TafLog(string.Format("Req Is Sended: Uid={0},", req.tUserId.lUid), false);
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(log);
            }
            catch (Exception error)
            {
                Zenterix.MessageBus.CmdLog.TafLog log = new Zenterix.MessageBus.CmdLog.TafLog(error.Message.ToString(), true);
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(log);
            }
            return true;
        }

        /// <summary>
        /// Handles the badge-list reply: scans it for faith names, the room super-fan badge and the
        /// worn badge, then applies the worn badge and the list together on the UI thread.
        /// </summary>
        private void OnQueryBadgeInfoListAction(Wup.UniPacket pack)
        {
            try
            {
                // Even a missing reply still runs the super-fan popup check, which only depends on
                // the room config and the stored settings.
                if (null == pack)
                {
                    CheckShowSuperFansDayWnd();
                    return;
                }
                ZENTERIX.BadgeInfoListRsp rsp = Wup.WupHelper.PacketToResp<BadgeInfoListRsp>(pack);
                // An empty list is rejected only while a badge is worn, so a reply that would wipe
                // the list keeps the current badge; with no badge worn an empty list is applied.
                if (null == rsp || null == rsp.vBadgeInfo
                    || (this.CurBadgeInfo.lBadgeId != 0 && rsp.vBadgeInfo.Count == 0))
                {
                    CheckShowSuperFansDayWnd();
                    return;
                }
                BadgeInfo tempUsingBadgeInfo = null;
                bool tempBRedBag = false;
                long lSuperFansExpiredTime = 0;
                foreach (ZENTERIX.BadgeInfo tempBadgeInfo in rsp.vBadgeInfo)
                {
                    // Type 1 badges get their faith name copied into the presenter nickname; any
                    // other badge can mark the room super-fan flag when its id is the room
                    // presenter and its super-fan flag is positive.
                    if (tempBadgeInfo.iBadgeType == 1)
                    {
                        HandleBadgeNameForFaithInfo(tempBadgeInfo);
                    }
                    else if (tempBadgeInfo.lBadgeId == global::MsgBus.CenterInfo.Instance().lRoomPid
                        && tempBadgeInfo.tSuperFansInfo != null
                        && tempBadgeInfo.tSuperFansInfo.iSFFlag > 0)
                    {
                        lSuperFansExpiredTime = tempBadgeInfo.tSuperFansInfo.lSFExpiredTS;
                        tempBRedBag = true;
                    }
                    // Remembers the entry whose id equals the reply's lUsingBadgeId; if none
                    // matches, the worn badge is left unchanged.
                    if (tempBadgeInfo.lBadgeId == rsp.lUsingBadgeId)
                    {
                        tempUsingBadgeInfo = tempBadgeInfo;
                    }
                }
                // Written off the UI thread before the dispatch below, so the popup check and the
                // bus reply read the new value.
                bHasRoomSuperFansBadge = tempBRedBag;

                //需要同时处理FansBadgeList和CurBadgeInfo，否则贡献值进度条会出现进度回退
                lock (DispatcherHelper.UIDispatcher)
                {
                    // The lock is held only while the delegate is queued, not while it runs; the
                    // worn badge and the list are then updated in one UI turn so the progress bar
                    // does not show a value from a mix of old and new data.
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        if (null != tempUsingBadgeInfo)
                        {
                            ChangeCurBadgeInfo(tempUsingBadgeInfo);
                        }
                        FansBadgeList = rsp;
                        // The count follows the new list right away.
                        FansBadgeListCount = FansBadgeList.vBadgeInfo.Count;

                        CheckShowSuperFansDayWnd();

                        Zenterix.MessageBus.CmdLog.TafLog log = new Zenterix.MessageBus.CmdLog.TafLog(string.Format("badge count:{0}, is room super fans:{1}, expired time:{2}", rsp.vBadgeInfo.Count, bHasRoomSuperFansBadge, lSuperFansExpiredTime), false);
                        Zenterix.MessageBus.CommImpl.Impl.PostMessage(log);
                    });
                }
            }
            catch (Exception error)
            {
                Zenterix.MessageBus.CmdLog.TafLog log = new Zenterix.MessageBus.CmdLog.TafLog(error.Message.ToString(), true);
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(log);
            }
        }
        /// <summary>
        /// 切换当前房间显示/使用的勋章信息
        /// </summary>
        /// <param name="info">目标勋章</param>
        private void ChangeCurBadgeInfo(BadgeInfo info)
        {
            try
            {
                if (null == info)
                {
                    return;
                }
                // For a faith badge with no presenter nickname, the faith name is shown instead,
                // the same rule as HandleBadgeNameForFaithInfo but only when the nickname is
                // empty.
                if (info.iBadgeType == 1 && string.IsNullOrEmpty(info.sPresenterNickName) && info.tFaithInfo != null && !string.IsNullOrEmpty(info.tFaithInfo.sFaithName))
                {
                    info.sPresenterNickName = info.tFaithInfo.sFaithName;
                }
                //切换显示的勋章
                this.CurBadgeInfo = info;
                if (info.lBadgeId <= 0)
                {
                    this.FansPhotoCtrlWidth = 50;
                }

                int sfFlag = 0;
                if (info.tSuperFansInfo != null)
                {
                    sfFlag = info.tSuperFansInfo.iSFFlag;
                }
                // The converter gives the badge image width; e.g. 62 gives 70, while 0 or a
                // negative value falls back to 50.
                int width = Converter.Interface.SpecialFansImpl.GetBageShowWidth(info.lBadgeId, info.iBadgeLevel, sfFlag, info.iBadgeType);
                if (width <= 0)
                {
                    this.FansPhotoCtrlWidth = 50;
                }
                else
                {
                    this.FansPhotoCtrlWidth = width + 8;
                }

                //切换进度条进度
                if (this.CurBadgeInfo.iNextScore <= 0)
                {
                    this.iCurBadgeScorePercentage = 0;
                }
                else
                {
                    // The score is multiplied by 100 before dividing, so the integer quotient is
                    // already a percent.
                    long i = info.iScore * 100;
                    this.iCurBadgeScorePercentage = (int)(i / info.iNextScore);
                }
                // add super function
                long presenterUid = global::MsgBus.CenterInfo.Instance().lRoomPid;
                bool isAnchorSuperFansBadge = false;
                if (null != this.FansSupportList && null != this.FansSupportList.tSuperFansConfig)
                {
                    isAnchorSuperFansBadge = (this.FansSupportList.tSuperFansConfig.iSFFlag > 0);
                }
                // No badge, or the room's own badge while the room has no positive super-fan
                // config flag, counts as state 1, regardless of the badge's own super-fan info.
                if (info.lBadgeId <= 0 || (presenterUid == info.lBadgeId && !isAnchorSuperFansBadge))
                {
                    this.iCurBadgeSuperFansState = 1;
                }
                else if (info.tSuperFansInfo != null && info.tSuperFansInfo.iSFFlag > 0)
                {
                    this.iCurBadgeSuperFansState = 2;
                    // lSFExpiredTS is seconds since 1970-01-01; e.g. 86400 gives 1970-01-02 00:00,
                    // then shifted to the local time zone before the date is formatted.
                    var dt = System.TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1).AddSeconds(info.tSuperFansInfo.lSFExpiredTS));
                    this.sCurBadgeSuperFansExpireDate = dt.ToString("yyyy-MM-dd");
                }
                else
                {
                    this.iCurBadgeSuperFansState = 3;
                }

                // add 守护配额
                if (info.iQuotaUsed == 0)
                {
                    this.iCurBadgeQuotaState = 0;
                }
                else
                {
                    // A positive iQuotaUsed gives 1 and a negative one gives -1.
                    this.iCurBadgeQuotaState = info.iQuotaUsed >= 0 ? 1 : -1;
                }
            }
            catch { }
        }
        /// <summary>
        /// 实现主播天使粉一天体验弹窗。在获取勋章列表成功后，检查是否弹[展示条件]窗口
        /// </summary>
        private void CheckShowSuperFansDayWnd()
        {
            try
            {
                //1. 检查当前用户是否是主播，主播不需要处理
                if (Zenterix.MessageBus.NetImpl.Impl.tafRegister.bAnchor) { return; }
                //2. 检查此次运行是否已显示过天使体验弹窗
                if (this.bHasShowSuperFansDayWnd) { return; }
                //3. 检查此时是否处于mini模式，mini窗口不适合弹窗
                bool bIsMiniModel = false;
                // The mini-mode flag is read right after Request returns, so only a reply
                // delivered during Request can stop the popup; otherwise the flag stays false.
                Zenterix.MessageBus.CmdWin.WinMiniModeReq wmodel = new Zenterix.MessageBus.CmdWin.WinMiniModeReq();
                wmodel.act = new Action<Zenterix.MessageBus.CmdWin.WinMiniModeRsp>(args => { bIsMiniModel = args.IsMiniMode; });
                Zenterix.MessageBus.CommImpl.Impl.Request(wmodel);
                if (bIsMiniModel) { return; }

                //4. 判断是否是主播天使一天体验，需同时满足3点：（1）房间主播开通了天使功能；（2）用户进的不是自己的直播间；（3）不是当天重复进入当前直播间
                long anchorUid = global::MsgBus.CenterInfo.Instance().lRoomPid;
                long userUid = global::MsgBus.CenterInfo.Instance().UserId(false).lUid;
                // The popup path runs only when the room config marks a super-fan day; otherwise
                // the run-once flag stays false and later list replies check again.
                if (null != this.FansSupportList && null != this.FansSupportList.tSuperFansConfig
                    && this.FansSupportList.tSuperFansConfig.iIsSFDay > 0)
                {
                    //简单生命周期（直播->关闭），目前使用配置保存用户看过哪家直播的体验天使，如果同一天，同一名用户，看了同一家直播间2次，则在视频播放前触发2次天使体验弹窗。
                    //对天使弹窗诉求为：同一天多次可能重复进入也只显示一次天使体验。所以多次看同一家直播间，不重复触发弹窗。---并不完善：同一天，跨天登陆，则可能导致弹窗
                    string today = DateTime.Now.ToString("yyyyMMdd");
                    // The dictionary keeps only the current day: a new yyyyMMdd key clears all
                    // earlier days before adding an empty entry for today.
                    if (!fansSetting.dictSuperFansDayTips.ContainsKey(today))
                    {
                        fansSetting.dictSuperFansDayTips.Clear();
                        fansSetting.dictSuperFansDayTips.Add(today, new Dictionary<long, List<long>>());
                    }
                    Dictionary<long, List<long>> superFansDayTips_today = fansSetting.dictSuperFansDayTips[today];

                    // Shows the popup when this anchor has no entry for today or the entry lacks
                    // this user, then records the user so a later check on the same day skips it.
                    if (superFansDayTips_today.ContainsKey(anchorUid) == false || superFansDayTips_today[anchorUid].Contains(userUid) == false)
                    {
                        //弹窗
                        ShowSuperFansDayWndAction?.Invoke();

                        //标记为已经弹窗过了
                        if (superFansDayTips_today.ContainsKey(anchorUid) == false)
                        {
                            List<long> tempList = new List<long>();
                            tempList.Add(userUid);
                            fansSetting.dictSuperFansDayTips[today].Add(anchorUid, tempList);
                        }
                        else
                        {
                            fansSetting.dictSuperFansDayTips[today][anchorUid].Add(userUid);
                        }
                        // Saved right away so the record survives a restart on the same day.
                        fansSetting.SaveSettingsToFile();
                    }
                    // 标记本次运行周期已判断过
                    this.bHasShowSuperFansDayWnd = true;
                }
            }
            catch { }
        }


        /// <summary>
        /// For a type 1 badge with a non-empty faith name, replaces the presenter nickname with
        /// that name even when a nickname already exists; a null badge throws inside and is
        /// swallowed.
        /// </summary>
        private void HandleBadgeNameForFaithInfo(BadgeInfo badgeItem)
        {
            try
            {
                if (badgeItem.iBadgeType == 1 && badgeItem.tFaithInfo != null && !string.IsNullOrEmpty(badgeItem.tFaithInfo.sFaithName))
                {
                    badgeItem.sPresenterNickName = badgeItem.tFaithInfo.sFaithName;
                }
            }
            catch { }
        }

        private void HandleFansUsingBadgeInfoNotice(BadgeInfo InfoNotice)
        {
            try
            {
                // Notices are applied only while logged in and only when they carry this user's
                // uid.
                if (global::MsgBus.CenterInfo.Instance().bLogined == false
                    || InfoNotice.lUid != global::MsgBus.CenterInfo.Instance().UserId(false).lUid)
                {
                    return;
                }

                // The notice replaces the worn badge only while some badge is already worn, so a
                // user wearing none keeps none.
                if (this.CurBadgeInfo != null && this.CurBadgeInfo.lBadgeId != 0)
                {
                    HandleBadgeNameForFaithInfo(InfoNotice);
                    this.ChangeCurBadgeInfo(InfoNotice);
                }
            }
            catch (Exception error)
            {
                //Log
                Zenterix.MessageBus.CmdLog.TafLog log = new Zenterix.MessageBus.CmdLog.TafLog(error.Message.ToString(), true);
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(log);
            }
        }

        /// <summary>
        /// Logs the change, updates the worn badge when the ids match, then on the UI thread adds a
        /// new badge to the list, may open the new-badge popup, and replaces the matching list
        /// entries.
        /// </summary>
        private void HandleFansBadgeScoreChangedNotice(BadgeScoreChanged ChangeInfo)
        {
            try
            {
                if (null == ChangeInfo)
                {
                    return;
                }

                // The log text always includes the three change fields; badge id and super-fan
                // values are appended when the notice carries a badge.
                string content = string.Format("fans badge score change. iNewBadge:{0}, iScoreChanged:{1}, iSuperFansInfoChanged:{2}",
                         ChangeInfo.iNewBadge,
                         ChangeInfo.iScoreChanged,
                         ChangeInfo.iSuperFansInfoChanged);
                if (null != ChangeInfo.tBadgeInfo)
                {
                    int sf_flag = 0;
                    long sf_expired_time = 0;
                    if (null != ChangeInfo.tBadgeInfo.tSuperFansInfo)
                    {
                        sf_flag = ChangeInfo.tBadgeInfo.tSuperFansInfo.iSFFlag;
                        sf_expired_time = ChangeInfo.tBadgeInfo.tSuperFansInfo.lSFExpiredTS;
                    }

                    content += string.Format(", badge id:{0}, iSFFlag:{1}, expired time:{2}",
                        ChangeInfo.tBadgeInfo.lBadgeId, sf_flag, sf_expired_time);
                }

                //Log
                Zenterix.MessageBus.CmdLog.TafLog log = new Zenterix.MessageBus.CmdLog.TafLog(content, false);
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(log);

                //处理信誉级别勋章名称
                HandleBadgeNameForFaithInfo(ChangeInfo.tBadgeInfo);

                // Only the worn badge is refreshed; a change to another badge only reaches the
                // list below.
                if (null != this.CurBadgeInfo && this.CurBadgeInfo.lBadgeId != 0 && this.CurBadgeInfo.lBadgeId == ChangeInfo.tBadgeInfo.lBadgeId)
                {
                    ChangeCurBadgeInfo(ChangeInfo.tBadgeInfo);
                }

                // The UI step runs for a new badge, a super-fan change, or iScoreChanged of
                // exactly 1 or -1; other iScoreChanged values alone do not update the list.
                if (ChangeInfo.iNewBadge > 0
                    || ChangeInfo.iSuperFansInfoChanged > 0
                    || ChangeInfo.iScoreChanged == 1 || ChangeInfo.iScoreChanged == -1)
                {
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        try
                        {
                            if (ChangeInfo.iNewBadge > 0)
                            {
                                //理论上不可能存在弹了再获得新勋章的情况
                                if (this.NewFansBadgeWnd == null || !NewFansBadgeWnd.IsVisible)
                                {
                                    if (FansCtrl != null && FansCtrl.IsVisible)
                                    {
                                        NewBadgeInfo = ChangeInfo.tBadgeInfo;
                                        NewFansBadgeWnd = new GetNewFansBadgeWnd();
                                        NewFansBadgeWnd.Owner = System.Windows.Application.Current.MainWindow;
                                        // The owner's move, resize and visibility events keep the
                                        // popup aligned with FansCtrl and hidden while the main
                                        // window is hidden.
                                        NewFansBadgeWnd.Owner.LocationChanged += Owner_LocationChanged;
                                        NewFansBadgeWnd.Owner.SizeChanged += Owner_SizeChanged;
                                        NewFansBadgeWnd.Owner.IsVisibleChanged += Owner_IsVisibleChanged;
                                        // The screen point is divided by the device scale to get
                                        // window units; e.g. point (300, 600) at scale 1.5 gives
                                        // Left 200 - 11 = 189 and Top 400 minus the popup height,
                                        // so the popup sits just above the control.
                                        Point pt = FansCtrl.PointToScreen(new Point(0, 0));
                                        double deviceScall = global::MsgBus.CenterInfo.Instance().cWndDip;
                                        NewFansBadgeWnd.Left = pt.X / deviceScall - 11;
                                        NewFansBadgeWnd.Top = pt.Y / deviceScall - NewFansBadgeWnd.Height;
                                        NewFansBadgeWnd.Show();
                                    }
                                }

                                //勋章列表添加新增的勋章
                                bool bExisted = false;
                                // The badge is added only when no entry already has its id, and
                                // the count is updated to match.
                                foreach (ZENTERIX.BadgeInfo zeInfo in FansBadgeList.vBadgeInfo)
                                {
                                    if (zeInfo.lBadgeId == ChangeInfo.tBadgeInfo.lBadgeId)
                                    {
                                        bExisted = true;
                                        break;
                                    }
                                }

                                if (!bExisted)
                                {
                                    FansBadgeList.vBadgeInfo.Add(ChangeInfo.tBadgeInfo);
                                    FansBadgeListCount = FansBadgeList.vBadgeInfo.Count;
                                }

                            }

                            //更新FansBadgeList
                            for (int i = 0; i < FansBadgeList.vBadgeInfo.Count; i++)
                            {
                                if (FansBadgeList.vBadgeInfo[i].lBadgeId == ChangeInfo.tBadgeInfo.lBadgeId)
                                {
                                    if (ChangeInfo.tBadgeInfo.iBadgeType == 1)
                                    {
                                        HandleBadgeNameForFaithInfo(ChangeInfo.tBadgeInfo);
                                    }
                                    else
                                    if (ChangeInfo.tBadgeInfo.lBadgeId == global::MsgBus.CenterInfo.Instance().lRoomPid
                                        && ChangeInfo.tBadgeInfo.tSuperFansInfo != null
                                        && ChangeInfo.tBadgeInfo.tSuperFansInfo.iSFFlag > 0)
                                    {
                                        // Only sets the room super-fan flag; a notice whose flag
                                        // is no longer positive does not clear it.
                                        bHasRoomSuperFansBadge = true;
                                    }
                                    FansBadgeList.vBadgeInfo[i] = ChangeInfo.tBadgeInfo;
                                }
                            }

                        }
                        catch { }
                    });
                }

            }
            catch (Exception error)
            {
                //Log
                Zenterix.MessageBus.CmdLog.TafLog log = new Zenterix.MessageBus.CmdLog.TafLog(error.Message.ToString(), true);
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(log);
            }
        }

        /// <summary>
        /// Mirrors the owner window's visibility on the popup; NewValue is the boxed bool, parsed
        /// through its text.
        /// </summary>
        void Owner_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                if (bool.Parse(e.NewValue.ToString()))
                {
                    if (NewFansBadgeWnd != null && !NewFansBadgeWnd.IsVisible)
                        NewFansBadgeWnd.Show();
                }
                else
                {
                    if (NewFansBadgeWnd != null && NewFansBadgeWnd.IsVisible)
                        NewFansBadgeWnd.Hide();
                }
            }
            catch (Exception es)
            {

            }
        }

        /// <summary>
        /// Repositions the visible popup with the same formula used when it was opened.
        /// </summary>
        void Owner_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            try
            {
                if (FansCtrl != null && NewFansBadgeWnd != null)
                {
                    if (NewFansBadgeWnd.IsVisible)
                    {
                        Point pt = FansCtrl.PointToScreen(new Point(0, 0));
                        double deviceScall = global::MsgBus.CenterInfo.Instance().cWndDip;
                        NewFansBadgeWnd.Left = pt.X / deviceScall - 11;
                        NewFansBadgeWnd.Top = pt.Y / deviceScall - NewFansBadgeWnd.Height;
                    }
                }
            }
            catch (Exception es)
            { }
        }
        /// <summary>
        /// Same repositioning as for a resize, run when the owner window moves.
        /// </summary>
        void Owner_LocationChanged(object sender, EventArgs e)
        {
            try
            {
                if (FansCtrl != null && NewFansBadgeWnd != null)
                {
                    if (NewFansBadgeWnd.IsVisible)
                    {
                        Point pt = FansCtrl.PointToScreen(new Point(0, 0));
                        double deviceScall = global::MsgBus.CenterInfo.Instance().cWndDip;
                        NewFansBadgeWnd.Left = pt.X / deviceScall - 11;
                        NewFansBadgeWnd.Top = pt.Y / deviceScall - NewFansBadgeWnd.Height;
                    }
                }
            }
            catch (Exception es)
            { }

        }
        /// <summary>
        /// 本地设置勋章为佩戴, 通知服务器设置勋章为佩戴
        /// </summary>
        /// <param name="BadgeId">目标勋章标识</param>
        public void ChangeFansBadgeToWearAsync(long BadgeId)
        {
            try
            {
                // A real change sets the flag reported once as bClearSelector on the next bus
                // request.
                _bChangeBadge = (BadgeId == CurBadgeInfo.lBadgeId) ? false : true;

                //如果佩戴的勋章是现在的勋章，不进行勋章更换
                if (_bChangeBadge == false)
                {
                    return;
                }

                //BadgeId == -1, 表示摘下勋章，曾经排序存在BUG时，"原粉丝等级"一直在最上，不会改变
                //设置成-1，摘除勋章BadgeId，iBadgeType==0, iBadgeLevel=0
                if (BadgeId < 0)
                {
                    ChangeCurBadgeInfo(new BadgeInfo());
                    BadgeInfo info = new BadgeInfo();
                    info.lBadgeId = 0;
                    NotifyServerToChangeFansBadgeAsync(info);
                }
                else
                {
                    if (FansBadgeList == null || FansBadgeList.vBadgeInfo == null)
                    {
                        return;
                    }
                    // The first list entry with the requested id is used; when none exists nothing
                    // is changed or sent.
                    BadgeInfo info = FansBadgeList.vBadgeInfo.Find((item) =>
                    {
                        if (item.lBadgeId != BadgeId)
                        {
                            return false;
                        }
                        return true;
                    });
                    if (null == info)
                    {
                        return;
                    }

                    ChangeCurBadgeInfo(info);
                    NotifyServerToChangeFansBadgeAsync(info);
                }
            }
            catch (Exception error)
            {
            }
        }
        /// <summary>
        /// 通知服务器更改勋章
        /// </summary>
        /// <param name="badgeInfo"></param>
        public void NotifyServerToChangeFansBadgeAsync(BadgeInfo badgeInfo)
        {
            try
            {
                if (global::MsgBus.CenterInfo.Instance().bLogined == false)
                {
                    return;
                }
                if (badgeInfo == null)
                {
                    return;
                }

                ZENTERIX.UseBadgeReq req = new ZENTERIX.UseBadgeReq();
                req.tUserId = global::MsgBus.CenterInfo.Instance().UserId(true);
                req.lBadgeId = badgeInfo.lBadgeId;
                req.iBadgeType = badgeInfo.iBadgeType;

                Zenterix.MessageBus.CmdNet.TafReq net = new Zenterix.MessageBus.CmdNet.TafReq();
                net.Pack = Wup.WupHelper.MakeupPacket<ZENTERIX.UseBadgeReq>(req, "liveui", "useBadgeV2");
                net.act += new Action<Wup.UniPacket>(OnUseBadgeAction);
                net.eReqMode = Zenterix.MessageBus.CmdNet.TafReq.ReqModeTag.RequestDefaultProxy; // 强赖proxy
                Zenterix.MessageBus.NetImpl.Impl.NetRequest(net);

                //Log
                Zenterix.MessageBus.CmdLog.TafLog log = new Zenterix.MessageBus.CmdLog.TafLog(string.Format("useBadgeV2,badgeId:{0},badgeType:{1}", badgeInfo.lBadgeId, badgeInfo.iBadgeType), false);
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(log);
            }
            catch (Exception error)
            {
                Zenterix.MessageBus.CmdLog.TafLog log = new Zenterix.MessageBus.CmdLog.TafLog(error.Message.ToString(), true);
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(log);
            }
        }

        /// <summary>
        /// Applies the server's answer to a wear request on the UI thread: a non-zero badge id
        /// becomes the worn badge, and id 0 with uid 0 clears it; id 0 with a non-zero uid changes
        /// nothing.
        /// </summary>
        private void OnUseBadgeAction(Wup.UniPacket pack)
        {
            try
            {
                if (null == pack)
                {
                    return;
                }
                ZENTERIX.BadgeInfo rsp = Wup.WupHelper.PacketToResp<BadgeInfo>(pack);
                if (null == rsp)
                {
                    return;
                }
                // As in the list reply, the lock is held only while the update is queued.
                lock (DispatcherHelper.UIDispatcher)
                {
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        if (0 != rsp.lBadgeId)
                        {
                            ChangeCurBadgeInfo(rsp);
                        }
                        else
                        {
                            if (0 == rsp.lUid)
                            {
                                ChangeCurBadgeInfo(new ZENTERIX.BadgeInfo());
                            }
                        }
                    });
                }

                //Log
                Zenterix.MessageBus.CmdLog.TafLog log = new Zenterix.MessageBus.CmdLog.TafLog(rsp.lBadgeId.ToString(), false);
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(log);
            }
            catch (Exception error)
            {
                Zenterix.MessageBus.CmdLog.TafLog log = new Zenterix.MessageBus.CmdLog.TafLog(error.Message.ToString(), true);
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(log);
            }
        }

        /// <summary>
        /// Resets to the no-badge state: empty worn badge with its derived properties, an empty
        /// list with count 0, and the new-badge popup closed when it is visible.
        /// </summary>
        public override void Cleanup()
        {
            try
            {
                ChangeCurBadgeInfo(new BadgeInfo());
                if (FansBadgeList != null)
                {
                    FansBadgeList = new BadgeInfoListRsp();
                    FansBadgeListCount = 0;
                }
                if (NewFansBadgeWnd != null && NewFansBadgeWnd.IsVisible)
                {
                    NewFansBadgeWnd.Close();
                    NewFansBadgeWnd = null;
                }
            }
            catch { }
        }

        #endregion

        #region 获取新勋章的窗口
        /// <summary>
        /// The new-badge popup, or null when none is open; both close commands and Cleanup set it
        /// back to null after closing it.
        /// </summary>
        private GetNewFansBadgeWnd NewFansBadgeWnd;
        
        /// <summary>
        /// 更换新勋章窗口关闭命令
        /// </summary>
        private RelayCommand _newBadgeWndCloseCmd;

        /// <summary>
        /// Created on first use and reused; it only closes the popup without wearing the new badge.
        /// </summary>
        public RelayCommand NewBadgeWndCloseCmd
        {
            get
            {
                if (_newBadgeWndCloseCmd == null)
                {
                    _newBadgeWndCloseCmd = new RelayCommand(() =>
                    {
                        try
                        {
                            if (NewFansBadgeWnd != null)
                            {
                                NewFansBadgeWnd.Close();
                                NewFansBadgeWnd = null;
                            }
                        }
                        catch { }
                    });
                }
                return _newBadgeWndCloseCmd;
            }
        }

        /// <summary>
        /// 佩戴关闭窗口命令
        /// </summary>
        private RelayCommand _wearNewBadgeWndCloseCmd;

        /// <summary>
        /// Created on first use; sends NewBadgeInfo to the server as the badge to wear, then closes
        /// the popup.
        /// </summary>
        public RelayCommand WearNewBadgeWndCloseCmd
        {
            get
            {
                if (_wearNewBadgeWndCloseCmd == null)
                {
                    _wearNewBadgeWndCloseCmd = new RelayCommand(() =>
                    {
                        try
                        {
                            if (NewBadgeInfo != null)
                            {
                                // Only the server is told here; the local worn badge changes when
                                // OnUseBadgeAction receives the reply.
                                NotifyServerToChangeFansBadgeAsync(NewBadgeInfo);
                            }

                            //关闭新勋章获取提示窗口
                            if (NewFansBadgeWnd != null)
                            {
                                NewFansBadgeWnd.Close();
                                NewFansBadgeWnd = null;
                            }
                        }
                        catch
                        { }
                    });
                }
                return _wearNewBadgeWndCloseCmd;
            }
        }
        #endregion

        #region 信誉界面相关
        /// <summary>
        /// Read and cleared by the badge-info bus handler, which reports a set flag as
        /// bClearSelector.
        /// </summary>
        bool _bChangeChannel;
        bool _bChangeBadge;
        /// <summary>
        /// Queries the room's badge item by presenter id with an empty user id, applies the reply
        /// on the UI thread, and in every outcome with a callback requests the user's badge list
        /// when logged in.
        /// </summary>
        private void ReqFansRankList()
        {
            try
            {
                // Cleared first so the room shows no badge feature until a reply with a badge name
                // arrives.
                this.IsOpenFansBadge = false;
                ZENTERIX.BadgeItemReq req = new ZENTERIX.BadgeItemReq();
                req.tUserId = new ZENTERIX.UserId();
                req.lPid = global::MsgBus.CenterInfo.Instance().lRoomPid;

                Zenterix.MessageBus.CmdNet.TafReq net = new Zenterix.MessageBus.CmdNet.TafReq();
                net.Pack = Wup.WupHelper.MakeupPacket<ZENTERIX.BadgeItemReq>(req, "liveui", "getBadgeItem");
                net.act = new Action<Wup.UniPacket>((pack) =>
                {
                    // A missing or undecodable reply still leads to the list request, so the
                    // user's badges load even without room data.
                    if (null == pack)
                    {
                        if (this.IsLogin)
                        {
                            //请求粉丝勋章列表
                            ReqFansBadgeInfoListAsync();
                        }
                        return;
                    }
                    ZENTERIX.BadgeItemRsp rsp = Wup.WupHelper.PacketToResp<BadgeItemRsp>(pack);
                    if (null == rsp)
                    {
                        if (this.IsLogin)
                        {
                            //请求粉丝勋章列表
                            ReqFansBadgeInfoListAsync();
                        }
                        return;
                    }
                    //Log
                    Zenterix.MessageBus.CmdLog.TafLog log = new Zenterix.MessageBus.CmdLog.TafLog(string.Format("ZENTERIX.BadgeItemReq lPid={0},sBadgeName={1}", rsp.lPid, rsp.sBadgeName), false);
                    Zenterix.MessageBus.CommImpl.Impl.PostMessage(log);

                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        // The room reply is stored before the list request, so ChangeCurBadgeInfo
                        // and the popup check see this room's super-fan config.
                        this.FansSupportList = rsp;

                        this.HandleFaithBadgeInfo(rsp);

                        this.BadgeLevelOne = 1;

                        if (null != this.FansSupportList && this.FansSupportList.sBadgeName != "")
                        {
                            this.IsOpenFansBadge = true;
                        }
                        else
                        {
                            this.IsOpenFansBadge = false;
                        }
                        if (this.IsLogin)
                        {
                            //请求粉丝勋章列表
                            ReqFansBadgeInfoListAsync();
                        }
                    });
                });
                Zenterix.MessageBus.NetImpl.Impl.NetRequest(net);

                //Log
                Zenterix.MessageBus.CmdLog.TafLog log = new Zenterix.MessageBus.CmdLog.TafLog(string.Format("ZENTERIX.BadgeItemReq lPid={0}", req.lPid), false);
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(log);
            }
            catch { }
        }
        /// <summary>
        /// Accepts a faith item only when it is present, none of its five text fields equals "",
        /// and it has at least one picture.
        /// </summary>
        private bool HasFaithBadgeInFaithItem(FaithBadgeItem item)
        {
            if (item == null
                || item.sActionName == ""
                || item.sObtainWay == ""
                || item.sActionUrl == ""
                || item.sFaithName == ""
                || item.sFaithContent == ""
                || item.vFaithPic == null
                || item.vFaithPic.Count < 1)
                return false;
            else
                return true;
        }

        /// <summary>
        /// Stores the faith badge, its id taken from the reply's lBadgeId, and the URL for getting
        /// it, only when the room has a complete faith item; otherwise only RoomHasFaith is
        /// cleared.
        /// </summary>
        private void HandleFaithBadgeInfo(BadgeItemRsp rsp)
        {
            try
            {
                this.RoomHasFaith = this.HasFaithBadgeInFaithItem(rsp.tFaithItem);
                if (!this.RoomHasFaith)
                    return;


                this.FaithBadge = rsp.tFaithItem;
                this.FaithId = rsp.lBadgeId;


                // The pid query is appended only when "pid" appears nowhere in the URL, compared
                // without case; e.g. a URL ending in /page with room pid 123 becomes
                // /page?pid=123.
                if (FaithBadge.sActionUrl.IndexOf("pid", StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    WhereToGetFaithUrl = FaithBadge.sActionUrl;
                }
                else
                {
                    WhereToGetFaithUrl = FaithBadge.sActionUrl + "?pid=" + global::MsgBus.CenterInfo.Instance().lRoomPid.ToString();
                }
            }
            catch (Exception es)
            { }
        }

        /// <summary>
        /// Clears the faith flag, item and id; WhereToGetFaithUrl and FaithLevel keep their values.
        /// </summary>
        private void RoomFaithBadgeInfoCleanUp()
        {
            this.RoomHasFaith = false;
            this.FaithBadge = new FaithBadgeItem();
            this.FaithId = 0;
        }

        private RelayCommand<object> _NavigateToObtainFaithUrl;
        /// <summary>
        /// Created on first use; turns the bound parameter into a token URL through the message bus
        /// and opens the result with the shell's default handler.
        /// </summary>
        public RelayCommand<object> NavigateToObtainFaithUrl
        {
            get
            {
                if (_NavigateToObtainFaithUrl == null)
                {
                    _NavigateToObtainFaithUrl = new RelayCommand<object>((sUrl) =>
                    {
                        try
                        {
                            Zenterix.MessageBus.CmdLogin.WebTokenUrlReq req = new Zenterix.MessageBus.CmdLogin.WebTokenUrlReq();
                            req.BaseUrl = sUrl.ToString();
                            req.act = new Action<object>((obj) =>
                            {
                                try
                                {
                                    Zenterix.MessageBus.CmdLogin.WebTokenUrlRsp rsp = obj as Zenterix.MessageBus.CmdLogin.WebTokenUrlRsp;
                                    // A reply of another type is ignored, and any failure to start
                                    // the process is swallowed.
                                    if (rsp == null)
                                        return;
                                    System.Diagnostics.Process.Start(rsp.WebTokenUrl);
                                }
                                catch { }
                            });
                            Zenterix.MessageBus.CommImpl.Impl.PostMessage(req);
                        }
                        catch (Exception es)
                        { }
                    });
                }
                return _NavigateToObtainFaithUrl;
            }
        }
        #endregion
        #region 自定义勋章（包括APP用户的自定义头像和用户UID自定义图标）
        /// <summary>
        /// 请求自己有没有自定义头像/自定义图标
        /// APP用户是人工定制的，有自己的图标
        /// Uid用户是指第三方合作厂商，在使用自己的图标
        /// </summary>
        private void ReqCustomBadgeLogoInfo()
        {
            try
            {
                ZENTERIX.CustomBadgeLogoReq req = new ZENTERIX.CustomBadgeLogoReq();
                req.tUserId = global::MsgBus.CenterInfo.Instance().UserId(false);

                Zenterix.MessageBus.CmdNet.TafReq net = new Zenterix.MessageBus.CmdNet.TafReq();
                net.Pack = Wup.WupHelper.MakeupPacket<ZENTERIX.CustomBadgeLogoReq>(req, "revenueui", "getCustomBadgeLogo");
                net.act += new Action<Wup.UniPacket>((pack) => { CustomBadgeLogoInfoAction(pack); });
                Zenterix.MessageBus.NetImpl.Impl.NetRequest(net);

                //Log
                Zenterix.MessageBus.CmdLog.TafLog log = new Zenterix.MessageBus.CmdLog.TafLog("Send CustomBadgeLogoInfo", false);
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(log);
            }
            catch { }
        }
        /// <summary>
        /// Builds a badge id to logo URL table from the reply and hands it to the converter used
        /// for badge images; an empty or missing reply leaves the converter's table untouched.
        /// </summary>
        private void CustomBadgeLogoInfoAction(Wup.UniPacket packet)
        {
            try
            {
                if (null == packet)
                {
                    return;
                }

                ZENTERIX.CustomBadgeLogoRsp rsp = Wup.WupHelper.PacketToResp<CustomBadgeLogoRsp>(packet);
                if (null == rsp || null == rsp.vCustomBadgeItem || rsp.vCustomBadgeItem.Count <= 0)
                {
                    return;
                }

                Dictionary<long, string> dic = new Dictionary<long, string>();
                foreach (ZENTERIX.CustomBadgeItem itemlogo in rsp.vCustomBadgeItem)
                {
                    // Items with an empty logo URL are skipped.
                    if (itemlogo.sLogoUrl.Length > 0)
                    {
                        foreach (ZENTERIX.CustomBadgeItemId item in itemlogo.vCustomBadgeItemId)
                        {
                            //去重
                            if (dic.ContainsKey(item.lBadgeId) == false)
                            {
                                dic.Add(item.lBadgeId, itemlogo.sLogoUrl);
                            }
                        }
                    }
                }
                // 设置给converter的勋章和自定义图标对应表
                Converter.Interface.SpecialFansImpl.SetCustomBadgeUrlPatternList(dic);

                //Log
                Zenterix.MessageBus.CmdLog.TafLog log = new Zenterix.MessageBus.CmdLog.TafLog("Receive CustomBadgeLogoInfo", false);
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(log);
            }
            catch
            {
            }
        }
        #endregion
    }
}
