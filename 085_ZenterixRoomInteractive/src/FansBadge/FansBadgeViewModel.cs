/*
 * Keeps the fan-badge state for the room-interactive view: the badge the signed-in user wears, the
 * badges they own, the room's own badge configuration and an optional faith badge. A lazily built
 * shared instance registers itself on construction. It listens for room enter/leave messages
 * through UIDispatcher, for login changes and for two server push signals, and it hands CenterInfo
 * a getter for a badge snapshot. On room entry it requests the room's badge item, and that
 * callback then requests the user's badge list; the list callback picks the worn badge, fills the
 * bound properties and may show a super-fans-day tip. Pushes, the wear command and the server
 * reply all go through ChangeCurBadgeInfo, which derives display width, progress, super-fan state
 * and quota state. Most property updates from network callbacks are moved onto the UI thread with
 * DispatcherHelper.InvokeOnUIAsync, and most methods swallow their exceptions.
 */
extern alias chatview;
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using BelvaTra.Dispatcher;
using BelvaTra.Log;
using BelvaTra.Login;
using BelvaTra.Net;
using BelvaTra.UILibrary.Helper;
using BelvaTra.UILibrary.Wnd.Utils;
using Zenterix.Converter.Interface;
using Zenterix.MsgBus;
using Zenterix.MsgBus.Model.WatchRoom;
using Zenterix.MsgBus.UPWork;
using Zenterix.RoomInteractive.UPInter;
using Zenterix.RoomInteractive.ViewModel;
using Wup;

namespace Zenterix.RoomInteractive.FansBadge
{    
    /// <summary>
    /// View model behind the fan-badge controls. Bound properties raise change notifications
    /// through the base Set helper, while the hover flags, action delegates and public fields are
    /// plain members that the views set and read.
    /// </summary>
    public class FansBadgeViewModel : ViewModelBase
    {
        /// <summary>
        /// Hover flag written by the views; Cleanup resets this and the other three MouseIn flags
        /// to false, so a hover state does not survive a room or login change.
        /// </summary>
        public bool MouseInBadgeInfoWnd { get; set; }

        public bool MouseInPhotoCtrl { get; set; }

        public bool MouseInBadgeListPopup { get; set; }

        public bool MouseInChangeBagdeBtn { get; set; }

        public Action CloseFansBadgeInfoWndAction { get; set; }

        /// <summary>
        /// Badge currently worn. It starts as an empty BadgeInfo rather than null. Assign it
        /// through ChangeCurBadgeInfo so the width, progress, super-fan and quota properties are
        /// recomputed from the same object.
        /// </summary>
        private ZENTERIX.BadgeInfo _curBadgeInfo = new ZENTERIX.BadgeInfo();
        public ZENTERIX.BadgeInfo CurBadgeInfo
        {
            get { return _curBadgeInfo; }
            set
            {
                Set(() => CurBadgeInfo, ref _curBadgeInfo, value);
            }
        }

        /// <summary>
        /// Progress toward the next level, computed in ChangeCurBadgeInfo as iScore * 100 /
        /// iNextScore with integer division; a score of 37 out of 120 gives 3700 / 120 = 30.
        /// </summary>
        private int _iCurBadgeScorePercentage;
        public int iCurBadgeScorePercentage
        {
            get { return _iCurBadgeScorePercentage; }
            set
            {
                Set(() => iCurBadgeScorePercentage, ref _iCurBadgeScorePercentage, value);
            }
        }

        /// <summary>
        /// Badge announced by a new-badge push. It backs the new-badge window, and
        /// WearNewBadgeWndCloseCmd sends it to the server when the user chooses to wear it.
        /// </summary>
        private ZENTERIX.BadgeInfo _newBadgeInfo = new ZENTERIX.BadgeInfo();
        public ZENTERIX.BadgeInfo NewBadgeInfo
        {
            get { return _newBadgeInfo; }
            set
            {
                Set(() => NewBadgeInfo, ref _newBadgeInfo, value);
            }
        }

        /// <summary>
        /// Last badge-list response. The list callback replaces it, and score pushes edit its
        /// vBadgeInfo list in place, so that list is shared state between both paths.
        /// </summary>
        private ZENTERIX.BadgeInfoListRsp _fansBadgeList = new ZENTERIX.BadgeInfoListRsp();
        public ZENTERIX.BadgeInfoListRsp FansBadgeList
        {
            get { return _fansBadgeList; }
            set
            {
                Set(() => FansBadgeList, ref _fansBadgeList , value);
            }
        }

        /// <summary>
        /// Count of FansBadgeList.vBadgeInfo, kept by hand so bindings see the count change when
        /// the list is edited in place; the list callback, Cleanup and the new-badge push each
        /// update it.
        /// </summary>
        private int _fansBadgeListCount;
        public int FansBadgeListCount
        {
            get { return _fansBadgeListCount; }
            set
            {
                Set(() => FansBadgeListCount, ref _fansBadgeListCount, value);
            }
        }

        /// <summary>
        /// True when the user's list holds a badge whose id equals the current room pid and whose
        /// iSFFlag is above 0. The list callback overwrites it, score pushes can only set it to
        /// true, and DoGetLocalBadgeInfo reads it.
        /// </summary>
        public bool bHasRoomSuperFansBadge = false;

        /// <summary>
        /// Invoked by CheckShowSuperFansDayWnd to show the super-fans-day layer. If no view has set
        /// it, the tip is still recorded as shown for today.
        /// </summary>
        public Action ShowSuperFansDayWndAction { get; set; }

        public Action CloseSuperFansDayWndAction { get; set; }

        /// <summary>
        /// Limits the super-fans-day check to one run per room session. It is set once the check
        /// has run on a super-fans day and reset by Cleanup.
        /// </summary>
        private bool bHasShowSuperFansDayWnd = false;

        /// <summary>
        /// Width of the badge display. 50 is the fallback when no positive show width is known;
        /// otherwise it is the show width plus 8.
        /// </summary>
        private int _FansPhotoCtrlWidth = 50;
        public int FansPhotoCtrlWidth
        {
            get { return _FansPhotoCtrlWidth; }
            set
            {
                Set(() => FansPhotoCtrlWidth, ref _FansPhotoCtrlWidth, value);
            }
        }

        /// <summary>
        /// Value 1 covers an empty badge, or the room's own badge while the room has super fans
        /// off. Value 2 is an active super fan, with the date in sCurBadgeSuperFansExpireDate.
        /// Value 3 covers everything else.
        /// </summary>
        private int _iCurBadgeSuperFansState = 1;
        public int iCurBadgeSuperFansState
        {
            get { return _iCurBadgeSuperFansState; }
            set
            {
                Set(() => iCurBadgeSuperFansState, ref _iCurBadgeSuperFansState, value);
            }
        }

        /// <summary>
        /// Sign of the worn badge's iQuotaUsed: 0 when it is zero, 1 when positive, -1 when
        /// negative.
        /// </summary>
        private int _iCurBadgeQuotaState = 0;
        public int iCurBadgeQuotaState
        {
            get { return _iCurBadgeQuotaState; }
            set
            {
                Set(() => iCurBadgeQuotaState, ref _iCurBadgeQuotaState, value);
            }
        }

