/*
 * Holds the signed-in user's title-bar data as bindable properties on one lazily created shared
 * instance. HandleLoginStateChange reads the login state and, when signed in, calls
 * CheckUpdateUserInfo. That method throttles repeat calls for the same uid and otherwise fires
 * four independent requests: profile, level and privilege page, card package and coin balance.
 * Each reply handler unpacks its own reply, checks for nulls and fills its properties; the profile
 * handler also chains a noble-info request. Commands for login and for the privilege purchase
 * page, a one-at-a-time verification dialog and click reporting complete the model.
 */
extern alias advertise;
using System;
using System.Collections.Generic;
using BelvaTra.UI;
using BelvaTra;
using BelvaTra.Net;
using Wup;
using Wup.Jce;
using BelvaTra.MsgBus;
using System.Windows;
using System.Windows.Input;
using BelvaTra.WebViewProxy;
using BelvaTra.UI.Converter;
using System.Reflection;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Net.Http;
using ZENTERIX;
using System.Windows.Interop;
using System.Text.Json;
using VelreNex;
using VelreNex.WelriVo;
using BelvaTra.Login;

using CommonOpenH5Url = advertise::VelreNex.WelriVo.CommonOpenH5Url;
namespace Zenterix.Person.Module.Title
{
    public class TitleVM : ViewModelBase
    {
        /// <summary>
        /// Lazy&lt;T&gt; builds the shared instance on the first read of Instance, and by default
        /// only one thread runs the factory.
        /// </summary>
        private static readonly Lazy<TitleVM> LazeVm
        = new Lazy<TitleVM>(() => { return new TitleVM(); });

        internal static TitleVM Instance { get { return TitleVM.LazeVm.Value; } }

        private bool _bIsAnchor = false;
        private bool _bIsLogined = false;
        public bool bIsAnchor
        {
            get { return _bIsAnchor; }
            set { this.Set<bool>("bIsAnchor", ref _bIsAnchor, value); }
        }

        public bool bIsLogined
        {
            get { return _bIsLogined; }
            set { this.Set<bool>("bIsLogined", ref _bIsLogined, value); }
        }

        private string _sUserIcon = "";
        public string sUserIcon
        {
            get { return _sUserIcon; }
            set { this.Set<string>("sUserIcon", ref _sUserIcon, value); }
        }

        private string _sUserName = "";
        public string sUserName
        {
            get { return _sUserName; }
            set { this.Set<string>("sUserName", ref _sUserName, value); }
        }
        /// <summary>
        /// Starts as the man value until a profile reply replaces it with the server's gender code.
        /// </summary>
        private int _iUserGender = (int)EUserGenderType.GENDER_MAN;
        public int iUserGender
        {
            get { return _iUserGender; }
            set { this.Set<int>("iUserGender", ref _iUserGender, value); }
        }

        private bool _bNoShowGenderIcon = false;
        public bool NoShowGenderIcon
        {
            get { return _bNoShowGenderIcon; }
            set { this.Set<bool>("NoShowGenderIcon", ref _bNoShowGenderIcon, value); }
        }

        private string _sUserSign = "";
        public string sUserSign
        {
            get { return _sUserSign; }
            set { this.Set<string>("sUserSign", ref _sUserSign, value); }
        }

        private long _goldBeanCount = 0;
        public long GoldBeanCount
        {
            get { return _goldBeanCount; }
            set { this.Set<long>("GoldBeanCount", ref _goldBeanCount, value); }
        }

        /// <summary>
        /// Kept as the string the balance reply carries, so it is shown as received rather than
        /// formatted here.
        /// </summary>
        private string _shyIconCount = "0.00";                              // 平台币
        public string shyIconCount
        {
            get { return _shyIconCount; }
            set { this.Set<string>("shyIconCount", ref _shyIconCount, value); }
        }

        /// <summary>
        /// Holds the ticket count after OnGetCardPackageAction divides the raw item count by 1000.
        /// </summary>
        private double _giftTicketCount = 0.0;
        public double GiftTicketCount
        {
            get { return _giftTicketCount; }
            set { this.Set<double>("GiftTicketCount", ref _giftTicketCount, value); }
        }

