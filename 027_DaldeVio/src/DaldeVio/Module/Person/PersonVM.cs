/*
 * Singleton view model that holds the signed-in user's personal card data as change-notifying
 * properties for binding: nickname, avatar, gender, coin balance, gift tickets, level and
 * experience, noble state and consumption badge. HandleLoginStateChange reads the login state from
 * FXService and, when logged in, calls CheckUpdateUserInfo. That method throttles refreshes per
 * uid and then fires four independent network requests through NetService. Each request registers
 * a callback that decodes the response packet with WupHelper and writes the properties; the
 * profile callback chains two more requests for noble and consumption data. Most methods catch and
 * log exceptions rather than throwing, and the class also opens a modal safety-verification window
 * and reports card click events.
 */
using DaldeVio.ViewModel;
using BelvaTra;
using BelvaTra.Login;
using BelvaTra.MsgBus;
using BelvaTra.Net;
using BelvaTra.Report;
using BelvaTra.UI;
using BelvaTra.UI.Converter;
using System;
using System.Collections.Generic;
using System.Windows.Interop;
using Wup;
using Wup.Jce;

namespace DaldeVio.Module.Person
{
    /// <summary>
    /// Every observable property below writes its backing field through the base Set helper,
    /// passing a property expression so the bound view is told which property changed.
    /// </summary>
    public class PersonVM : ViewModelBase
    {
        private bool _bIsLogined = false;
        public bool bIsLogined
        {
            get => _bIsLogined;
            set => Set(() => bIsLogined, ref _bIsLogined, value);
        }

        /// <summary>
        /// Stays empty until a profile response supplies the avatar URL, and is cleared back to
        /// empty on logout.
        /// </summary>
        private string _sUserIcon = "";
        public string sUserIcon
        {
            get => _sUserIcon;
            set => Set(() => sUserIcon, ref _sUserIcon, value);
        }

        private string _sUserName = "";
        public string sUserName
        {
            get => _sUserName;
            set => Set(() => sUserName, ref _sUserName, value);
        }

        /// <summary>
        /// Starts at 1; the profile callback overwrites it with the server's gender value and
        /// derives bShowGenderIcon from it.
        /// </summary>
        private int _iUserGender = 1;
        public int iUserGender
        {
            get => _iUserGender;
            set => Set(() => iUserGender, ref _iUserGender, value);
        }

        private bool _bShowGenderIcon = false;
        public bool bShowGenderIcon
        {
            get => _bShowGenderIcon;
            set => Set(() => bShowGenderIcon, ref _bShowGenderIcon, value);
        }

        /// <summary>
        /// Kept as a string because the balance response's useableBalance is copied verbatim with
        /// no numeric parsing.
        /// </summary>
        private string _sHyCoinCount = "0.00";
        public string sHyCoinCount
        {
            get => _sHyCoinCount;
            set => Set(() => sHyCoinCount, ref _sHyCoinCount, value);
        }

        /// <summary>
        /// Holds the ticket item count divided by 1000, so it can be fractional.
        /// </summary>
        private double _dGiftTicketCount = 0;
        public double dGiftTicketCount
        {
            get => _dGiftTicketCount;
            set => Set(() => dGiftTicketCount, ref _dGiftTicketCount, value);
        }

        private int _iUserLevel = 0;
        public int iUserLevel
        {
            get => _iUserLevel;
            set => Set(() => iUserLevel, ref _iUserLevel, value);
        }

        private long _lCurLevelExp = 0;
        public long lCurLevelExp
        {
            get => _lCurLevelExp;
            set => Set(() => lCurLevelExp, ref _lCurLevelExp, value);
        }

        private long _lNextLevelExp = 0;
        public long lNextLevelExp
        {
            get => _lNextLevelExp;
            set => Set(() => lNextLevelExp, ref _lNextLevelExp, value);
        }

        private long _lDailyIncExp = 0;
        public long lDailyIncExp
        {
            get => _lDailyIncExp;
            set => Set(() => lDailyIncExp, ref _lDailyIncExp, value);
        }

