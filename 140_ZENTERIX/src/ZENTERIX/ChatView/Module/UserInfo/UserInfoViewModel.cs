/*
 * Drives the user-info card that pops up when a user is clicked in the chat view, and tracks the
 * current user's noble subscription label. ShowUserInfoTips asks the server for the clicked user's
 * card, then on the UI thread fills this view model through InitUserInfo and shows the card
 * window. InitUserInfo starts follow-up requests for subscription state and, for users who are not
 * the room presenter, moderation status, and it sets the card size before the window is shown. The
 * card's buttons subscribe, unsubscribe or open a private chat by posting messages on the message
 * bus. Subscription updates and CefSharp readiness arrive back through the bus registered in the
 * constructor.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Interop;
using System.Diagnostics;
using Wup.Jce;
using Wup;
using BelvaTra;
using BelvaTra.UI;
using BelvaTra.Net;
using BelvaTra.Report;
using BelvaTra.Login;
using BelvaTra.UI.Converter;
using BelvaTra.MsgBus;
using Zenterix.ChatView.Model;
using System.IO;
using Zenterix.ChatView.ViewModel;

namespace Zenterix.ChatView.Module.UserInfo
{
    /// <summary>
    /// Display data for one card. InitUserInfo fills a new instance and stores it in either
    /// NormalUserBaseInfo or NobleUserBaseInfo, so the view binds to one of two separate objects.
    /// </summary>
    public class UserBaseInfo
    {
        public string sNick { get; set; } = string.Empty;
        public string sAvatar { get; set; } = string.Empty;
        public bool bMale { get; set; } = true;
        public int iLevel { get; set; } = 1;
        public int iAge { get; set; } = 1;
        public string sLocation { get; set; } = string.Empty;
        public string sZenterixId { get; set; } = string.Empty;
        public string sSubscribedCount { get; set; } = string.Empty;
        public bool bGender { get; set; }
    }
    /// <summary>
    /// Shared by the chat view through Instance, and holds the state of the one card currently
    /// shown. Most fields are overwritten each time a card loads.
    /// </summary>
    public class UserInfoViewModel : ViewModelBase
    {
        /// <summary>
        /// Lazy creates the singleton on the first read of Instance, and that is also when its
        /// constructor registers the message bus.
        /// </summary>
        private static readonly Lazy<UserInfoViewModel> Lazy = new Lazy<UserInfoViewModel>(()=> { return new UserInfoViewModel(); });
        public static UserInfoViewModel Instance
        {
            get
            {
                return Lazy.Value;
            }
        }

        /// <summary>
        /// Local noble level of the user on the card, as converted by ConverterService. A value
        /// above 0 picks the noble layout, the noble info object, the taller card and the avatar
        /// used for private chat.
        /// </summary>
        private int _iNobleLevel;
        public int iNobleLevel
        {
            get
            {
                return _iNobleLevel;
            }
            set
            {
                Set(() => iNobleLevel, ref _iNobleLevel, value);
            }
        }

        /// <summary>
        /// 用户基本信息
        /// </summary>
        private UserBaseInfo _NormalUserBaseInfo = new UserBaseInfo();
        /// <summary>
        /// Info shown when the card's user is not noble. It keeps the previous non-noble user's
        /// data while a noble user is shown.
        /// </summary>
        public UserBaseInfo NormalUserBaseInfo
        {
            get
            {
                return _NormalUserBaseInfo;
            }
            set
            {
                Set(() => NormalUserBaseInfo, ref _NormalUserBaseInfo, value);
            }
        }

        /// <summary>
        /// Info shown when the card's user is noble, with iNobleLevel above 0.
        /// </summary>
        private UserBaseInfo _NobleUserBaseInfo = new UserBaseInfo();
        public UserBaseInfo NobleUserBaseInfo
        {
            get
            {
                return _NobleUserBaseInfo;
            }
            set
            {
                Set(() => NobleUserBaseInfo, ref _NobleUserBaseInfo, value);
            }
        }

        /// <summary>
        /// True when the viewer is a room manager and the card's user is not the room presenter.
        /// InitUserInfo sets it.
        /// </summary>
        private bool _bShowManageButton;
        public bool bShowManageButton
        {
            get
            {
                return _bShowManageButton;
            }
            set
            {
                Set(()=>bShowManageButton, ref _bShowManageButton, value);
            }
        }

        /// <summary>
        /// The ID number is shown to managers and to users in the room's show-UID white list.
        /// </summary>
        private bool _bShowZenterixNumber;
        public bool bShowZenterixNumber
        {
            get
            {
                return _bShowZenterixNumber;
            }
            set
            {
                Set(()=>bShowZenterixNumber, ref _bShowZenterixNumber,value);
            }
        }

        /// <summary>
        /// InitUserInfo's call to FetchSubscribeState resets this to false, and the getRelation
        /// reply sets it. An UpdateSubscribeState bus message for the same uid can also set it.
        /// </summary>
        private bool _bHasSubscribed;
        public bool bHasSubscribed
        {
            get
            {
                return _bHasSubscribed;
            }
            set
            {
                Set(()=>bHasSubscribed, ref _bHasSubscribed,value);
            }
        }

        /// <summary>
        /// Pet ID from the card reply, or 0 when the reply has no pet info. It is also part of the
        /// pet resource folder name.
        /// </summary>
        public long lDiyPetId = 0;
        private bool _bHasPet;
        public bool bHasPet
        {
            get
            {
                return _bHasPet;
            }
            set
            {
                Set(()=>bHasPet, ref _bHasPet, value);
            }
        }

        /// <summary>
        /// Reset to false before each getUserType request; set true only when the reply's iType is
        /// 11.
        /// </summary>
        bool _bIsRoomGreenManager;
        public bool bIsRoomGreenManager
        {
            get
            {
                return _bIsRoomGreenManager;
            }
            set
            {
                Set(()=>bIsRoomGreenManager, ref _bIsRoomGreenManager, value);
            }
        }

        /// <summary>
        /// Image paths for the manage drop-down button in the normal and noble layouts, given as
        /// component resource URIs.
        /// </summary>
        private string _sNormalMgrBtnIcon = "/Zenterix.ChatView;Component/Resources/UserInfo/icon_drop_down_2.png";
        public string sNormalMgrBtnIcon
        {
            get
            {
                return _sNormalMgrBtnIcon;
            }
            set
            {
                Set(()=>sNormalMgrBtnIcon, ref _sNormalMgrBtnIcon, value);
            }
        }

        private string _sNobelMgrBtnIcon = "/Zenterix.ChatView;Component/Resources/UserInfo/icon_drop_down_1.png";
        public string sNobelMgrBtnIcon
        {
            get
            {
                return _sNobelMgrBtnIcon;
            }
            set
            {
                Set(()=>sNobelMgrBtnIcon, ref _sNobelMgrBtnIcon, value);
            }
        }

        /// <summary>
        /// Text for the noble purchase entry: "开通贵族" by default and when logged out or the reply is
        /// missing, and "续费贵族" when the noble status is 2 or 3.
        /// </summary>
        private string _sOpenNobel = "开通贵族";
        public string sOpenNobel
        {
            get
            {
                return _sOpenNobel;
            }
            set
            {
                Set(()=>sOpenNobel, ref _sOpenNobel,value);
            }
        }
        /// <summary>
        /// Card window size, passed to ShowCardUi. AdjustCardShowSize recomputes it for each card,
        /// and the starting values match the noble or pet layout.
        /// </summary>
        public int iCardShowWidth = 320;
        public int iCardShowHeight = 478;
        /// <summary>
        /// Copies of the card user's ID string and nickname, kept for the private-chat message.
        /// </summary>
        public string sZenterixNum = string.Empty;
        public string sUserNick = string.Empty;
        /// <summary>
        /// Filled from the getUserType reply. OnGetUserControlStatus derives bForbidSpeak and
        /// bBlackList from it.
        /// </summary>
        public List<ZENTERIX.AuditorControlInfo> vControl = new List<ZENTERIX.AuditorControlInfo>();// 用户管控的状态集

        /// <summary>
        /// Bus endpoint through which this view model receives broadcast messages. The constructor
        /// wires and registers it.
        /// </summary>
        ChatMsgBusImpl m_bus = new ChatMsgBusImpl();
        public UserInfoViewModel()
        {
            // Each received Jce object is serialized to bytes and passed on with its type name, so
            // OnInvokeBusRecv can pick a handler by name and deserialize the right type.
            m_bus.InvokeBusRecv = (jce, sender) => OnInvokeBusRecv(jce.GetType().ToString(), new List<byte>(WupHelper.RespToBytes(jce)), sender);
            // After registration, bus messages can reach OnInvokeBusRecv at any time, including
            // before any card has been shown.
            MsgService.Register(m_bus);
        }
        /// <summary>
        /// Routes bus messages by comparing the uri with the full type name. Types it does not
        /// handle are ignored, and any exception is logged and not rethrown.
        /// </summary>
        void OnInvokeBusRecv(string uri, List<byte> data, IMsgBus sender = null, bool bcross = false, Dictionary<string, object> objMap = null)
        {
            try
            {
                // Subscription changes from elsewhere in the app update the button only if they
                // concern the user on the card, meaning rsp.lPid equals lUserId.
                if (uri == typeof(VelreNex.WelriVo.UpdateSubscribeState).ToString())
                {
                    VelreNex.WelriVo.UpdateSubscribeState rsp = WupHelper.ByteToResp<VelreNex.WelriVo.UpdateSubscribeState>(data.ToArray());
                    if (lUserId == rsp.lPid)
                    {
                        bHasSubscribed = rsp.bSubscribe;
                    }
                }
                else if (uri == typeof(CefSharpInitializeReady).ToString())
                {
                    // Marks CefSharp as initialized on GameHallVM, then calls its ready callback,
                    // if one is set, with the initialize flag.
                    CefSharpInitializeReady rsp = WupHelper.ByteToResp<CefSharpInitializeReady>(data.ToArray());
                    GameHall.GameHallVM.Instance.bIsInitializeCef = true;
                    GameHall.GameHallVM.Instance.ActCefSharpInitializeReady?.Invoke(rsp.bInitialize);
                }
            }
            catch (Exception exp)
            {
                LogHelper.LogError(exp.Message);
            }
        }

        //打开看播界面（开播后）
        public void SetUserInfoBeginLiving(VelreNex.WelriVo.EnterToLiveChat it)
        {
            // A null message fails the debug assertion and otherwise leaves lPid unchanged.
            if (it == null)
            {
                Debug.Assert(false);
                return;
            }
            // lPid holds the presenter's uid while in a live room and 0 after leaving.
            // GetUserControlStatus sends it as lPresenterUid.
            lPid = it.bEnter ? it.lPid : 0;
        }

        #region 卡片
        /// <summary>
        /// State of the card's user, written by InitUserInfo and OnGetUserControlStatus and read by
        /// the card commands.
        /// </summary>
        public ZENTERIX.UserRidePetInfo tMountsInfo;
        public long lUserId;
        public long lPid;
        public bool bForbidSpeak;
        public bool bBlackList;
        /// <summary>
        /// Card window, created on first use and reused for later cards, with the chat view's
        /// window as owner.
        /// </summary>
        UserInfoTips userInfoCard;
        /// <summary>
        /// Starts an async getUserCard request. Nothing is shown until the reply arrives, and a
        /// failed or empty reply shows no card. A uid of 0 or less returns at once.
        /// </summary>
        public void ShowUserInfoTips(long lUid, string sUserSpeak)
        {
            try
            {
                if (lUid <= 0)
                {
                    return;
                }
                // tId identifies the viewer; lReqUid is the user whose card is wanted.
                ZENTERIX.GetUserCardReq req = new ZENTERIX.GetUserCardReq();
                req.tId = FXService.Instance.UserId(true);
                req.lReqUid = lUid;

                TafReq treq = new TafReq();
                treq.reqPack = WupHelper.MakeupPacket(req, "huyauserui", "getUserCard");
                treq.OnCallRsp = new Action<TafRsp>((TafRsp obj) =>
                {
                    try
                    {
                        // iSuccess 0 together with a response packet marks a usable reply. Any
                        // other outcome is dropped without a log entry.
                        if (obj.iSuccess == 0 && obj.rspPack != null)
                        {
                            ZENTERIX.GetUserCardRsp rsp = WupHelper.PacketToResp<ZENTERIX.GetUserCardRsp>(obj.rspPack);
                            if (rsp == null || rsp.tUsrBase == null)
                            {
                                return;
                            }
                            // The reply callback may run off the UI thread, so the window and the
                            // bound properties are touched only inside InvokeOnUIAsync.
                            Helper.InvokeOnUIAsync(() =>
                            {
                                try
                                {
                                    if (userInfoCard == null)
                                    {
                                        userInfoCard = new UserInfoTips();
                                        userInfoCard.Owner = Window.GetWindow(ChatEntry.ViewInstance);
                                    }

                                    // Order matters: InitUserInfo sets the data and
                                    // iCardShowWidth/Height that InitCardUI and ShowCardUi then
                                    // read.
                                    this.InitUserInfo(rsp);
                                    userInfoCard.InitCardUI();
                                    userInfoCard.sUserSpeak = sUserSpeak;
                                    userInfoCard.ShowCardUi(iCardShowWidth, iCardShowHeight);
                                }
                                catch (Exception exp)
                                {
                                    LogHelper.LogError(exp.Message);
                                }
                            });
                        }
                    }
                    catch (Exception exp)
                    {
                        LogHelper.LogError(exp.Message);
                    }
                });
                // The info log line below is written when the request is sent, not when the card
                // appears.
                NetService.Instance.Req(treq);
                LogHelper.LogInfo(string.Format("Showing UserInfoTips, lUid:{0}, sUserSpeak:{1}", lUid, sUserSpeak));
            }
            catch (Exception exp)
            {
                LogHelper.LogError(exp.Message);
            }
        }
        /// <summary>
        /// Copies the card reply into this view model, then starts the subscription and, when
        /// needed, moderation requests, and sizes the card. Any exception is logged and leaves the
        /// fields as far as they had been set.
        /// </summary>
        private void InitUserInfo(ZENTERIX.GetUserCardRsp rsp)
        {
            try
            {
                // lUserId becomes the card's current user. The stale check in FetchSubscribeState
                // and the bus handler's uid match compare against this field.
                lUserId = rsp.tUsrBase.lUid;
                sZenterixNum = rsp.tUsrBase.sZenterixId;
                sUserNick = rsp.tUsrBase.sNickName;

                UserBaseInfo info = new UserBaseInfo
                {
                    sNick = rsp.tUsrBase.sNickName,
                    sAvatar = rsp.tUsrBase.sAvatarUrl,
                    sZenterixId = rsp.tUsrBase.sZenterixId,
                    iAge = rsp.iAge,
                    sLocation = rsp.tUsrBase.sLocation,
                };
                // An empty location is shown as "无".
                if (info.sLocation.Length <= 0)
                {
                    info.sLocation = "无";
                }
                info.iLevel = rsp.tUsrBase.iUserLevel;
                // Counts above 10000 are shown in units of 万 with one decimal. For example, 12345
                // gives 1.2345, shown as "1.2万". Exactly 10000 is not above the limit, so it stays
                // "10000".
                info.sSubscribedCount = rsp.iSubscribedCount > 10000 ? (rsp.iSubscribedCount / 10000.0d).ToString("0.0") + "万" : rsp.iSubscribedCount.ToString();
                // bMale is true only for gender 1. bGender is true for 0 or 1 and false for any
                // other code.
                info.bMale = rsp.tUsrBase.iGender == 1 ? true : false;
                info.bGender = rsp.tUsrBase.iGender == 1 || rsp.tUsrBase.iGender == 0;

                // The server noble level and attribute type go through GetLocalNobleLevel. The
                // attribute type is -1 when tLevelAttr is missing, and a missing tNobleInfo means
                // level 0.
                if (rsp.tNobleInfo != null)
                {
                    int iNobleAttrType = -1;
                    if (rsp.tNobleInfo.tLevelAttr != null)
                    {
                        iNobleAttrType = rsp.tNobleInfo.tLevelAttr.iAttrType;
                    }
                    iNobleLevel = ConverterService.Instance.GetLocalNobleLevel(rsp.tNobleInfo.iNobleLevel, iNobleAttrType);
                }
                else
                {
                    iNobleLevel = 0;
                }
                // Only the info object that matches the user's noble state is replaced. The other
                // keeps older data.
                if (iNobleLevel > 0)
                {
                    NobleUserBaseInfo = info;
                }
                else
                {
                    NormalUserBaseInfo = info;
                }

                tMountsInfo = rsp.tPetInfo;
                if (tMountsInfo != null)
                {
                    lDiyPetId = tMountsInfo.lPetId;
                }
                else
                {
                    lDiyPetId = 0;
                }
                // The viewer's room role comes from the toolbar view model.
                UserRoomRoleInfo tToolBarRoomRoleInfo = ToolBar.ToolBarVM.Instance.UserRoomRole;
                // The presenter's own card gets no manage button and no moderation lookup. Any
                // other user's card follows the viewer's room-manager flag and requests moderation
                // status.
                if (lUserId != ChatViewVM.Instance.lRoomPId)
                {
                    bShowManageButton = tToolBarRoomRoleInfo.RoomMgrState.bIsRoomManager;

                    GetUserControlStatus();
                }
                else
                {
                    bShowManageButton = false;
                }

                // Must run after bShowManageButton is decided above.
                bShowZenterixNumber = bShowManageButton || tToolBarRoomRoleInfo.bInShowUidWhiteList;

                //显示宠物信息
                bHasPet = iNobleLevel > 0;
                // Noble users always count as having a pet. A non-noble user counts as having one
                // only if the pet's name image exists in the local resource cache.
                if (iNobleLevel <= 0 && lDiyPetId > 0)
                {
                    string sResPackageMD5 = string.Empty;
                    if (ChatViewVM.Instance.dictPetResPackageMD5.ContainsKey(lDiyPetId))
                    {
                        sResPackageMD5 = ChatViewVM.Instance.dictPetResPackageMD5[lDiyPetId];
                    }

                    // The path is AppResCache\CommonMounts\{petId}_{md5}\pet_name.png. For pet 7
                    // with MD5 "ab" the folder is "7_ab", and with no cached MD5 it is "7_".
                    string tmpFile = System.IO.Path.Combine(FXService.Instance.AppResCache, "CommonMounts");
                    tmpFile = string.Format(@"{0}\{1}_{2}\pet_name.png", tmpFile, lDiyPetId, sResPackageMD5);
                    bHasPet = System.IO.File.Exists(tmpFile);
                }

                //获取订阅状态
                FetchSubscribeState(lUserId);

                //根据当前情况调整一下窗口大小
                AdjustCardShowSize();

                LogHelper.LogInfo(string.Format("uid:{0}, petid:{1}", lUserId, lDiyPetId));


            }
            catch (Exception exp)
            {
                LogHelper.LogError(exp.Message);
            }
        }
        /// <summary>
        /// Noble users and non-noble users with a pet get 320x478, and non-noble users without a
        /// pet get 320x372. It must run after bHasPet is set.
        /// </summary>
        void AdjustCardShowSize()
        {
            if (iNobleLevel > 0)
            {
                iCardShowWidth = 320;
                iCardShowHeight = 478;
            }
            else
            {
                iCardShowWidth = 320;
                iCardShowHeight = bHasPet ? 478 : 372;
            }
        }
        /// <summary>
        /// When logged in, the label is refreshed from the noble server. When logged out, it goes
        /// straight back to "开通贵族".
        /// </summary>
        public void HandleLoginStateChange()
        {
            try
            {
                if (FXService.Instance.bLogined)
                {
                    this.GetNobleInfoAsync();
                }
                else
                {
                    sOpenNobel = "开通贵族";
                }
            }
            catch (Exception exp)
            {
                LogHelper.LogError(exp.Message);
            }
        }
        /// <summary>
        /// Requests the logged-in user's own noble info. The label is updated later in
        /// OnGetNobleInfoAction.
        /// </summary>
        void GetNobleInfoAsync()
        {
            try
            {
                ZENTERIX.NobleInfoReq req = new ZENTERIX.NobleInfoReq();
                req.tUserId = FXService.Instance.UserId(true);
                req.lUid = req.tUserId.lUid;

                TafReq treq = new TafReq();
                treq.reqPack = WupHelper.MakeupPacket(req, "NobleServer", "GetNobleInfo");
                treq.OnCallRsp += OnGetNobleInfoAction;
                NetService.Instance.Req(treq);
            }
            catch (Exception exp)
            {
                LogHelper.LogError(exp.Message);
            }
        }
        /// <summary>
        /// A null response, packet or info falls back to "开通贵族".
        /// </summary>
        private void OnGetNobleInfoAction(TafRsp obj)
        {
            try
            {
                if (obj == null || obj.rspPack == null)
                {
                    sOpenNobel = "开通贵族";
                    return;
                }
                ZENTERIX.NobleInfoRsp rsp = WupHelper.PacketToResp<ZENTERIX.NobleInfoRsp>(obj.rspPack);
                if (rsp == null || rsp.tInfo == null)
                {
                    sOpenNobel = "开通贵族";
                    return;
                }
                int iNobleAttrType = rsp.tInfo.tLevelAttr != null ? rsp.tInfo.tLevelAttr.iAttrType : -1;
                int iNobleLevel = ConverterService.Instance.GetLocalNobleLevel(rsp.tInfo.iNobleLevel, iNobleAttrType);
                // Status 2 or 3 shows "续费贵族", and any other status shows "开通贵族".
                bool bOpenNoble = rsp.tInfo.iNobleStatus == 2 || rsp.tInfo.iNobleStatus == 3 ? true : false;
                sOpenNobel = (bOpenNoble) ? "续费贵族" : "开通贵族";
            }
            catch (Exception exp)
            {
                LogHelper.LogError(exp.Message);
            }
        }
        /// <summary>
        /// Asks getUserType for the card user's type and moderation state in the current
        /// presenter's room, identified by lPid.
        /// </summary>
        void GetUserControlStatus()
        {
            try
            {
                // Cleared first so a failed request leaves the flag false and not the previous
                // user's value.
                bIsRoomGreenManager = false;
                ZENTERIX.GetUserTypeReq req = new ZENTERIX.GetUserTypeReq();
                req.tId = FXService.Instance.UserId(true);
                req.lUid = lUserId;
                req.lPresenterUid = lPid;

                TafReq treq = new TafReq();
                treq.reqPack = WupHelper.MakeupPacket(req, "wupui", "getUserType");
                treq.OnCallRsp += OnGetUserControlStatus;
                NetService.Instance.Req(treq);
            }
            catch (Exception exp)
            {
                LogHelper.LogError(exp.Message);
            }
        }
        void OnGetUserControlStatus(TafRsp obj)
        {
            try
            {
                // On failure or a missing reply, vControl, bForbidSpeak and bBlackList keep their
                // previous values.
                if (obj == null || obj.rspPack == null || obj.iSuccess != 0)
                {
                    return;
                }
                ZENTERIX.GetUserTypeRsp rsp = WupHelper.PacketToResp<ZENTERIX.GetUserTypeRsp>(obj.rspPack);
                if (rsp == null)
                {
                    return;
                }
                // A status item with iStatu 1 sets bForbidSpeak, and one with iStatu 3 sets
                // bBlackList. Other values count for neither flag.
                vControl = rsp.tRoleStatuInfo.vControl;
                bIsRoomGreenManager = rsp.iType == 11;

                // Both flags are computed in local variables and then assigned, so each reply sets
                // both fields, including back to false.
                bool bForbidSpeakTmp = false;
                bool bBlackListTmp = false;
                foreach (var item in vControl)
                {
                    if (item.iStatu == 1)
                    {
                        bForbidSpeakTmp = true;
                    }
                    else if (item.iStatu == 3)
                    {
                        bBlackListTmp = true;
                    }
                }
                bForbidSpeak = bForbidSpeakTmp;
                bBlackList = bBlackListTmp;
            }
            catch (Exception exp)
            {
                LogHelper.LogError(exp.Message);
            }
        }
        /// <summary>
        /// Looks up whether the logged-in viewer follows lUid and sets bHasSubscribed from bit 0 of
        /// the relation. It is skipped when lUid is 0 or less or nobody is logged in.
        /// </summary>
        void FetchSubscribeState(long lUid)
        {
            try
            {
                // Reset first, so the button shows "not subscribed" until a reply says otherwise.
                bHasSubscribed = false;
                if (lUid <= 0 || !FXService.Instance.bLogined)
                {
                    return;
                }

                ZENTERIX.GetRelationReq req = new ZENTERIX.GetRelationReq();
                req.tId = FXService.Instance.UserId(false);
                req.lUid = lUserId;
                TafReq treq = new TafReq();
                treq.reqPack = WupHelper.MakeupPacket(req, "huyauserui", "getRelation");
                // The callback captures the lUid argument, which lets the stale check compare it
                // with lUserId when the reply arrives.
                treq.OnCallRsp = new Action<TafRsp>((TafRsp obj) =>
                {
                    try
                    {
                        // Example: if the card switches from user 100 to user 200 before 100's
                        // reply arrives, lUserId is 200 and the reply for 100 is ignored.
                        if (lUid != lUserId)
                        {
                            //基本数据与查询时间点不一致，则丢弃之
                            return;
                        }

                        if (obj.iSuccess == 0 && obj.rspPack != null)
                        {
                            ZENTERIX.GetRelationRsp rsp = WupHelper.PacketToResp<ZENTERIX.GetRelationRsp>(obj.rspPack);
                            if (rsp == null)
                            {
                                return;
                            }
                            // Only the lowest bit of iRelation is read. For example, a relation
                            // value of 3 gives 1, so subscribed, and 2 gives 0, so not subscribed.
                            int iFlag = rsp.tItem.iRelation & 1;
                            bHasSubscribed = iFlag == 1 ? true : false;
                        }
                    }
                    catch (Exception exp)
                    {
                        LogHelper.LogError(exp.Message);
                    }
                });
                NetService.Instance.Req(treq);
            }
            catch (Exception exp)
            {
                LogHelper.LogError(exp.Message);
            }
        }
        #endregion

        #region 卡片操作
        /// <summary>
        /// 点击"订阅" 只加关注
        /// </summary>
        public DelegateCommand SubScribeCommand
        {
            get
            {
                // Each read of the property builds a new command. The click report runs in its own
                // try, so a reporting failure does not block the subscribe.
                return new DelegateCommand((o) =>
                {
                    try
                    {
                        #region 上报
                        try
                        {
                            List<Tuple<string, string>> listProps = new List<Tuple<string, string>>();
                            listProps?.Add(new Tuple<string, string>("anchor_uid", ToolBar.ToolBarVM.Instance._lRoomPid.ToString()));
                            listProps?.Add(new Tuple<string, string>("button_name", "订阅"));
                            WelriTo.ReportEventWithPropParam("click/user_popup", "点击用户弹窗按钮", listProps, "直播间", "用户弹窗");
                        }
                        catch (Exception)
                        {
                        }
                        #endregion
                        // 没登陆
                        if (!LoginService.Instance.Login(FXService.Instance.GetTopWnd()))
                        {
                            return;
                        }
                        // Continues only if the login prompt succeeds and a card user is loaded.
                        if (lUserId <= 0)
                        {
                            return;
                        }
                        ReqSubscribe(lUserId);
                    }
                    catch (Exception exp)
                    {
                        LogHelper.LogError(exp.Message);
                    }
                });
            }
        }
        /// <summary>
        /// Posts a SubscribeReq on the message bus with iSubscribeType 0 and does not change
        /// bHasSubscribed itself. The button changes only when an UpdateSubscribeState message for
        /// this uid arrives.
        /// </summary>
        public void ReqSubscribe(long lUid)
        {
            try
            {
                if (lUid <= 0)
                {
                    return;
                }
                // The top window's native handle is sent as lTopWnd.
                IntPtr mhwnd = new WindowInteropHelper(FXService.Instance.GetTopWnd()).Handle;
                VelreNex.WelriVo.SubscribeReq eq = new VelreNex.WelriVo.SubscribeReq();
                eq.sSource = "ChatView";
                eq.lUserId = lUid;
                eq.iSubscribeType = 0;
                eq.lTopWnd = (long)mhwnd;
                eq.bRetCallback = true;

                MsgService.PostMsg(eq);
            }
            catch (Exception exp)
            {
                LogHelper.LogError(exp.Message);
            }
        }
        /// <summary>
        /// 点击“已订阅” 删除关注
        /// </summary>
        public DelegateCommand DelSubScribeCommand
        {
            // Same flow as SubScribeCommand, but it calls ReqDelSubscribe and reports the "已订阅"
            // button.
            get
            {
                return new DelegateCommand((o) =>
                {
                    try
                    {
                        #region 上报
                        try
                        {
                            List<Tuple<string, string>> listProps = new List<Tuple<string, string>>();
                            listProps?.Add(new Tuple<string, string>("anchor_uid", ToolBar.ToolBarVM.Instance._lRoomPid.ToString()));
                            listProps?.Add(new Tuple<string, string>("button_name", "已订阅"));
                            WelriTo.ReportEventWithPropParam("click/user_popup", "点击用户弹窗按钮", listProps, "直播间", "用户弹窗");
                        }
                        catch (Exception)
                        {
                        }
                        #endregion
                        // 没登陆
                        if (!LoginService.Instance.Login(FXService.Instance.GetTopWnd()))
                        {
                            return;
                        }
                        if (lUserId <= 0)
                        {
                            return;
                        }
                        ReqDelSubscribe(lUserId);
                    }
                    catch (Exception exp)
                    {
                        LogHelper.LogError(exp.Message);
                    }
                });
            }
        }
        public void ReqDelSubscribe(long lUid)
        {
            try
            {
                if (lUid <= 0)
                {
                    return;
                }
                IntPtr mhwnd = new WindowInteropHelper(FXService.Instance.GetTopWnd()).Handle;
                VelreNex.WelriVo.SubscribeReq eq = new VelreNex.WelriVo.SubscribeReq();
                eq.sSource = "ChatView";
                eq.lUserId = lUid;
                // Type 1 marks an unsubscribe; the rest of the request matches ReqSubscribe.
                eq.iSubscribeType = 1;
                eq.lTopWnd = (long)mhwnd;
                eq.bRetCallback = true;

                MsgService.PostMsg(eq);
            }
            catch (Exception exp)
            {
                LogHelper.LogError(exp.Message);
            }

        }
        /// <summary>
        /// 点击“私信”
        /// </summary>
        public DelegateCommand SendIMCommand
        {
            // Opens a private chat with the card user. Unlike subscribe, it has no login check
            // before posting.
            get
            {
                return new DelegateCommand((o) =>
                {
                    try
                    {
                        #region 上报
                        try
                        {
                            List<Tuple<string, string>> listProps = new List<Tuple<string, string>>();
                            listProps?.Add(new Tuple<string, string>("anchor_uid", ToolBar.ToolBarVM.Instance._lRoomPid.ToString()));
                            listProps?.Add(new Tuple<string, string>("button_name", "私信"));
                            WelriTo.ReportEventWithPropParam("click/user_popup", "点击用户弹窗按钮", listProps, "直播间", "用户弹窗");
                        }
                        catch (Exception)
                        {
                        }
                        #endregion
                        if (lUserId <= 0)
                        {
                            return;
                        }
                        // Runs on the UI thread because it hides the card window before posting
                        // the chat message.
                        Helper.InvokeOnUIAsync(() =>
                        {
                            try
                            {
                                userInfoCard?.WndHide();
                                VelreNex.WelriVo.ChatToUser eq = new VelreNex.WelriVo.ChatToUser();
                                eq.lUid = lUserId;
                                eq.bSubscribe = bHasSubscribed;
                                eq.sNick = sUserNick;
                                // The avatar is taken from whichever info object InitUserInfo
                                // filled for this user, which depends on iNobleLevel. The other
                                // object may still hold an earlier user's avatar.
                                eq.sAvatar = iNobleLevel>0? NobleUserBaseInfo.sAvatar:NormalUserBaseInfo.sAvatar;
                                eq.bReOpenImWin = false;
                                MsgService.PostMsg(eq);
                            }
                            catch (Exception exp)
                            {
                                LogHelper.LogError(exp.Message);
                            }
                        });
                    }
                    catch (Exception exp)
                    {
                        LogHelper.LogError(exp.Message);
                    }
                });
            }
        }
        #endregion
    }
}