        private long _silverBeanCount = 0;
        public long SilverBeanCount
        {
            get { return _silverBeanCount; }
            set { this.Set<long>("SilverBeanCount", ref _silverBeanCount, value); }
        }

        private PrivilegeUserBaseInfo _userLevelInfo = null;
        public PrivilegeUserBaseInfo UserLevelInfo
        {
            get { return _userLevelInfo; }
            set { this.Set<PrivilegeUserBaseInfo>("UserLevelInfo", ref _userLevelInfo, value); }
        }
        private UserLevelExpPrivilege _userLevelPrivilege = null;
        /// <summary>
        /// Stays null until a level reply arrives; BuyAccelerateCommand reads its URL.
        /// </summary>
        public UserLevelExpPrivilege UserLevelPrivilege
        {
            get { return _userLevelPrivilege; }
            set { this.Set<UserLevelExpPrivilege>("UserLevelPrivilege", ref _userLevelPrivilege, value); }
        }
        private int _iUserLevel = 1;
        public int iUserLevel
        {
            get { return _iUserLevel; }
            set { this.Set<int>("iUserLevel", ref _iUserLevel, value); }
        }
        /// <summary>
        /// Experience still needed: the next-level threshold minus the current level's experience.
        /// </summary>
        private long _needExpToLevelUp = 0;
        public long NeedExpToLevelUp
        {
            get { return _needExpToLevelUp; }
            set { this.Set<long>("NeedExpToLevelUp", ref _needExpToLevelUp, value); }
        }

        private int _iNoble = 0;
        public int iNoble
        {
            get { return _iNoble; }
            set { this.Set<int>("iNoble", ref _iNoble, value); }
        }

        /// <summary>
        /// Raw noble status from the reply; bShowNobleIcon is derived from it.
        /// </summary>
        private int UserNobleState { get; set; } = 1;
        public string sNobleName { get; set; }

        private bool _bShowNobleIcon = false;
        public bool bShowNobleIcon
        {
            get { return _bShowNobleIcon; }
            set { this.Set<bool>("bShowNobleIcon", ref _bShowNobleIcon, value); }
        }
        public bool bEnterPopup = false;
        public bool bEnterAvatarBtn = false;
        public bool bAnchorLiving = false;
        public Action ActHidePersonWnd;

        public Action<bool> MyInfoActGrayFilter { get; set; }

        /// <summary>
        /// Last value passed to InitMyInfoActGrayFilter, kept so code that subscribes to
        /// MyInfoActGrayFilter later can still read the result.
        /// </summary>
        public bool MyInfoActGrayFilterResult = false;
        public void InitMyInfoActGrayFilter(bool result)
        {
            MyInfoActGrayFilterResult = result;
            MyInfoActGrayFilter?.Invoke(result);
        }

        /// <summary>
        /// Throttle state for CheckUpdateUserInfo: the uid last requested and the tick count when
        /// its requests were sent.
        /// </summary>
        private long lLastUid = 0;
        private long lLastUpdateTimeTick = 0;

        /// <summary>
        /// The constructor is public as well, so an instance created with it is separate from the
        /// shared Instance.
        /// </summary>
        public TitleVM()
        { }