        /// <summary>
        /// Derived value, not received from the server; the level callback sets it to next-level
        /// experience minus current experience.
        /// </summary>
        private long _lNeedExpToLevelUp = 0;
        public long lNeedExpToLevelUp
        {
            get => _lNeedExpToLevelUp;
            set=> Set(() => lNeedExpToLevelUp, ref _lNeedExpToLevelUp, value);
        }

        private int _iNoble = 0;
        public int iNoble
        {
            get => _iNoble;
            set => Set(() => iNoble, ref _iNoble, value);
        }

        /// <summary>
        /// Plain auto-property with no change notification; the noble callback stores the raw
        /// attribute type here, or -1 when the response has no level attributes.
        /// </summary>
        public int NobleAttrtype { get; set; }

        private bool _bShowNobleIcon = false;
        public bool bShowNobleIcon
        {
            get => _bShowNobleIcon;
            set => Set(() => bShowNobleIcon, ref _bShowNobleIcon, value);
        }

        /// <summary>
        /// The four consumption badge values are reset to hidden, level 0, style 0 and gray before
        /// every consumption request, then filled from the response.
        /// </summary>
        public bool _bIsHaveConsumeBadge=false;
        public bool IsHaveConsumeBadge
        {
            get => _bIsHaveConsumeBadge;
            set => Set(() => IsHaveConsumeBadge, ref _bIsHaveConsumeBadge, value);
        }

        public int _iConsumeBadgeLevel=0;
        public int ConsumeBadgeLevel
        {
            get => _iConsumeBadgeLevel;
            set => Set(() => ConsumeBadgeLevel, ref _iConsumeBadgeLevel, value);
        }

        public int _iConsumeBadgeStyle=0;
        public int ConsumeBadgeStyle
        {
            get => _iConsumeBadgeStyle;
            set => Set(() => ConsumeBadgeStyle, ref _iConsumeBadgeStyle, value);
        }

        public bool _bConsumeBadgeIsGray = false;
        public bool ConsumeBadgeIsGray
        {
            get => _bConsumeBadgeIsGray;
            set => Set(() => ConsumeBadgeIsGray, ref _bConsumeBadgeIsGray, value);
        }

        //个人信息，详情
        private static readonly Lazy<PersonVM> LazeVm = new Lazy<PersonVM>(
            () => (PersonVM)new PersonVM()
        );

        /// <summary>
        /// Lazy builds the single PersonVM on first access to Instance; with the default Lazy mode
        /// only one instance is created even if several threads read Instance at once.
        /// </summary>
        internal static PersonVM Instance => LazeVm.Value;

        public bool bEnterPopup = false;
        public bool bEnterAvatarBtn = false;

        /// <summary>
        /// Throttle state for CheckUpdateUserInfo: the uid and DateTime ticks of the last refresh.
        /// Logout resets lLastUid to 0 so the next login refreshes at once.
        /// </summary>
        private long lLastUid = 0;
        private long lLastUpdateTimeTick = 0;

        /// <summary>
        /// Non-null only while the verification dialog is open, which keeps a second call from
        /// opening another one.
        /// </summary>
        private UserSafeVerify.UserSafeVerifyWindow safeVerifyWindow = null;

        /// <summary>
        /// Entry point for login changes: mirrors FXService's login flag into bIsLogined, then
        /// either refreshes data for the current uid or clears the logged-out state.
        /// </summary>
        public void HandleLoginStateChange()
        {
            try
            {
                bIsLogined = FXService.Instance.bLogined;

                if (bIsLogined)
                {
                    CheckUpdateUserInfo(FXService.Instance.lUid);
                }
                else
                {
                    // Only the avatar and the throttle uid are reset here; name, balance, level
                    // and badge values keep their last contents until the next refresh overwrites
                    // them.
                    sUserIcon = "";
                    lLastUid = 0;
                }
            }
            catch (Exception e)
            {
                PersonLog.Error(e.Message);
            }
        }