        /// <summary>
        /// Local date in yyyy-MM-dd form. It is written only when the super-fan state becomes 2 and
        /// is not cleared on the other branches.
        /// </summary>
        private String _sCurBadgeSuperFansExpireDate = "";
        public String sCurBadgeSuperFansExpireDate
        {
            get { return _sCurBadgeSuperFansExpireDate; }
            set
            {
                Set(() => sCurBadgeSuperFansExpireDate, ref _sCurBadgeSuperFansExpireDate, value);
            }
        }

        /// <summary>
        /// True when the room's badge response has a non-empty badge name. ReqFansRankList clears
        /// it before each room request.
        /// </summary>
        private bool _isOpenFansBadge = false;
        public bool IsOpenFansBadge
        {
            get
            {
                return _isOpenFansBadge;
            }

            set
            {
                Set(() => IsOpenFansBadge, ref _isOpenFansBadge, value);

            }
        }

        /// <summary>
        /// The room's own badge configuration from getBadgeItem: badge name, super-fan config and
        /// faith item. Its type comes from the assembly behind the chatview alias.
        /// </summary>
        private chatview::ZENTERIX.BadgeItemRsp _fansSupportList = new chatview::ZENTERIX.BadgeItemRsp();
        public chatview::ZENTERIX.BadgeItemRsp FansSupportList
        {
            get
            {
                return _fansSupportList;
            }
            set
            {
                Set(() => FansSupportList, ref _fansSupportList, value);
            }
        }

        /// <summary>
        /// Reset to 1 each time a room badge response is applied.
        /// </summary>
        private int _badgeLevelOne = 1;
        public int BadgeLevelOne
        {
            get
            {
                return _badgeLevelOne;
            }
            set
            {
                Set(() => BadgeLevelOne, ref _badgeLevelOne, value);
            }
        }

        /// <summary>
        /// Control assigned by the views. The new-badge window is only created while this control
        /// is visible, and it is placed relative to the control's top-left screen point.
        /// </summary>
        public UserControl FansCtrl;
        /// <summary>
        /// The one new-badge window this class tracks. Cleanup and the two close commands close it
        /// and set it to null.
        /// </summary>
        GetNewFansBadgeWnd NewFansBadgeWnd;

        /// <summary>
        /// True only when the room response's faith item passes HasFaithBadgeInFaithItem; it is
        /// cleared on leaving the room.
        /// </summary>
        private bool _RoomHasFaith = false;
        public bool RoomHasFaith
        {
            get
            {
                return _RoomHasFaith;
            }
            set
            {
                Set(() => RoomHasFaith, ref _RoomHasFaith, value);
            }
        }

        /// <summary>
        /// Faith item from the room response; replaced only when that item is valid.
        /// </summary>
        private chatview::ZENTERIX.FaithBadgeItem _FaithBadge = new chatview::ZENTERIX.FaithBadgeItem();
        public chatview::ZENTERIX.FaithBadgeItem FaithBadge
        {
            get
            {
                return _FaithBadge;
            }
            set
            {
                Set(() => FaithBadge, ref _FaithBadge, value);
            }
        }

        /// <summary>
        /// Link for obtaining the faith badge, built in HandleFaithBadgeInfo from the item's action
        /// URL and the room pid.
        /// </summary>
        private string _WhereToGetFaithUrl = "";
        public string WhereToGetFaithUrl
        {
            get
            {
                return _WhereToGetFaithUrl;
            }
            set
            {
                Set(() => WhereToGetFaithUrl, ref _WhereToGetFaithUrl, value);
            }
        }

        /// <summary>
        /// Room badge id taken from the same room response as FaithBadge.
        /// </summary>
        private long _FaithId = 0;
        public long FaithId
        {
            get
            {
                return _FaithId;
            }
            set
            {
                Set(() => FaithId, ref _FaithId, value);
            }
        }

        private int _FaithLevel = 1;
        public int FaithLevel
        {
            get
            {
                return _FaithLevel;
            }
            set
            {
                Set(() => FaithLevel, ref _FaithLevel, value);
            }
        }

        /// <summary>
        /// Room presenter avatar. This bundled empty image is the start value and is used again
        /// when the room has no avatar.
        /// </summary>
        private string _sPresenterAvatar = "pack://application:,,,/Zenterix.RoomInteractive;Component/Resources/empty_img.png";
        public string sPresenterAvatar
        {
            get
            {
                return _sPresenterAvatar;
            }
            set
            {
                Set(() => sPresenterAvatar, ref _sPresenterAvatar, value);
            }
        }


        /// <summary>
        /// Lazy&lt;T&gt; with a factory and the default thread-safety mode builds one instance on
        /// the first read of Instance, and that first read also runs the constructor's
        /// registrations.
        /// </summary>
        private static readonly Lazy<FansBadgeViewModel> lazy = new Lazy<FansBadgeViewModel>(() => new FansBadgeViewModel());

        public static FansBadgeViewModel Instance
        {
            get { return lazy.Value; }
        }

        FansViewSetting fansSetting;

        /// <summary>
        /// Loads the shared settings object, ensures the tip dictionary exists, then registers
        /// listeners. If something throws partway, the instance remains with only some listeners
        /// registered and no error surfaces.
        /// </summary>
        public FansBadgeViewModel()
        {
            try
            {
                fansSetting = FansViewSetting.Instance();
                // CheckShowSuperFansDayWnd indexes into this dictionary without a null check, so
                // it must exist before any list response arrives.
                if (fansSetting.dictSuperFansDayTips == null)
                {
                    fansSetting.dictSuperFansDayTips = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<long, System.Collections.Generic.List<long>>>();
                }

                InitAction();
            }
            catch
            {
            }
        }

        /// <summary>
        /// 注册各种能力、监听
        /// </summary>
        private void InitAction()
        {
            // None of the registrations made here is removed anywhere in this class.
            try
            {
                //监听进入房间
                UIDispatcher.Instance.Register(typeof(RoomInteractive.UPInter.InvokeToolBar).ToString(),
                    (obj) =>
                    {
                        try
                        {                           
                            // The message is keyed by the InvokeToolBar type name; bEnter is true
                            // when entering a room and false when leaving.
                            InvokeToolBar e = obj as InvokeToolBar;
                            if (e != null)
                            {
                                HandleEnterRoom(e.bEnter);
                            }
                        }
                        catch
                        {
                        }
                    });

                //监听登录态消息
                LoginService.Instance.LoginStateChanged += new Action<LoginContext>(OnLoginStateChange);

                //监听获取服务器推送
                Task.Factory.StartNew(() =>
                {
                    // The signal registrations run as a task on SchedulerHelper.Current rather
                    // than inline. Each passes a handler and a predicate that reads
                    // InteractiveVM.Instance.bRecvChatNotice when it is invoked.
                    try
                    {
                        //监听服务器推送徽章信息
                        NetImpl.RegisterSignal(6231,
                            OnCallFansUsingBadgeInfoNotice, () => InteractiveVM.Instance.bRecvChatNotice);
                        //监听服务器推送徽章积分修改
                        NetImpl.RegisterSignal(6232,
                            OnCallFansBadgeScoreChangedNotice, () => InteractiveVM.Instance.bRecvChatNotice);
                    }
                    catch
                    {
                    }
                }, System.Threading.CancellationToken.None, TaskCreationOptions.None, SchedulerHelper.Current);

                //提供获取徽章信息能力
                CenterInfo.Instance.WatchRoomInfo.FunGetBadgeInfo = new Func<LocalBadgeInfo>(DoGetLocalBadgeInfo);
            }
            catch
            {
            }
        }