        #region method
        public void HandleLoginStateChange()
        {
            try
            {
                FXService fxService = BelvaTra.FXService.Instance;
                // bIsLogined mirrors the service's flag before any request goes out, so bindings
                // update first.
                bIsLogined = fxService.bLogined;
                if(bIsLogined)
                    CheckUpdateUserInfo(fxService.lUid);
                else
                {
                    // Resetting lLastUid to 0 on logout lets the next login pass the throttle in
                    // CheckUpdateUserInfo and refetch, even for the same uid within 10 seconds.
                    sUserIcon = "";
                    lLastUid = 0;
                }
            }
            catch (System.Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        public void CheckUpdateUserInfo(long lUid)
        {
            try
            {
                // DateTime ticks are 100 ns, so 100000000 ticks is 10 seconds; a call for the same
                // uid within that window returns without sending. Example: last update at tick T,
                // a call at T+50000000 (5 s) returns, one at T+120000000 (12 s) refetches.
                if(lUid == lLastUid)
                {
                    // 上次有请求并且在时间间隔内，直接返回
                    if (DateTime.Now.Ticks - lLastUpdateTimeTick < 100000000)
                        return;
                }

                // The uid and time are recorded before sending, so the throttle counts from the
                // request, not from any reply. Each request method catches its own exceptions, so
                // one failing to send does not stop the others.
                lLastUid = lUid;
                lLastUpdateTimeTick = DateTime.Now.Ticks;
                GetUserProfileAsync();
                GetUserLevelInfoAsync();
                GetCardPackageAsync();
                GetCardHyIconCount();
            }
            catch(System.Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void GetUserProfileAsync()
        {
            try
            {
                GetUserProfileReq tReq = new GetUserProfileReq();
                tReq.tId = FXService.Instance.UserId();
                tReq.lUid = FXService.Instance.lUid;

                TafReq req = new TafReq();
                req.reqPack = WupHelper.MakeupPacket(tReq
                    , "huyauserui", "getUserProfile");
                // The request is kept as reqContext so the reply handler can compare the uid it
                // was sent for with the current one.
                req.reqContext = tReq;
                req.OnCallRsp += OnGetUserProfileAction;
                NetService.Instance.Req(req);

                BelvaTra.Login.LoginService.LogInfo($"req user profile: uid={tReq.lUid}");
            }
            catch (System.Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void OnGetUserProfileAction(TafRsp obj)
        {
            try
            {
                if (obj == null || obj.retCode != 0 || obj.rspPack == null)
                {
                    string msg = "user profile rsp is null! ";
                    if (obj != null)
                        msg = $"user profile rsp parm error! , retCode:{obj.retCode}";
                    BelvaTra.Login.LoginService.LogError(msg);
                    return;
                }

                GetUserProfileRsp tRsp;
                // Drops a reply whose request uid no longer matches the signed-in uid, for example
                // after switching accounts while the request was in flight.
                if ((obj.reqContext as GetUserProfileReq).lUid != FXService.Instance.lUid) // 防呆
                    return;

                tRsp = WupHelper.PacketToResp<GetUserProfileRsp>(obj.rspPack);
                if (tRsp == null || tRsp.tUserProfile == null || tRsp.tUserProfile.tUserBase == null)
                { BelvaTra.Login.LoginService.LogError("rsp error!"); return; }
                sUserName = tRsp.tUserProfile.tUserBase.sNickName; //昵称
                int gen = tRsp.tUserProfile.tUserBase.iGender;
                iUserGender = gen;
                // True only when the code equals either the woman or the man value; any other
                // gender code gives false.
                NoShowGenderIcon = ((gen == (int)EUserGenderType.GENDER_WOMAN || gen == (int)EUserGenderType.GENDER_MAN));
                sUserIcon = tRsp.tUserProfile.tUserBase.sAvatarUrl;  //头像
                sUserSign = tRsp.tUserProfile.tUserBase.sSign; //个性签名

                //新增个人贵族信息
                GetNobleInfoAsync();

                BelvaTra.Login.LoginService.LogInfo($"UserName={sUserName}, UserGender={iUserGender}, UserIcon={sUserIcon}");
            }
            catch (System.Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void GetUserLevelInfoAsync()
        {
            try
            {
                GetUserLevelPrivilegePageReq tReq = new GetUserLevelPrivilegePageReq();
                tReq.tId = FXService.Instance.UserId();
                tReq.vType = new List<int> { (int)EModuleType.EM_USER_LEVEL_EXP_PRIVI_WITH_EXTINFO };

                TafReq req = new TafReq();
                req.reqPack = WupHelper.MakeupPacket(tReq,
                    "wupui", "getUserLevelPrivilegePage");
                req.OnCallRsp += OnGetUserLevelInfoAction;
                NetService.Instance.Req(req);

                BelvaTra.Login.LoginService.LogInfo($"Req Is Sended: Uid={tReq.tId.lUid}, TokenType={tReq.tId.iTokenType}");
            }
            catch (System.Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void OnGetUserLevelInfoAction(TafRsp obj)
        {
            try
            {
                // Unlike the profile handler, a non-zero retCode alone does not reject this reply;
                // only a missing reply or packet does.
                if(obj == null || obj.rspPack == null)
                {
                    string msg = "user levelinfo rsp is null! ";
                    if (obj != null)
                        msg = $"user levelinfo rsp parm error! , retCode:{obj.retCode}";
                    BelvaTra.Login.LoginService.LogError(msg);
                    return;
                }

                GetUserLevelPrivilegePageRsp tRsp = WupHelper.PacketToResp<GetUserLevelPrivilegePageRsp>(obj.rspPack);
                if (tRsp == null || tRsp.tUserInfo == null || tRsp.tExpPriv == null)
                { BelvaTra.Login.LoginService.LogError("rsp error!"); return; }
                UserLevelInfo = tRsp.tUserInfo;
                iUserLevel = UserLevelInfo.iLevel;
                // Example: lLevelExp 3200 and lNextLevelExp 5000 give NeedExpToLevelUp 1800.
                NeedExpToLevelUp = (UserLevelInfo.lNextLevelExp - UserLevelInfo.lLevelExp);
                // The new level is also posted on the message bus, so listeners outside the
                // bindings receive it.
                MsgService.PostMsg(new VelreNex.WelriVo.UserLevel() { iLevel = iUserLevel });

                UserLevelPrivilege = tRsp.tExpPriv;

                BelvaTra.Login.LoginService.LogInfo($"user level:{iUserLevel}, UserLevelPrivilege.iIsEnabled: {UserLevelPrivilege.iIsEnabled}, UserLevelPrivilege.lRemainTime： {UserLevelPrivilege.lRemainTime}");
            }
            catch (System.Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void GetNobleInfoAsync()
        {
            try
            {
                NobleInfoReq tWupReq = new NobleInfoReq();
                tWupReq.tUserId = FXService.Instance.UserId(true);
                tWupReq.lUid = tWupReq.tUserId.lUid;
                TafReq req = new TafReq();
                req.reqPack = WupHelper.MakeupPacket(tWupReq, "NobleServer", "GetNobleInfo");
                req.OnCallRsp += OnGetNobleInfoAction;

                NetService.Instance.Req(req);
            }
            catch (System.Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void OnGetNobleInfoAction(TafRsp obj)
        {
            try
            {
                if (obj == null || obj.rspPack == null)
                {
                    string msg = "noble info rsp is null! ";
                    if (obj != null)
                        msg = $"noble info rsp parm error! , retCode:{obj.retCode}";
                    BelvaTra.Login.LoginService.LogError(msg);
                    return;
                }

                NobleInfoRsp tRsp = WupHelper.PacketToResp<NobleInfoRsp>(obj.rspPack);

                if (tRsp == null || tRsp.tInfo == null)
                { BelvaTra.Login.LoginService.LogError("rsp error!"); return; }

                // When the reply has no level attributes, -1 is passed as the attribute type to
                // the local level conversion.
                int iAttrType = tRsp.tInfo.tLevelAttr != null ? tRsp.tInfo.tLevelAttr.iAttrType : -1;
                iNoble = ConverterService.Instance.GetLocalNobleLevel(tRsp.tInfo.iNobleLevel, iAttrType);
                UserNobleState = tRsp.tInfo.iNobleStatus;
                sNobleName = tRsp.tInfo.sNobleName;
                //激活状态和过期状态均显示，修改为仅激活状态显示
                bShowNobleIcon = (UserNobleState == (int)ENobleStatus.ACTIVATE
                    || UserNobleState == (int)ENobleStatus.UNREAL_ACTIVATE);

                BelvaTra.Login.LoginService.LogInfo($"local noble level:{iNoble}, bShowNobleIcon:{bShowNobleIcon}");
            }
            catch (System.Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void GetCardPackageAsync()
        {
            try
            {
                GetUserCardPackageReq tReq = new GetUserCardPackageReq();
                tReq.tId = BelvaTra.FXService.Instance.UserId();
                tReq.eTempleteType = (int)ECardPackTempleteType.CARD_PACK_TEMPLETE_MOBILE;
                tReq.eSource = (int)EUserCardSource.USER_CARD_SRC_KIWIMAINPER;
                TafReq req = new TafReq();
                req.reqPack = WupHelper.MakeupPacket(tReq,
                        "liveui", "getUserCardPackage");

                req.OnCallRsp += OnGetCardPackageAction;
                NetService.Instance.Req(req);
            }
            catch (System.Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void OnGetCardPackageAction(TafRsp obj)
        {
            try
            {
                if(obj == null || obj.rspPack == null)
                {
                    string msg = "card package rsp is null! ";
                    if (obj != null)
                        msg = $"card package rsp parm error! , retCode:{obj.retCode}";
                    BelvaTra.Login.LoginService.LogError(msg);
                    return;
                }

                GetUserCardPackageResp tRsp = WupHelper.PacketToResp<GetUserCardPackageResp>(obj.rspPack);
                if (tRsp == null || tRsp.vUserCardItemCountLists == null)
                { BelvaTra.Login.LoginService.LogError("rsp error!"); return; }

                // Each known item type maps to one property and unlisted types are skipped. A type
                // listed twice keeps its last count, and a type absent from the list leaves its
                // earlier value in place.
                foreach (CardItemCountInfo item in tRsp.vUserCardItemCountLists)
                {
                    if (item.iItemType == (int)(EGiftItemType.EGIFT_ITEM_YELLOW_DIAMOND))
                    {
                        GoldBeanCount = item.iItemCount;
                    }
                    else if ((long)item.iItemType == (long)EGiftItemType.EGIFT_ITEM_GIFT_TICKET)   // 20211210 礼物券显示400格式
                    {
                        // Dividing by 1000.0 keeps the fraction: a raw count of 400000 becomes
                        // 400.0, and 1500 becomes 1.5.
                        GiftTicketCount = item.iItemCount / 1000.0;  //礼物券显示成1/1000
                    }
                    else if (item.iItemType == (int)EGiftItemType.EGIFT_ITEM_YELLOW_BEAN)
                    {
                        SilverBeanCount = item.iItemCount;
                    }                    
                }

                BelvaTra.Login.LoginService.LogInfo($"GoldBeanCount={GoldBeanCount},GiftTicketCount={GiftTicketCount},SilverBeanCount={SilverBeanCount}");
            }
            catch (System.Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        //查询平台币余额
        private void GetCardHyIconCount()
        {
            try
            {
                SELNODEX.GetBalanceReq tReq = new SELNODEX.GetBalanceReq();
                tReq.commonData = new SELNODEX.CommonRequest();
                // The uid, token and token type are all taken from the current user id and sent as
                // strings in the common request block.
                tReq.commonData.uid = FXService.Instance.UserId().lUid.ToString();
                tReq.commonData.token = FXService.Instance.UserId().sToken;
                tReq.commonData.tokenType = FXService.Instance.UserId().iTokenType.ToString();

                tReq.reqData = new SELNODEX.GetBalanceReqData();
                tReq.reqData.accountType = "hyc";
                TafReq req = new TafReq();
                req.reqPack = WupHelper.MakeupPacket(tReq, "hypayui", "coin_getBalance");
                req.OnCallRsp += OnGetCardHyIconCountAction;
                NetService.Instance.Req(req);
            }
            catch (System.Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
        
        private void OnGetCardHyIconCountAction(TafRsp obj)
        {
            try
            {
                if (obj == null || obj.rspPack == null)
                {
                    LogHelper.LogInfo($"GetCardHyIconCountAction obj or obj.rspPack is null!");
                    return;
                }

                SELNODEX.GetBalanceRsp tRsp = WupHelper.PacketToResp<SELNODEX.GetBalanceRsp>(obj.rspPack);
                // The status must equal the string "success"; any other status, or a reply that
                // fails to unpack, leaves the balance unchanged.
                if (tRsp == null || tRsp.rsp.status != "success")
                {
                    LogHelper.LogInfo("rsp error!");
                    return;
                }
                SELNODEX.GetBalanceRspData data = tRsp.rspData;
                // The balance is applied only when the reply's uid matches the current user and
                // its account type matches the one requested, so a reply for a previous account is
                // ignored.
                if (data.uid == FXService.Instance.UserId().lUid.ToString() && data.accountType == "hyc")
                {
                    shyIconCount = data.useableBalance;
                }
                LogHelper.LogInfo("[KMT] data.uid="+data.uid + "，data.accountType="+ data.accountType + "，data.useableBalance="+data.useableBalance);
            }
            catch (System.Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
        #endregion

        #region ICommand

        /// <summary>
        /// A new command is built on every read. When signed in, a click only sends the
        /// top-navigation report; otherwise it starts login owned by the top window.
        /// </summary>
        public DelegateCommand LoginCommand
        {
            get
            {
                return new DelegateCommand((obj) =>
                {
                    try
                    {
                        // 上报:点击顶部导航栏（我的）
                        if (bIsLogined)
                        {
                            List<Tuple<string, string>> tuplelist = new List<Tuple<string, string>>(){
                                                      new Tuple<string, string>("navi_name", "我的")
                                                      };
                            BelvaTra.Report.WelriTo.ReportEventWithPropParam("click/topnavi", "点击顶部导航栏", tuplelist, "通用页面", "顶部导航");


                            return;
                        }

                        BelvaTra.Login.LoginService.Instance.Login(FXService.Instance.GetTopWnd());
                    }
                    catch(System.Exception ex)
                    {
                        LogHelper.LogError(ex.Message);
                    }
                });
            }
        }

        private UserSafeVerifyWindow safeVerifyWindow = null;
        /// <summary>
        /// Shows the verification dialog modally on the UI thread. When bcross is set and hwnd is
        /// non-zero, that native handle becomes the owner through WindowInteropHelper; in every
        /// other case the app's top window owns it.
        /// </summary>
        public void OnShowUserSafeVerifyWnd(bool bcross, long hwnd)
        {
            Helper.InvokeOnUIAsync(() =>
            {
                try
                {
                    // ShowDialog blocks until the dialog closes, and the field is cleared only
                    // afterwards, so a second call in the meantime finds it non-null and shows
                    // nothing.
                    if (safeVerifyWindow == null)
                    {
                        safeVerifyWindow = new UserSafeVerifyWindow();
                        if (!bcross)
                        {
                            safeVerifyWindow.Owner = BelvaTra.FXService.Instance.GetTopWnd();
                        }
                        else
                        {
                            if (hwnd != 0)
                            {
                                new WindowInteropHelper(safeVerifyWindow).Owner = (IntPtr)hwnd;
                            }
                            else
                            {
                                safeVerifyWindow.Owner = BelvaTra.FXService.Instance.GetTopWnd();
                            }
                        }
                        safeVerifyWindow.ShowDialog();
                        safeVerifyWindow = null;
                    }
                }
                catch (System.Exception ex)
                {
                    // The field is cleared on failure too, so a later call can open a new dialog.
                    safeVerifyWindow = null;
                    LogHelper.LogError(ex.Message);
                }
            });
        }

        public DelegateCommand BuyAccelerateCommand
        {
            get
            {
                return new DelegateCommand((obj) =>
                {
                    try
                    {
                        // UserLevelPrivilege is null until the level reply arrives; reading it
                        // then throws, the catch below swallows the exception, and the click does
                        // nothing.
                        string sUrl = UserLevelPrivilege.sEnableUrl;
                        if(!string.IsNullOrWhiteSpace(sUrl))
                        {
                            // Posts a request to open the URL as an H5 page 370 wide and 150 high
                            // with the token flag set; nothing is posted for an empty or blank
                            // URL.
                            MsgService.PostMsg(new CommonOpenH5Url()
                            {
                                sUrl = sUrl,
                                sId = "accelerate",
                                bGlobal = true, bOpen = true, bReOpen = false,
                                iHeight = 150, iWidth = 370, bUseToken = true
                            });
                        }
                    }
                    catch { } // 忽略非关键环节异常
                });
            }
        }
        #endregion

        #region 埋点上报
        /// <summary>
        /// Reports a personal-card option click with the option text and an is_anchor value of "1"
        /// or "0". That flag is read from the shared Instance, not from this object.
        /// </summary>
        public void ReportMyCardOption(string sth)
        {
            List<Tuple<string, string>> tuplelist = new List<Tuple<string, string>>(){
                          new Tuple<string, string>("option", sth),
                          new Tuple<string, string>("is_anchor", TitleVM.Instance.bIsAnchor == true ? "1" : "0")
                          };
            BelvaTra.Report.WelriTo.ReportEventWithPropParam("click/mycard_option", "点击设置项", tuplelist, "通用页面", "个人卡片");
        }
        #endregion
    }
}