        /// <summary>
        /// Refreshes all card data for lUid unless the same uid was refreshed less than 10 seconds
        /// ago. DateTime ticks are 100 ns, so 100000000 ticks is 10 s. Example: a refresh at 0 s,
        /// then the same uid at 4 s returns early, and at 12 s it refreshes again. A different uid
        /// always passes the check.
        /// </summary>
        public void CheckUpdateUserInfo(long lUid)
        {
            try
            {
                // 刷新个人信息
                if (lUid == lLastUid && (DateTime.Now.Ticks - lLastUpdateTimeTick) < 100000000)
                {
                    return;
                }
                // The stamp is taken before the requests are sent, so a refresh whose requests
                // fail still blocks another one for the same uid during the next 10 seconds.
                lLastUid = lUid;
                lLastUpdateTimeTick = DateTime.Now.Ticks;

                // The four requests are sent without waiting on each other and their callbacks may
                // arrive in any order. Each callback sets only its own properties, so no ordering
                // between them is required.
                GetUserProfileAsync();
                GetUserLevelInfoAsync();
                GetCardPackageAsync();
                GetCardHyIconCount();
            }
            catch (Exception e)
            {
                PersonLog.Error(e.Message);
            }
        }

        // 获取用户信息属性
        // 昵称，头像0, 性别
        private void GetUserProfileAsync()
        {
            try
            {
                // The request uses UserId(false) and the current lUid; the same object is kept as
                // reqContext so the callback can tell which uid it was for.
                ZENTERIX.GetUserProfileReq req = new ZENTERIX.GetUserProfileReq
                {
                    tId = FXService.Instance.UserId(false),
                    lUid = FXService.Instance.lUid
                };

                TafReq tafReq = new TafReq();
                tafReq.reqPack = WupHelper.MakeupPacket<ZENTERIX.GetUserProfileReq>(req, "huyauserui", "getUserProfile");
                // Without this context the callback could not detect a response that belongs to a
                // user who is no longer signed in.
                tafReq.reqContext = req;
                tafReq.OnCallRsp += this.OnGetUserProfileAction;

                NetService.Instance.Req(tafReq);

                LoginService.LogInfo(string.Format("req user profile: uid={0}", req.lUid));
            }
            catch (Exception e)
            {
                PersonLog.Error(e.Message);
            }
        }

        /// <summary>
        /// Accepts a response only when it is non-null, its retCode is Success and it carries a
        /// packet. It then drops the response if the uid it was requested for differs from the
        /// current uid, for example after switching accounts, and only after that decodes the
        /// profile.
        /// </summary>
        private void OnGetUserProfileAction(TafRsp obj)
        {
            try
            {
                ZENTERIX.GetUserProfileRsp rsp;
                if (obj == null || obj.retCode != (int)OpCode.Success || obj.rspPack == null)
                {
                    if (obj != null)
                    {
                        LoginService.LogError(string.Format("user profile rsp parm error! , retCode:{0}", obj.retCode));
                    }
                    else
                    {
                        LoginService.LogError("user profile rsp is null!");
                    }

                    return;
                }

                ZENTERIX.GetUserProfileReq req = obj.reqContext as ZENTERIX.GetUserProfileReq;
                if (req.lUid != FXService.Instance.lUid)
                {
                    return;
                }
                
                // A decoded response missing tUserProfile or its tUserBase is rejected, and no
                // property changes.
                rsp = WupHelper.PacketToResp<ZENTERIX.GetUserProfileRsp>(obj.rspPack);
                if (rsp == null || rsp.tUserProfile == null || rsp.tUserProfile.tUserBase == null)
                {
                    LoginService.LogError("rsp error!");
                    return;
                }

                sUserName = rsp.tUserProfile.tUserBase.sNickName;
                // Any gender value other than 0 or 1 hides the icon; for example 2 gives
                // bShowGenderIcon false.
                iUserGender = rsp.tUserProfile.tUserBase.iGender;
                //0-大哥 1-骚姐
                bShowGenderIcon = (iUserGender == 0 || iUserGender == 1);
                sUserIcon = rsp.tUserProfile.tUserBase.sAvatarUrl;

                // Noble and consumption data are requested only after a valid profile response. If
                // the profile request fails, those two sections are not refreshed in that round.
                GetNobleInfoAsync();
                GetUserConsumeLevel();

                LoginService.LogInfo(string.Format("UserName={0}, UserGender={1}, UserIcon={2}", sUserName, iUserGender, sUserIcon));
            }
            catch (Exception e)
            {
                PersonLog.Error(e.Message);
            }
        }