        /// <summary>
        /// 向外提供徽章信息
        /// </summary>
        /// <returns></returns>
        private LocalBadgeInfo DoGetLocalBadgeInfo()
        {
            // Builds a new snapshot on each call. Fields that are never reached keep their
            // defaults, which is also what callers get if an exception is caught partway.
            LocalBadgeInfo badgeinfo = new LocalBadgeInfo();
            try
            {
                badgeinfo.bOpenFansBadge = IsOpenFansBadge;
                badgeinfo.bIsSuperFan = bHasRoomSuperFansBadge;
                badgeinfo.lCurBadgeId = CurBadgeInfo.lBadgeId;
                if (FansBadgeList != null && FansBadgeList.vBadgeInfo != null)
                {
                    foreach (ZENTERIX.BadgeInfo item in FansBadgeList.vBadgeInfo)
                    {
                        // Only the badge for the current room counts, and level and V flag are
                        // reported only if that badge is the one worn. For example, in room 100
                        // with badge 100 owned while badge 200 is worn, the result has
                        // bHaveBadgeOfAnchor true, iBadgeLevel 0 and bVFan false.
                        if (CenterInfo.Instance.lRoomPid == item.lBadgeId)
                        {
                            badgeinfo.bHaveBadgeOfAnchor = true;
                            if (item.lBadgeId == CurBadgeInfo.lBadgeId)
                            {
                                badgeinfo.iBadgeLevel = CurBadgeInfo.iBadgeLevel;
                                badgeinfo.bVFan = (CurBadgeInfo.iVFlag == 0 ? false : true);
                            }
                            else
                            {
                                badgeinfo.iBadgeLevel = 0;
                                badgeinfo.bVFan = false;
                            }
                            // The expiry time is copied only while the room super-fan flag is set
                            // and the item carries super-fan info.
                            if (bHasRoomSuperFansBadge && item.tSuperFansInfo != null)
                            {
                                badgeinfo.lSuperFanExpiredTime = item.tSuperFansInfo.lSFExpiredTS;
                            }
                            break;
                        }
                    }
                }

                // Badge name and the anchor's super-fan switch come from the room response, not
                // from the user's list.
                badgeinfo.sBadgeName = FansSupportList.sBadgeName;
                if (FansSupportList.tSuperFansConfig != null)
                {
                    badgeinfo.bAnchorOpenSuperFansBadge = (FansSupportList.tSuperFansConfig.iSFFlag > 0 ? true : false);
                }
            }
            catch
            {
            }

            return badgeinfo;
        }

        /// <summary>
        /// 处理进入房间的相关信息
        /// </summary>
        private void HandleEnterRoom(bool bEnter)
        {
            // On entry, only the room request and the logo request are sent here. The user's badge
            // list is requested from the room callback, after the room data has been applied.
            if (bEnter)
            {
                ReqFansRankList();
                ReqCustomBadgeLogoInfo();
                if (!String.IsNullOrEmpty(CenterInfo.Instance.sRoomPresenterAvatar))
                {
                    sPresenterAvatar = CenterInfo.Instance.sRoomPresenterAvatar;
                }
                else
                {
                    //返回本地图片链接
                    sPresenterAvatar = "pack://application:,,,/Zenterix.RoomInteractive;Component/Resources/empty_img.png";
                }
            }
            else
            {
                // Leaving resets bound properties and may close the new-badge window, so both
                // clean-ups are queued to the UI thread.
                DispatcherHelper.InvokeOnUIAsync(() =>
                {
                    Cleanup();

                    //房间类徽章
                    RoomFaithBadgeInfoCleanUp();
                });
            }
        }

        /// <summary>
        /// 处理登录态变化
        /// </summary>
        /// <param name="param"></param>
        private void OnLoginStateChange(LoginContext param)
        {
            try
            {
                // A null context is ignored; otherwise Cleanup runs for both login and logout, and
                // the badge list is requested again only when the new state is logged in.
                if (param == null)
                {
                    return;
                }

                DispatcherHelper.InvokeOnUIAsync(() =>
                {
                    Cleanup();
                    if (param.bLogined)
                    {
                        ReqFansBadgeInfoListAsync();
                    }
                });
            }
            catch
            {
            }
        }

        /// <summary>
        /// 恢复初始值
        /// </summary>
        private void Cleanup()
        {
            // Passing an empty badge resets the derived display state through the same path as any
            // other badge; an id of 0 yields super-fan state 1.
            try
            {
                //当前徽章
                ChangeCurBadgeInfo(new ZENTERIX.BadgeInfo());

                //徽章列表
                if (FansBadgeList != null)
                {
                    FansBadgeList = new ZENTERIX.BadgeInfoListRsp();
                    FansBadgeListCount = 0;
                }

                //新徽章模型框
                if (NewFansBadgeWnd != null && NewFansBadgeWnd.IsVisible)
                {
                    NewFansBadgeWnd.Close();
                    NewFansBadgeWnd = null;
                }

                // Allows the super-fans-day check to run again in the next session.
                bHasShowSuperFansDayWnd = false;

                MouseInPhotoCtrl = false;
                MouseInBadgeInfoWnd = false;
                MouseInBadgeListPopup = false;
                MouseInChangeBagdeBtn = false;
            }
            catch
            {
            }
        }

        /// <summary>
        /// 房间类徽章恢复初始信息
        /// </summary>
        private void RoomFaithBadgeInfoCleanUp()
        {
            // Clears the faith-badge flag, item and id, so a newly entered room shows no faith
            // badge until its own response arrives.
            RoomHasFaith = false;
            FaithBadge = new chatview::ZENTERIX.FaithBadgeItem();
            FaithId = 0;
        }