        /// <summary>
        /// Unlike the profile request, this one takes the id from UserId(true) and copies its lUid
        /// into the request. It sets no reqContext, so its callback does no uid check.
        /// </summary>
        private void GetNobleInfoAsync()
        {
            try
            {
                ZENTERIX.NobleInfoReq req = new ZENTERIX.NobleInfoReq();
                req.tUserId = FXService.Instance.UserId(true);
                req.lUid = req.tUserId.lUid;

                TafReq tafReq = new TafReq();
                tafReq.reqPack = WupHelper.MakeupPacket<ZENTERIX.NobleInfoReq>(req, "NobleServer", "GetNobleInfo");
                tafReq.OnCallRsp += this.OnGetNobleInfoAction;

                NetService.Instance.Req(tafReq);
            }
            catch (Exception e)
            {
                PersonLog.Error(e.Message);
            }
        }

        /// <summary>
        /// Proceeds whenever a response packet exists; retCode is read only to build the log
        /// message in the failure branch. A decoded response without tInfo is rejected.
        /// </summary>
        private void OnGetNobleInfoAction(TafRsp obj)
        {
            try
            {
                if (obj == null || obj.rspPack == null)
                {
                    string log = "noble info rsp is null! ";
                    if (obj != null)
                    {
                        log = string.Format("noble info rsp parm error! , retCode:{0}", obj.retCode);
                    }
                    LoginService.LogError(log);

                    return;
                }

                ZENTERIX.NobleInfoRsp rsp = WupHelper.PacketToResp<ZENTERIX.NobleInfoRsp>(obj.rspPack);
                if (rsp == null || rsp.tInfo == null)
                {
                    LoginService.LogError("rsp error!");
                    return;
                }

                // When tLevelAttr is missing, -1 is used as the attribute type, both for
                // NobleAttrtype and for the conversion to the local noble level.
                int iMyLevelAttrType = rsp.tInfo.tLevelAttr != null ? rsp.tInfo.tLevelAttr.iAttrType : -1;
                NobleAttrtype = iMyLevelAttrType;
                iNoble = ConverterService.Instance.GetLocalNobleLevel(rsp.tInfo.iNobleLevel, iMyLevelAttrType);

                int iNobleStatus = rsp.tInfo.iNobleStatus;
                // The noble icon shows only for the activating or keeping status; every other
                // status hides it even when iNoble is non-zero.
                bShowNobleIcon = (iNobleStatus == (int)ZENTERIX.ENobleStatus.EN_ACTIVATING || iNobleStatus == (int)ZENTERIX.ENobleStatus.EN_KEEPING);

                LoginService.LogInfo(string.Format("local noble level:{0}, bShowNobleIcon:{1}, noble state:{2}", iNoble, bShowNobleIcon, iNobleStatus));
            }
            catch (Exception e)
            {
                PersonLog.Error(e.Message);
            }
        }

        //获取用户消费等级信息
        private void GetUserConsumeLevel()
        {
            try
            {
                // The reset happens before the login check, so a logged-out call still leaves the
                // badge hidden and gray rather than showing the previous user's values.
                IsHaveConsumeBadge = false;
                ConsumeBadgeLevel = 0;
                ConsumeBadgeStyle = 0;
                ConsumeBadgeIsGray = true;
                // The request is sent only while logged in; otherwise the reset values above stay
                // in place.
                if (FXService.Instance.bLogined )
                {
                    ZENTERIX.GetUserConsumeLevelReq req = new ZENTERIX.GetUserConsumeLevelReq();
                    req.tId = FXService.Instance.UserId(true);

                    TafReq tafReq = new TafReq();
                    tafReq.reqPack = WupHelper.MakeupPacket<ZENTERIX.GetUserConsumeLevelReq>(req, "wupui", "getUserConsumeLevel");
                    tafReq.OnCallRsp += this.OnGetUserConsumeLevel;

                    NetService.Instance.Req(tafReq);
                }
            }
            catch (Exception e)
            {
                LoginService.LogError(e.Message);
            }
        }

        //返回用户消费等级信息
        private void OnGetUserConsumeLevel(TafRsp obj)
        {
            try
            {
                if (obj == null || obj.rspPack == null)
                {
                    string log = "ConsumeLevel info rsp is null! ";
                    if (obj != null)
                    {
                        log = string.Format("ConsumeLevel  info rsp param error! , retCode:{0}", obj.retCode);
                    }
                    LoginService.LogError(log);

                    return;
                }
                var rsp = WupHelper.PacketToResp<ZENTERIX.GetUserConsumeLevelRsp>(obj.rspPack);

                if (rsp == null || rsp.tLevelInfo == null)
                {
                    LoginService.LogError("rsp error!");
                    return;
                }

                // Example: iLevel 3, iBadgeStyle 2 and iIsPolished 0 show a level 3 badge in style
                // 2, drawn gray. iLevel 0 hides the badge whatever the other fields hold.
                IsHaveConsumeBadge = rsp.tLevelInfo.iLevel > 0;//有大于0才有，消费徽章
                ConsumeBadgeLevel = rsp.tLevelInfo.iLevel; //获取消费徽章等级
                ConsumeBadgeStyle = rsp.tLevelInfo.iBadgeStyle;//获取消费徽章样式
                ConsumeBadgeIsGray = rsp.tLevelInfo.iIsPolished == 0;//获取是否显示灰色徽章

                LoginService.LogInfo(string.Format("local UserConsumeLevel: iLevel:{0} ,iBadgeStyle:{1},ConsumeBadgeIsGray{2} ", ConsumeBadgeLevel, ConsumeBadgeStyle, ConsumeBadgeIsGray));
            }
            catch (Exception e)
            {
                LoginService.LogError(e.Message);
            }
        }

        /// 用户人气等级
        // 用户等级，升级所需经验，当前经验
        private void GetUserLevelInfoAsync()
        {
            try
            {
                // Only the level-experience type is requested, and the callback reads just
                // tUserInfo and tExpPriv.
                ZENTERIX.GetUserLevelPrivilegePageReq req = new ZENTERIX.GetUserLevelPrivilegePageReq();
                req.tId = FXService.Instance.UserId(false);
                req.vType = new List<int> { (int)ZENTERIX.EUserLevelType.EULT_LEVEL_EXP };

                TafReq tafReq = new TafReq();
                tafReq.reqPack = WupHelper.MakeupPacket<ZENTERIX.GetUserLevelPrivilegePageReq>(req, "wupui", "getUserLevelPrivilegePage");
                tafReq.OnCallRsp += this.OnGetUserLevelInfoAction;

                NetService.Instance.Req(tafReq);

                LoginService.LogInfo(string.Format("Req Is Sended: Uid={0}, TokenType={1}", req.tId.lUid, req.tId.iTokenType));
            }
            catch (Exception e)
            {
                PersonLog.Error(e.Message);
            }
        }

        /// <summary>
        /// Needs a packet that decodes with both tUserInfo and tExpPriv present. It then copies the
        /// level and experience values, derives the remaining experience and posts the new level on
        /// the message bus.
        /// </summary>
        private void OnGetUserLevelInfoAction(TafRsp obj)
        {
            try
            {
                if (obj == null || obj.rspPack == null)
                {
                    string log = "user levelinfo rsp is null! ";
                    if (obj != null)
                    {
                        log = string.Format("user levelinfo rsp parm error! , retCode:{0}", obj.retCode);
                    }
                    LoginService.LogError(log);

                    return;
                }

                ZENTERIX.GetUserLevelPrivilegePageRsp rsp;
                rsp = WupHelper.PacketToResp<ZENTERIX.GetUserLevelPrivilegePageRsp>(obj.rspPack);
                if (rsp == null || rsp.tUserInfo == null || rsp.tExpPriv == null)
                {
                    LoginService.LogError("rsp error!");
                    return;
                }

                ZENTERIX.PrivilegeUserBaseInfo userInfo = rsp.tUserInfo;
                iUserLevel = userInfo.iLevel;
                lCurLevelExp = userInfo.lLevelExp;
                lNextLevelExp = userInfo.lNextLevelExp;
                lDailyIncExp = userInfo.lDailyIncExp;

                // Example: lLevelExp 120 and lNextLevelExp 300 give lNeedExpToLevelUp 180. It is
                // computed from the properties just assigned, so those assignments must come
                // first.
                lNeedExpToLevelUp = lNextLevelExp - lCurLevelExp;

                // 用于提升单个直播间的显示效果，不影响其他值
                // 我可能不在直播间里，所以这里给自己貌似没什么用。为了和其他用户的等级刷新同时进行，一起发送跨直播间的消息
                MsgService.PostMsg(new VelreNex.WelriVo.UserLevel() { iLevel = iUserLevel });

                // The experience privilege is read only for the log line below and changes no
                // property.
                ZENTERIX.UserLevelExpPrivilege exppriv = rsp.tExpPriv;

                LoginService.LogInfo(string.Format("user level:{0}, UserLevelPrivilege.iIsEnabled: {1}, UserLevelPrivilege.lRemainTime： {2}", 
                    iUserLevel, exppriv.iIsEnabled, exppriv.lRemainTime));
            }
            catch (Exception e)
            {
                PersonLog.Error(e.Message);
            }
        }