        /// <summary>
        /// 改变当前徽章信息
        /// </summary>
        private void ChangeCurBadgeInfo(ZENTERIX.BadgeInfo info)
        {
            // Sets CurBadgeInfo and then recomputes width, progress, super-fan state and quota
            // state from that same object. A null info leaves everything unchanged.
            try
            {
                if (info == null)
                {
                    return;
                }

                // Type 1 is a faith badge. When its presenter nick name is empty, the faith name
                // is written into the passed object in its place.
                if (info.iBadgeType == 1)
                {
                    if (string.IsNullOrEmpty(info.sPresenterNickName) && info.tFaithInfo != null)
                        if (!string.IsNullOrEmpty(info.tFaithInfo.sFaithName))
                        {
                            info.sPresenterNickName = info.tFaithInfo.sFaithName;
                        }
                }

                CurBadgeInfo = info;

                //变回空徽章
                if (info.lBadgeId <= 0)
                {
                    FansPhotoCtrlWidth = 50;
                }

                // 启用超粉状态，未开启则按普通粉丝处理
                int iSFFlag = 0;
                // Missing super-fan info counts as flag 0, so the badge is handled as an ordinary
                // fan badge.
                if (info.tSuperFansInfo != null)
                {
                    iSFFlag = info.tSuperFansInfo.iSFFlag;
                }
                // SpecialFansImpl gives the show width for this id, level, flag and type. Four
                // units of padding are added on each side, so a width of 60 becomes 68, while 0 or
                // less falls back to 50.
                int nShowWidth = SpecialFansImpl.GetBageShowWidth(info.lBadgeId, info.iBadgeLevel, iSFFlag, info.iBadgeType);
                if (nShowWidth <= 0)
                {
                    FansPhotoCtrlWidth = 50;
                }
                else
                {
                    FansPhotoCtrlWidth = nShowWidth + 8; //左边距4+右边距4
                }

                //设置当前粉丝牌徽章进度
                if (CurBadgeInfo.iNextScore <= 0)
                {
                    // A next score of zero or less gives 0, which also keeps the division below
                    // from dividing by zero.
                    iCurBadgeScorePercentage = 0;
                }
                else
                {
                    // Example: iScore 250 and iNextScore 1000 give 25000 / 1000 = 25.
                    long temp = info.iScore * 100; //取百分值
                    iCurBadgeScorePercentage = (int)(temp / info.iNextScore);
                }
                //设置当前粉丝牌的超粉状态
                long roomPid = CenterInfo.Instance.lRoomPid;
                // Shows whether the current room has super fans switched on, read from its badge
                // response; it stays false until that response has been applied.
                bool isRoom238SuperFans = false;
                if (FansSupportList != null && FansSupportList.tSuperFansConfig != null)
                {
                    isRoom238SuperFans = (FansSupportList.tSuperFansConfig.iSFFlag > 0 ? true : false);
                }
                // Examples: in room 100 with super fans off, wearing badge 100 gives state 1.
                // Wearing badge 200 with iSFFlag 1 gives state 2. Wearing badge 200 with flag 0
                // gives state 3, and so does badge 100 with flag 0 in a room with super fans on.
                if (info.lBadgeId <= 0 || (roomPid == info.lBadgeId && !isRoom238SuperFans))//空徽章 | 当前徽章为当前房间长期徽章 
                {
                    iCurBadgeSuperFansState = 1;

                }
                else if (info.tSuperFansInfo != null  && info.tSuperFansInfo.iSFFlag > 0)
                {
                    iCurBadgeSuperFansState = 2; //是超粉用户，未过期
                    // lSFExpiredTS is taken as seconds since the Unix epoch in UTC and then
                    // converted to local time, so the calendar date shown follows the machine's
                    // time zone.
                    DateTime expreDateTime = TimeZoneInfo.ConvertTime(DateTime.UnixEpoch.ToUniversalTime().AddSeconds(info.tSuperFansInfo.lSFExpiredTS),
                      TimeZoneInfo.Local);
                    sCurBadgeSuperFansExpireDate = expreDateTime.ToString("yyyy-MM-dd");
                }
                else
                {
                    iCurBadgeSuperFansState = 3;
                }

                //设置当前徽章的升星收集耗材状态
                if (info.iQuotaUsed == 0)
                {
                    iCurBadgeQuotaState = 0;
                }
                else
                {
                    iCurBadgeQuotaState = (info.iQuotaUsed >= 0 ? 1 : -1);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 请求获取房间徽章信息
        /// </summary>
        private void ReqFansRankList()
        {
            // IsOpenFansBadge is cleared first, so the room counts as having no badge until the
            // response says otherwise. The request carries an empty UserId; the room pid
            // identifies what is being asked.
            try
            {
                IsOpenFansBadge = false; 

                BadgeItemReq Req = new BadgeItemReq();
                Req.tUserId = new ZENTERIX.UserId();
                Req.lPid = CenterInfo.Instance.lRoomPid;
                // The reply goes to OnGeqFansRankListFinish, which moves to the UI thread before
                // it touches bound properties.
                NetImpl.Req(new TafReq()
                {
                    Pack = WupHelper.MakeupPacket<BadgeItemReq>(Req, "liveui", "getBadgeItem"),
                    ActOnCall = OnGeqFansRankListFinish
                });
                Logging.Impl.Info(string.Format("BadgeItemReq lPid={0}", Req.lPid), null);
            }
            catch
            {
            }
        }

        /// <summary>
        /// 获取房间徽章信息动作方法
        /// </summary>
        /// <param name="pack"></param>
        /// <param name="reqid"></param>
        /// <param name="ret"></param>
        /// <param name="obj"></param>
        private void OnGeqFansRankListFinish(UniPacket pack, int reqid, int ret, object obj)
        {
            // If the packet or the decoded response is missing, a logged-in user's badge list is
            // requested at once. On success it is requested only after the room data has been
            // applied on the UI thread, so the list handling sees this room's super-fan config.
            try
            {
                if (pack == null)
                {
                    if (CenterInfo.Instance.UserInfo.bLogined)
                    {
                        ReqFansBadgeInfoListAsync();
                    }
                    return;
                }

                var rsp = WupHelper.PacketToResp<chatview::ZENTERIX.BadgeItemRsp>(pack);
                if (rsp == null)
                {
                    if (CenterInfo.Instance.UserInfo.bLogined)
                    {
                        ReqFansBadgeInfoListAsync();
                    }
                    return;
                }

                string strInfo = string.Format("BadgeItemReq lPid={0},sBadgeName={1}", rsp.lPid, rsp.sBadgeName);
                Logging.Impl.Info(strInfo, null);
                DispatcherHelper.InvokeOnUIAsync(() =>
                {
                    // Assigned before the faith data and the open flag are derived from it.
                    FansSupportList = rsp;

                    //处理房间信息
                    HandleFaithBadgeInfo(rsp);

                    BadgeLevelOne = 1;
                    // An empty badge name means the room has not opened a fan badge.
                    if (FansSupportList != null && FansSupportList.sBadgeName != "")
                    {
                        IsOpenFansBadge = true;
                    }
                    else
                    {
                        IsOpenFansBadge = false;
                    }

                    if (CenterInfo.Instance.UserInfo.bLogined)
                    {
                        ReqFansBadgeInfoListAsync();
                    }
                });
            }
            catch
            {
            }
        }

        /// <summary>
        /// 更新房间徽章信息
        /// </summary>
        private void HandleFaithBadgeInfo(chatview::ZENTERIX.BadgeItemRsp rsp)
        {
            // When the new item fails validation, only RoomHasFaith is cleared, and FaithBadge,
            // FaithId and the link keep their earlier values.
            try
            {
                RoomHasFaith = HasFaithBadgeInFaithItem(rsp.tFaithItem);
                if (RoomHasFaith == false) return;
                FaithBadge = rsp.tFaithItem;
                FaithId = rsp.lBadgeId;
                // An action URL that already contains pid in any letter case is used as is;
                // otherwise ?pid= and the room pid are appended.
                if (FaithBadge.sActionUrl.IndexOf("pid", StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    WhereToGetFaithUrl = FaithBadge.sActionUrl;
                }
                else
                { 
                    WhereToGetFaithUrl = FaithBadge.sActionUrl + "?pid=" + CenterInfo.Instance.lRoomPid.ToString();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 是否展示信物徽章
        /// </summary>
        private bool HasFaithBadgeInFaithItem(chatview::ZENTERIX.FaithBadgeItem item)
        {
            // Valid only when the five text fields are non-empty and vFaithPic has at least one
            // picture; any failure hides the faith badge for the room.
            if (item == null || item.sActionName == "" || item.sObtainWay == "" || item.sActionUrl == "" || item.sFaithName == "" || item.sFaithContent == "" || item.vFaithPic == null || item.vFaithPic.Count < 1)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 获取徽章列表信息
        /// </summary>
        public void ReqFansBadgeInfoListAsync()
        {
            // Sends the request and returns at once; the result arrives in
            // OnQueryBadgeInfoListAction. It does nothing while logged out.
            try
            {
                // 未登录则返回
                if (!CenterInfo.Instance.UserInfo.bLogined)
                {
                    return;
                }

                ZENTERIX.BadgeInfoListReq Req = new ZENTERIX.BadgeInfoListReq();
                Req.tUserId = CenterInfo.Instance.UserId(false);

                TafReq fansRankListReq = new TafReq();
                fansRankListReq.Pack = WupHelper.MakeupPacket<ZENTERIX.BadgeInfoListReq>(Req, "liveui", "queryBadgeInfoList");
                fansRankListReq.ActOnCall = OnQueryBadgeInfoListAction;
                NetImpl.Req(fansRankListReq);

                string strInfo = string.Format("Req Is Sended: Uid={0},", Req.tUserId.lUid);
                Logging.Impl.Info(strInfo, null);
            }
            catch
            {
            }
        }

        /// <summary>
        /// 获取徽章列表信息回调
        /// </summary>
        /// <param name="pack"></param>
        /// <param name="reqid"></param>
        /// <param name="ret"></param>
        /// <param name="obj"></param>
        private void OnQueryBadgeInfoListAction(UniPacket pack, int reqid, int ret, object obj)
        {
            // The super-fans-day check still runs when no usable list arrives, because it depends
            // only on the room response and the stored tip records.
            try
            {
                if (pack == null)
                {
                    CheckShowSuperFansDayWnd();
                    return;
                }
                var rsp = WupHelper.PacketToResp<ZENTERIX.BadgeInfoListRsp>(pack);

                // Stops if the response or its list is missing, or if a badge is worn and the list
                // is empty. With no badge worn, an empty list is still applied, so the count
                // becomes 0.
                if (rsp == null || rsp.vBadgeInfo == null || CurBadgeInfo.lBadgeId != 0 && rsp.vBadgeInfo.Count == 0)
                {
                    CheckShowSuperFansDayWnd();
                    return;
                }

                // One pass fixes faith badge names, finds the room super-fan flag and picks the
                // worn badge by rsp.lUsingBadgeId. If no item matches, CurBadgeInfo keeps its
                // current value.
                ZENTERIX.BadgeInfo tempUsingBadgeInfo = null;
                bool isRoomSuperFans = false;
                long lSuperFansExpiredTime = 0;
                foreach (ZENTERIX.BadgeInfo item in rsp.vBadgeInfo)
                {
                    if (item.iBadgeType == 1)
                    {
                        HandleBadgeNameForFaithInfo(item);
                    }
                    else
                    {
                        // 判断有无粉丝牌超粉标记
                        if (item.lBadgeId == CenterInfo.Instance.lRoomPid 
                            && item.tSuperFansInfo != null 
                            && item.tSuperFansInfo.iSFFlag > 0)
                        {
                            lSuperFansExpiredTime = item.tSuperFansInfo.lSFExpiredTS;
                            isRoomSuperFans = true;
                        }
                    }
                    if (item.lBadgeId == rsp.lUsingBadgeId)
                    {
                        tempUsingBadgeInfo = item;
                    }
                }
                // Overwritten for every usable list, so a list without the room's super-fan badge
                // clears it.
                bHasRoomSuperFansBadge = isRoomSuperFans;

                DispatcherHelper.InvokeOnUIAsync(() =>
                {
                    if (tempUsingBadgeInfo != null)
                    {

                        ChangeCurBadgeInfo(tempUsingBadgeInfo);
                    }
     
                    // The count is read after the new list is assigned, and the tip check runs
                    // only after the worn badge and the list are both in place.
                    FansBadgeList = rsp;
                    FansBadgeListCount = FansBadgeList.vBadgeInfo.Count;
                    CheckShowSuperFansDayWnd();
                    string strTemp = string.Format("badge count:{0}, is room super fans:{1}, expired time:{2}",
                                   rsp.vBadgeInfo.Count, bHasRoomSuperFansBadge, lSuperFansExpiredTime);
                    Logging.Impl.Info(strTemp, null);
                });
            }
            catch
            {
            }
        }

        /// <summary>
        /// Same faith-name substitution as ChangeCurBadgeInfo, applied in place to list and push
        /// items so the names in the list match the worn badge. A null item throws inside and is
        /// swallowed here.
        /// </summary>
        private void HandleBadgeNameForFaithInfo(ZENTERIX.BadgeInfo badgeItem)
        {
            try
            {
                if (badgeItem.iBadgeType == 1 && badgeItem.tFaithInfo != null)
                {
                    if (!string.IsNullOrEmpty(badgeItem.tFaithInfo.sFaithName))
                    {
                        badgeItem.sPresenterNickName = badgeItem.tFaithInfo.sFaithName;
                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// 在直播房间超粉日时展示超粉日浮层
        /// </summary>
        private void CheckShowSuperFansDayWnd()
        {
            try
            {
                #region 禁用展示超粉日浮层的房间类型
                // This room type never shows the layer. The check comes before the session flag,
                // so that flag stays unset in such rooms.
                if ((int)ActivityWork.curRoomType == 220)
                {
                    return;
                }
                #endregion

                if (bHasShowSuperFansDayWnd) return;

                // Only the StreamLayoutMode play mode qualifies; in other modes the session flag
                // stays unset, so a later call can still show the layer.
                if (MiniVideo.g_roomPlayMode != StreamPlayMode.StreamLayoutMode) return;

                long roomPid = CenterInfo.Instance.lRoomPid;
                long uid = CenterInfo.Instance.UserId(false).lUid;
                if (FansSupportList != null && FansSupportList.tSuperFansConfig != null
                    && FansSupportList.tSuperFansConfig.iIsSFDay > 0)
                {
                    // Records are keyed by the local date as yyyyMMdd. When today's key is
                    // missing, all older days are dropped, so the saved settings never hold more
                    // than one day.
                    string strDayKey = DateTime.Now.ToString("yyyyMMdd");
                    if (!fansSetting.dictSuperFansDayTips.ContainsKey(strDayKey))
                    {
                        fansSetting.dictSuperFansDayTips.Clear();
                        fansSetting.dictSuperFansDayTips.Add(strDayKey, 
                            new System.Collections.Generic.Dictionary<long, System.Collections.Generic.List<long>>());
                    }
                    var tipDic = fansSetting.dictSuperFansDayTips[strDayKey];
                    // Shows the layer once per day for each room and user pair. For example, user
                    // 7 in room 100 is stored as today, 100, {7}; user 8 in the same room adds 8
                    // to that list and still sees the layer.
                    if (!tipDic.ContainsKey(roomPid) || !tipDic[roomPid].Contains(uid))
                    {
                        // 展示超粉日浮层
                        ShowSuperFansDayWndAction?.Invoke();

                        if (!tipDic.ContainsKey(roomPid))
                        {
                            var lstUid = new System.Collections.Generic.List<long>();
                            lstUid.Add(uid);
                            fansSetting.dictSuperFansDayTips[strDayKey].Add(roomPid, lstUid);
                        }
                        else
                        {
                            fansSetting.dictSuperFansDayTips[strDayKey][roomPid].Add(uid);
                        }

                        //保存设置给本地
                        fansSetting.SaveSettingsToFile();
                    }
                    // Also set when today's record shows the tip was already seen, so later list
                    // refreshes in this session skip the dictionary work.
                    bHasShowSuperFansDayWnd = true;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 获取可用的自定义徽章logo信息
        /// </summary>
        private void ReqCustomBadgeLogoInfo()
        {
            // Sent on every room entry, whether or not the user is logged in, to the revenueui
            // service.
            try
            {
                ZENTERIX.CustomBadgeLogoReq Req = new ZENTERIX.CustomBadgeLogoReq();
                Req.tUserId = CenterInfo.Instance.UserId(false);

                BelvaTra.Net.TafReq reqdata = new BelvaTra.Net.TafReq();
                reqdata.Pack = WupHelper.MakeupPacket(Req, "revenueui", "getCustomBadgeLogo");
                reqdata.ActOnCall = CustomBadgeLogoInfoAction;
                NetImpl.Req(reqdata);
                Logging.Impl.Info("Send CustomBadgeLogoInfo", null);
            }
            catch
            {
            }
        }

        private void CustomBadgeLogoInfoAction(UniPacket pack, int reqid, int ret, object obj)
        {
            try
            {
                // A missing packet, or a response with no items, leaves any logo map set earlier
                // in place.
                if (pack == null)
                {
                    return;
                }

                var rsp = WupHelper.PacketToResp<ZENTERIX.CustomBadgeLogoRsp>(pack);
                if (rsp == null || rsp.vCustomBadgeItem == null || rsp.vCustomBadgeItem.Count <= 0)
                {
                    return;
                }

                // Maps badge id to logo URL. Items with an empty logo are skipped, and the first
                // URL seen for an id is kept, so later duplicates in the response are ignored.
                System.Collections.Generic.Dictionary<long, string> badgeUrlDic = new System.Collections.Generic.Dictionary<long, string>();
                foreach (var item in rsp.vCustomBadgeItem)
                {
                    if (item.sLogoUrl.Length > 0)
                    {
                        foreach (var itemId in item.vCustomBadgeItemId)
                        {
                            if (!badgeUrlDic.ContainsKey(itemId.lBadgeId))
                            {
                                badgeUrlDic.Add(itemId.lBadgeId, item.sLogoUrl);
                            }
                        }
                    }
                }
                // The map is not stored here; it is only handed to SpecialFansImpl.
                SpecialFansImpl.SetCustomBadgeUrlPatternList(badgeUrlDic);

                Logging.Impl.Info("Receive CustomBadgeLogoInfo", null);
            }
            catch
            {
            }
        }

        /// <summary>
        /// 粉丝徽章使用状态推送
        /// </summary>
        /// <param name="vData"></param>
        internal void OnCallFansUsingBadgeInfoNotice(System.Collections.Generic.List<byte> vData)
        {
            // The push payload is a Jce-encoded BadgeInfo read from the byte list. A decoding
            // error is swallowed, and the log line is then skipped.
            try
            {
                Wup.Jce.JceInputStream jceBuf = new Wup.Jce.JceInputStream(vData.ToArray());
                ZENTERIX.BadgeInfo badgeInfo = new ZENTERIX.BadgeInfo();
                badgeInfo.ReadFrom(jceBuf);
                HandleFansUsingBadgeInfoNotice(badgeInfo);

                Logging.Impl.Info("kSecPackFansUsingBadgeInfoNotice Is Arrived", null);
            }
            catch
            {
            }
        }

        private void HandleFansUsingBadgeInfoNotice(ZENTERIX.BadgeInfo InfoNotice)
        {
            try
            {
                // Applies only to a notice for the logged-in user's own uid, and only while some
                // badge is worn; a push cannot put on a badge when the current one is empty.
                if (!CenterInfo.Instance.UserInfo.bLogined)
                {
                    return;
                }

                long lUid = CenterInfo.Instance.UserId(false).lUid;

                //不是当前用户
                if (InfoNotice.lUid != lUid)
                {
                    return;
                }

                //未启用
                if (CurBadgeInfo == null || CurBadgeInfo.lBadgeId == 0)
                {
                    return;
                }

                HandleBadgeNameForFaithInfo(InfoNotice);
                ChangeCurBadgeInfo(InfoNotice);
            }
            catch
            {
            }
        }

        /// <summary>
        /// 监听服务器推送徽章积分修改
        /// </summary>
        /// <param name="vData"></param>
        internal void OnCallFansBadgeScoreChangedNotice(System.Collections.Generic.List<byte> vData)
        {
            try
            {
                // Same decoding as the badge-info push, but into a BadgeScoreChanged.
                Wup.Jce.JceInputStream jceBuf = new Wup.Jce.JceInputStream(vData.ToArray());
                ZENTERIX.BadgeScoreChanged badgePushInfo = new ZENTERIX.BadgeScoreChanged();
                badgePushInfo.ReadFrom(jceBuf);
                HandleFansBadgeScoreChangedNotice(badgePushInfo);

                Logging.Impl.Info("kSecPackFansBadgeScoreChangedNotice Is Arrived", null);
            }
            catch
            {
            }
        }

        private void HandleFansBadgeScoreChangedNotice(ZENTERIX.BadgeScoreChanged ChangeInfo)
        {
            try
            {
                // A null notice is ignored; the log line built below adds badge details only when
                // tBadgeInfo is present.
                if (ChangeInfo == null)
                {
                    return;
                }

                string strTemp = string.Format("fans badge score change. iNewBadge:{0}, iScoreChanged:{1}, iSuperFansInfoChanged:{2}",
                               ChangeInfo.iNewBadge, ChangeInfo.iScoreChanged, ChangeInfo.iSuperFansInfoChanged);
                if (ChangeInfo.tBadgeInfo != null)
                {
                    int iSFFlag = 0;
                    long expireTimestamp = 0;
                    if (ChangeInfo.tBadgeInfo.tSuperFansInfo != null)
                    {
                        iSFFlag = ChangeInfo.tBadgeInfo.tSuperFansInfo.iSFFlag;
                        expireTimestamp = ChangeInfo.tBadgeInfo.tSuperFansInfo.lSFExpiredTS;
                    }
                    strTemp = string.Format("{0}, badge id:{1}, iSFFlag:{2}, expired time:{3}",
                                   strTemp,
                                   ChangeInfo.tBadgeInfo.lBadgeId, iSFFlag, expireTimestamp);
                }
                Logging.Impl.Info(strTemp, null);
                
                // If tBadgeInfo is null while a badge is worn, the id comparison below throws and
                // the outer catch ends the handler after logging.
                HandleBadgeNameForFaithInfo(ChangeInfo.tBadgeInfo);
                // The worn badge is refreshed immediately only when the push concerns that same
                // badge.
                if (CurBadgeInfo != null && CurBadgeInfo.lBadgeId != 0 && CurBadgeInfo.lBadgeId == ChangeInfo.tBadgeInfo.lBadgeId)
                {
                    ChangeCurBadgeInfo(ChangeInfo.tBadgeInfo);
                }

                // UI work happens only for a new badge, a super-fan change, or a score change of
                // exactly 1 or -1. Any other iScoreChanged value updates only the worn badge
                // above.
                if (ChangeInfo.iNewBadge > 0
                    || ChangeInfo.iSuperFansInfoChanged > 0
                    || ChangeInfo.iScoreChanged == 1
                    || ChangeInfo.iScoreChanged == -1
                    )
                {
                    DispatcherHelper.InvokeOnUIAsync(() =>
                    {
                        try
                        {
                            if (ChangeInfo.iNewBadge > 0)  //存在新徽章
                            {
                                // A window is created only when none is visible and the fan
                                // control is on screen. The new badge is added to the list even
                                // when no window is shown.
                                if (NewFansBadgeWnd == null || NewFansBadgeWnd.IsVisible == false)
                                {
                                    if (FansCtrl != null && FansCtrl.IsVisible)
                                    {
                                        NewBadgeInfo = ChangeInfo.tBadgeInfo;
                                        NewFansBadgeWnd = new GetNewFansBadgeWnd();
                                        NewFansBadgeWnd.Owner = Application.Current.MainWindow;
                                        // Following the main window's moves, resizes and
                                        // visibility keeps the popup anchored to FansCtrl; the
                                        // handlers below use the same placement.
                                        NewFansBadgeWnd.Owner.LocationChanged += Owner_LocationChanged;
                                        NewFansBadgeWnd.Owner.SizeChanged += Owner_SizeChanged;
                                        NewFansBadgeWnd.Owner.IsVisibleChanged += Owner_IsVisibleChanged;
                                        // PointToScreen returns device pixels, and dividing by
                                        // dWndDIP converts them to WPF units. A control at (880,
                                        // 600) px with dWndDIP 1.5 and window height 200 gives
                                        // Left 586.67 - 11 = 575.67 and Top 400 - 200 = 200, which
                                        // puts the window just above the control.
                                        Point p = FansCtrl.PointToScreen(new Point(0, 0));
                                        double dWndDIP = SystemHelper.dWndDIP;
                                        NewFansBadgeWnd.Left = p.X / dWndDIP - 11;
                                        NewFansBadgeWnd.Top = p.Y / dWndDIP - NewFansBadgeWnd.Height;
                                        NewFansBadgeWnd.Show();
                                    }
                                }

                                // The new badge is added only if its id is not already listed, so
                                // a repeated push does not duplicate it.
                                bool bExistInFansBadgeList = false;
                                foreach (ZENTERIX.BadgeInfo item2 in FansBadgeList.vBadgeInfo)
                                {
                                    if (item2.lBadgeId == ChangeInfo.tBadgeInfo.lBadgeId)
                                    {
                                        bExistInFansBadgeList = true;
                                        break;
                                    }
                                }
                                if (!bExistInFansBadgeList)
                                {
                                    FansBadgeList.vBadgeInfo.Add(ChangeInfo.tBadgeInfo);
                                    FansBadgeListCount = FansBadgeList.vBadgeInfo.Count;
                                }
                            }

                            // Every list entry with the pushed id is replaced by the pushed
                            // object. This path can set the room super-fan flag to true but never
                            // clears it.
                            for (int j = 0; j < FansBadgeList.vBadgeInfo.Count; j++)
                            {
                                if (FansBadgeList.vBadgeInfo[j].lBadgeId == ChangeInfo.tBadgeInfo.lBadgeId)
                                {
                                    if (ChangeInfo.tBadgeInfo.iBadgeType == 1)
                                    {
                                        HandleBadgeNameForFaithInfo(ChangeInfo.tBadgeInfo);
                                    }
                                    else if (ChangeInfo.tBadgeInfo.lBadgeId == CenterInfo.Instance.lRoomPid &&
                                        ChangeInfo.tBadgeInfo.tSuperFansInfo != null && 
                                        ChangeInfo.tBadgeInfo.tSuperFansInfo.iSFFlag > 0)
                                    {
                                        bHasRoomSuperFansBadge = true;
                                    }
                                    FansBadgeList.vBadgeInfo[j] = ChangeInfo.tBadgeInfo;
                                }
                            }
                        }
                        catch
                        {
                        }
                    });
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// e.NewValue holds a boxed bool that is parsed through its string form. The new-badge
        /// window hides with the main window and shows again when the main window returns.
        /// </summary>
        private void Owner_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                if (bool.Parse(e.NewValue.ToString()))
                {
                    if (NewFansBadgeWnd != null && NewFansBadgeWnd.IsVisible == false)
                    {
                        NewFansBadgeWnd.Show();
                    }
                }
                else
                { 
                    if(NewFansBadgeWnd != null && NewFansBadgeWnd.IsVisible)
                    {
                        NewFansBadgeWnd.Hide();
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Re-runs the creation-time placement on each resize while the window is visible, so the
        /// window stays above FansCtrl.
        /// </summary>
        private void Owner_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            try
            {
                if (FansCtrl != null && NewFansBadgeWnd != null && NewFansBadgeWnd.IsVisible)
                {
                    Point p = FansCtrl.PointToScreen(new Point(0, 0));
                    double dWndDIP = BelvaTra.UILibrary.Wnd.Utils.SystemHelper.dWndDIP;
                    NewFansBadgeWnd.Left = p.X / dWndDIP - 11;
                    NewFansBadgeWnd.Top = p.Y / dWndDIP - NewFansBadgeWnd.Height;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Same placement as on resize, run on each move of the main window.
        /// </summary>
        private void Owner_LocationChanged(object sender, EventArgs e)
        {
            try
            {
                if (FansCtrl != null && NewFansBadgeWnd != null && NewFansBadgeWnd.IsVisible)
                {
                    Point p = FansCtrl.PointToScreen(new Point(0, 0));
                    double dWndDIP = BelvaTra.UILibrary.Wnd.Utils.SystemHelper.dWndDIP;
                    NewFansBadgeWnd.Left = p.X / dWndDIP - 11;
                    NewFansBadgeWnd.Top = p.Y / dWndDIP - NewFansBadgeWnd.Height;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 将粉丝徽章更换使用
        /// </summary>
        /// <param name="BadgeId"></param>
        public void ChangeFansBadgeToWearAsync(long BadgeId)
        {
            try
            {
                //这是防止残留的面板关闭或要更换的粉丝徽章与当前徽章相同，需要return
                if (BadgeId == CurBadgeInfo.lBadgeId)
                {
                    return;
                }
                // A negative id means taking the badge off. The view clears at once and the server
                // is sent badge id 0.
                if (BadgeId < 0)
                {
                    ChangeCurBadgeInfo(new ZENTERIX.BadgeInfo());
                    ZENTERIX.BadgeInfo badgeInfo = new ZENTERIX.BadgeInfo();
                    badgeInfo.lBadgeId = 0;
                    NotifyServerToChangeFansBadgeAsync(badgeInfo);
                }
                else
                {
                    if (FansBadgeList == null || FansBadgeList.vBadgeInfo == null)
                    {
                        return;
                    }

                    // Only badges already in the list can be worn; an id that is not in the list
                    // does nothing.
                    ZENTERIX.BadgeInfo badgeInfo = FansBadgeList.vBadgeInfo.Find(item =>
                    {
                        if (item.lBadgeId != BadgeId)
                        {
                            return false;
                        }

                        return true;
                    });

                    if (badgeInfo == null)
                    {
                        return;
                    }

                    // The local state changes before the server call. The reply in
                    // OnUseBadgeAction then applies the server's own view of the worn badge.
                    ChangeCurBadgeInfo(badgeInfo);
                    NotifyServerToChangeFansBadgeAsync(badgeInfo);
                }

            }
            catch
            {
            }
        }

        /// <summary>
        /// 请求服务器某用户将徽章换成徽章列表中某个徽章使用
        /// </summary>
        /// <param name="badgeInfo"></param>
        public void NotifyServerToChangeFansBadgeAsync(ZENTERIX.BadgeInfo badgeInfo)
        {
            // Does nothing when logged out or given null. Unlike the other requests here it passes
            // true to UserId, and it sends both the badge id and the badge type.
            try
            {
                if (!CenterInfo.Instance.UserInfo.bLogined || badgeInfo == null)
                {
                    return;
                }

                ZENTERIX.UseBadgeReq Req = new ZENTERIX.UseBadgeReq();
                Req.tUserId = CenterInfo.Instance.UserId(true);
                Req.lBadgeId = badgeInfo.lBadgeId;
                Req.iBadgeType = badgeInfo.iBadgeType;

                NetImpl.Req(new TafReq() { Pack = WupHelper.MakeupPacket(Req, "liveui", "useBadgeV2"), ActOnCall = OnUseBadgeAction });
                string strInfo = string.Format("useBadgeV2,badgeId:{0},badgeType:{1}", badgeInfo.lBadgeId, badgeInfo.iBadgeType);
                Logging.Impl.Info(strInfo, null);
            }
            catch
            {
            }
        }

        /// <summary>
        /// 请求服务器某用户将徽章换成徽章列表中某个徽章使用回调
        /// </summary>
        /// <param name="pack"></param>
        /// <param name="reqid"></param>
        /// <param name="ret"></param>
        /// <param name="obj"></param>
        private void OnUseBadgeAction(UniPacket pack, int reqid, int ret, object obj)
        {
            // A non-zero id in the reply becomes the worn badge, and id 0 with uid 0 clears it. Id
            // 0 with a non-zero uid leaves the current state as it is.
            try
            {
                if (pack == null)
                {
                    return;
                }

                var rsp = WupHelper.PacketToResp<ZENTERIX.BadgeInfo>(pack);
                if (rsp == null)
                {
                    return;
                }

                DispatcherHelper.InvokeOnUIAsync(() =>
                {
                    if (rsp.lBadgeId != 0)
                    {
                        ChangeCurBadgeInfo(rsp);
                    }
                    else if (rsp.lUid == 0)
                    {
                        ChangeCurBadgeInfo(new ZENTERIX.BadgeInfo());
                    }
                });
            }
            catch
            {
            }
        }

        /// <summary>
        /// 关闭新徽章模型框
        /// </summary>
        public DelegateCommand NewBadgeWndCloseCmd
        {
            get
            {
                // Each read of the property builds a new command; it only closes the window and
                // drops the reference.
                return new DelegateCommand((p) =>
                {
                    try
                    {
                        if (NewFansBadgeWnd != null)
                        {
                            NewFansBadgeWnd.Close();
                            NewFansBadgeWnd = null;
                        }
                    }
                    catch
                    {
                    }
                });
            }
        }

        /// <summary>
        /// 带上新徽章模型框
        /// </summary>
        public DelegateCommand WearNewBadgeWndCloseCmd
        {
            get
            {
                // Sends the wear request before closing. The worn badge then changes only through
                // the server reply, not locally.
                return new DelegateCommand((p) =>
                {
                    try
                    {
                        if (NewBadgeInfo != null)
                        {
                            NotifyServerToChangeFansBadgeAsync(NewBadgeInfo);
                        }

                        if (NewFansBadgeWnd != null)
                        {
                            NewFansBadgeWnd.Close();
                            NewFansBadgeWnd = null;
                        }
                    }
                    catch
                    {
                    }
                });
            }
        }

        public DelegateCommand NavigateToObtainFaithUrl
        {
            get
            {
                // The command parameter must be an absolute http or https URL; anything else does
                // nothing, and a null parameter throws inside the caught block. The URL is passed
                // through GetWebTokenUri and opened with the shell's default handler.
                return new DelegateCommand((pp) =>
                {
                    try
                    {
                        var pilTe = pp.ToString();
                        if (!IsWebUrl(pilTe))
                        {
                            return;
                        }
                        var obtainUrl = LoginService.Instance.GetWebTokenUri(pilTe);
                        System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo
                        {
                            FileName = obtainUrl,
                            UseShellExecute = true,
                        });
                    }
                    catch
                    {
                    }
                });
            }
        }

        private static bool IsWebUrl(string url)
        {
            // Relative paths and any scheme other than http or https return false, so file or mail
            // addresses are never opened.
            return Uri.TryCreate(url, UriKind.Absolute, out Uri uri)
                && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps);
        }
    }
}