        // 获取余票包信息
        private void GetCardPackageAsync()
        {
            try
            {
                // Template and source are fixed enum values; only the user id varies between
                // calls.
                ZENTERIX.GetUserCardPackageReq req = new ZENTERIX.GetUserCardPackageReq();
                req.tId = FXService.Instance.UserId(false);
                req.eTempleteType = (int)ZENTERIX.ECardPkgTemplete.ECPT_Mobile_android;
                req.eSource = (int)ZENTERIX.ECusCardSenceType.ECCST_PERSONAL_PAGE;

                TafReq tafReq = new TafReq();
                tafReq.reqPack = WupHelper.MakeupPacket<ZENTERIX.GetUserCardPackageReq>(req, "liveui", "getUserCardPackage");
                tafReq.OnCallRsp += this.OnGetCardPackageAction;

                NetService.Instance.Req(tafReq);
            }
            catch (Exception e)
            {
                PersonLog.Error(e.Message);
            }
        }

        // 余票包
        private void OnGetCardPackageAction(TafRsp obj)
        {
            try
            {
                if (obj == null || obj.rspPack == null)
                {
                    string log = "card package rsp is null! ";
                    if (obj != null)
                    {
                        log = string.Format("card package rsp parm error! , retCode:{0}", obj.retCode);
                    }
                    LoginService.LogError(log);

                    return;
                }

                ZENTERIX.GetUserCardPackageResp rsp;
                rsp = WupHelper.PacketToResp<ZENTERIX.GetUserCardPackageResp>(obj.rspPack);
                if (rsp == null || rsp.vUserCardItemCountLists == null)
                {
                    LoginService.LogError("rsp error!");
                    return;
                }

                // Only the first ticket-type item is used. If the list has none, dGiftTicketCount
                // keeps its previous value instead of dropping to 0.
                foreach (var item in rsp.vUserCardItemCountLists)
                {
                    if (item.iItemType == (int)ZENTERIX.ECardPackItemType.ECPIT_TICKET)
                    {
                        // The 1000.0 literal forces floating-point division. For example, a count
                        // of 2500 gives 2.5, where integer division would give 2.
                        dGiftTicketCount = item.iItemCount / 1000.0;
                        break;
                    }
                }

                LoginService.LogInfo(string.Format("GiftTicketCount={0}", dGiftTicketCount));
            }
            catch (Exception e)
            {
                PersonLog.Error(e.Message);
            }
        }

        // 余额
        private void GetCardHyIconCount()
        {
            try
            {
                // The common block carries the uid, token and token type from UserId(false) as
                // strings. The local named rspData is the request payload, and its account type
                // must match the one the callback checks.
                SELNODEX.GetBalanceReq req = new SELNODEX.GetBalanceReq();
                SELNODEX.CommonRequest common = new SELNODEX.CommonRequest();
                common.uid = FXService.Instance.UserId(false).lUid.ToString();
                common.token = FXService.Instance.UserId(false).sToken;
                common.tokenType = FXService.Instance.UserId(false).iTokenType.ToString();
                SELNODEX.GetBalanceReqData rspData = new SELNODEX.GetBalanceReqData();
                rspData.accountType = "hyc";
                req.commonData = common;
                req.reqData = rspData;

                TafReq tafReq = new TafReq();
                tafReq.reqPack = WupHelper.MakeupPacket<SELNODEX.GetBalanceReq>(req, "hypayui", "coin_getBalance");
                tafReq.OnCallRsp += this.OnGetCardHyIconCountAction;

                NetService.Instance.Req(tafReq);
            }
            catch (Exception e)
            {
                PersonLog.Error(e.Message);
            }
        }

        //查询余额
        private void OnGetCardHyIconCountAction(TafRsp obj)
        {
            try
            {
                if (obj == null || obj.rspPack == null)
                {
                    PersonLog.Info("GetCardHyIconCountAction obj or obj.rspPack is null!");
                    return;
                }
                SELNODEX.GetBalanceRsp rsp;
                rsp = WupHelper.PacketToResp<SELNODEX.GetBalanceRsp>(obj.rspPack);
                // Succeeds only when the inner status string equals "success" exactly; any other
                // status leaves sHyCoinCount unchanged.
                if (rsp == null || rsp.rsp.status != "success")
                {
                    PersonLog.Info("rsp error!");
                    return;
                }

                SELNODEX.GetBalanceRspData c = rsp.rspData;
                // The balance is applied only when it is for the current uid and the requested
                // account type; mismatched data is dropped but still logged below.
                if (c.uid == FXService.Instance.UserId(false).lUid.ToString() && c.accountType=="hyc")
                {
                    sHyCoinCount = c.useableBalance;
                }

                PersonLog.Info("[PCV] data.uid=" + c.uid + "，data.accountType=" + c.accountType + "，data.useableBalance=" + c.useableBalance);
            }
            catch (Exception e)
            {
                PersonLog.Error(e.Message);
            }
        }

        /// <summary>
        /// Opens the modal safety-verification window from inside the delegate passed to
        /// Helper.InvokeOnUIAsync. bCross selects how the owner is set, and hwnd is a raw window
        /// handle used only in that cross case.
        /// </summary>
        public void ShowUserSafeVerifyWnd(bool bCross, long hwnd)
        {
            Helper.InvokeOnUIAsync(() =>
            {
                try
                {
                    // ShowDialog blocks until the window closes and the field is cleared
                    // afterwards, so a call made while the dialog is open does nothing.
                    if (safeVerifyWindow == null)
                    {
                        safeVerifyWindow = new UserSafeVerify.UserSafeVerifyWindow();

                        // Owner choice: without bCross the top window from FXService owns the
                        // dialog. With bCross a non-zero hwnd becomes the owner, and a zero hwnd
                        // falls back to the top window.
                        if (!bCross)
                        {
                            safeVerifyWindow.Owner = FXService.Instance.GetTopWnd();
                        }
                        else
                        {
                            if (hwnd != 0)
                            {
                                // WindowInteropHelper sets a Win32 handle as owner, which the WPF
                                // Owner property cannot take. It has to be set before ShowDialog
                                // to take effect.
                                new WindowInteropHelper(safeVerifyWindow).Owner = new IntPtr(hwnd);
                            }
                            else
                            {
                                safeVerifyWindow.Owner = FXService.Instance.GetTopWnd();
                            }
                        }
                        safeVerifyWindow.ShowDialog();
                        safeVerifyWindow = null;
                    }
                }
                catch (Exception e)
                {
                    // Clearing the field on failure lets a later call try to open the window again
                    // instead of being blocked by a stale reference.
                    safeVerifyWindow = null;
                    PersonLog.Error(e.Message);
                }
            });
        }


        // 上报个人卡片中的点击行为
        // 1. 用户头像区域
        // 2. 用户等级区域
        // 3. 用户贵族图标区域
        // 4. 用户财富值
        // 5. 用户余票
        // 6. 账号设置
        // 7. 退出登录
        public void ReportMyCardOption(string sth)
        {
            // The option value comes from the caller, one of the areas listed above. is_anchor is
            // "0" when MainVM reports an audience user and "1" otherwise.
            List<Tuple<string, string>> tags = new List<Tuple<string, string>>();
            tags.Add(new Tuple<string, string>("option", sth));
            tags.Add(new Tuple<string, string>("is_anchor", MainVM.Instance.bAudience ? "0" : "1"));

            // Sends the click event with the collected tags and fixed event, page and section
            // labels.
            WelriTo.ReportEventWithPropParam("click/mycard_option", "点击设置项", tags, "通用页面", "个人卡片");
        }
    }
}
