/*
 * Holds the signed-in user's profile, balances and noble status for the login title area and
 * shares them with the rest of the app. The constructor subscribes to LoginServer's login notices,
 * answers UserInfoReq and NobleInfoReq on the message bus from current field values, and gives
 * CenterInfo a delegate that returns the user name. A login success sends profile, level and
 * card-package requests. A profile reply that matches the current uid fills the name and avatar,
 * then sends a noble request whose reply posts a UserInfoNotice. Logout resets profile, balance
 * and noble fields on the UI thread and posts a notice with the cleared values.
 */
using System;
using System.Windows.Media.Imaging;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using Zenterix.MessageBus;
using Zenterix.MessageBus.CmdLog;
using Zenterix.MessageBus.CmdLogin;
using Zenterix.MessageBus.CmdNet;
using ZENTERIX;
using Zenterix.Login.Model;
using ZallaNo;
using Wup;
using Zenterix.Converter.Utility;
using System.Windows;

namespace Zenterix.Login.ViewModel
{
    public class LoginTitleViewModel : ViewModelBase
    {
        private static LoginTitleViewModel _instance = null;
        private static readonly object LockInstance = new object();
        /// <summary>
        /// Creates the shared instance on first call. The second null check inside the lock stops
        /// two threads racing on first use from both constructing one. Every constructed instance,
        /// including one built through the public constructor, registers its own bus handlers and
        /// login subscription.
        /// </summary>
        public static LoginTitleViewModel Instance()
        {
            if (_instance == null)
            {
                lock (LockInstance)
                {
                    if (_instance == null)
                        _instance = new LoginTitleViewModel();
                }
            }
            return _instance;
        }     

        private bool _bLoginBtnHover = false;
        private bool _bLoginWinHover = false;
        private bool _bLoginWinFocus = false;
        private bool _bLogin = false;
        /// <summary>
        /// Default avatar as a pack URI. The same literal is restored on logout and used when a
        /// profile's avatar URL is not a well-formed absolute URI, so all three must change
        /// together.
        /// </summary>
        private string _sUserIcon = "pack://application:,,,/Zenterix.Login;Component/Resources/bigheader.png";
        private string _sUserName = "";
        private string _sPresenterName = "";
        /// <summary>
        /// Gender starts at 1, and logout puts it back to 1.
        /// </summary>
        private int _userGender = 1;
        private string _sUserSign = "";
        private long _goldBeanCount = 0;
        private long _silverBeanCount = 0;
        private long _goldTicketCount = 0;
        /// <summary>
        /// Stays null until the first level reply; the UserInfoReq handler checks for null before
        /// reading the level.
        /// </summary>
        private GetUserLevelInfoRsp _userLevelInfo = null;
        private long _needExpToLevelUp = 0;
        private ZENTERIX.NobleLevelInfo _tNobleLevel = new ZENTERIX.NobleLevelInfo();
        private BitmapImage _UserAvatarImg = null;
        private bool _bShowNobleIcon = false;
        /// <summary>
        /// Private and assigned without Set, so no change notification is raised. It is read only
        /// when building bus replies and notices and when computing bShowNobleIcon.
        /// </summary>
        private int UserNobleState { get; set; } = (int)EUserNobleStatus.NOBLE_ST_DEFAULT;
        
        public LoginTitleViewModel()
        {
            try
            {
                // Only the success and logout notice types are acted on; any other LoginNotice
                // type is ignored.
                LoginServer.Instance().LoginAction += new Action<LoginNotice>(cmd =>
                {
                    if (cmd.LoginType == LoginNotice.LoginNoticeType.kLoginTypeSuccessed)
                    {
                        OnEventLoginSucceed();
                    }
                    else if (cmd.LoginType == LoginNotice.LoginNoticeType.kLoginTypeOut)
                    {
                        OnEventLoginOut();
                    }
                });

                // Replies synchronously from whatever the fields hold when asked. Before a profile
                // reply arrives, the caller gets an empty nick, the default icon and an unset
                // level. The level is copied only when the level reply, its profile and its base
                // are all present.
                CommImpl.Impl.Register(typeof(UserInfoReq), o =>
                {
                    UserInfoReq cmd = o as UserInfoReq;
                    if (cmd != null)
                    {
                        UserInfoRsp rsp = new UserInfoRsp();
                        rsp.UserNick = sUserName;
                        GetUserLevelInfoRsp userLevelInfo = UserLevelInfo;
                        if (userLevelInfo != null && userLevelInfo.tUserProfile != null && userLevelInfo.tUserProfile.tUserBase != null)
                        {
                            rsp.UserLevel = userLevelInfo.tUserProfile.tUserBase.iUserLevel;
                        }
                        rsp.PresenterNick = sPresenterName;
                        if (tNobleLevel != null)
                        {
                            rsp.NobleLevel = tNobleLevel.iNobleLevel;
                            rsp.iNobleLevelAttrType = tNobleLevel.iAttrType;
                        }
                        rsp.NobleState = UserNobleState;
                        rsp.HeaderUrl = sUserIcon;
                        cmd.act?.Invoke(rsp);
                    }
                });
                // Same pattern for noble data. Level and attribute type come from tNobleLevel and
                // status from UserNobleState, which is NOBLE_ST_DEFAULT until a noble reply and
                // again after logout.
                CommImpl.Impl.Register(typeof(Zenterix.MessageBus.CmdLogin.NobleInfoReq), o =>
                {
                    Zenterix.MessageBus.CmdLogin.NobleInfoReq cmd = o as Zenterix.MessageBus.CmdLogin.NobleInfoReq;
                    if (cmd != null)
                    {
                        Zenterix.MessageBus.CmdLogin.NobleInfoRsp rsp = new Zenterix.MessageBus.CmdLogin.NobleInfoRsp();
                        if (tNobleLevel != null)
                        {
                            rsp.nobleLevel = tNobleLevel.iNobleLevel;
                            rsp.iNobleLevelAttrType = tNobleLevel.iAttrType;
                        }
                        rsp.nobleStatus = UserNobleState;
                        cmd.act?.Invoke(rsp);
                    }
                });
                // The delegate reads sUserName at each call, so CenterInfo sees later changes
                // without being told.
                global::MsgBus.CenterInfo.Instance().FuncGetUserName = () => {
                    return GetUserName();
                };

            }
            catch (Exception)
            {
            }
        }

        private string GetUserName()
        {
            return sUserName;
        }

        public bool bLoginBtnHover
        {
            get { return _bLoginBtnHover; }
            // MvvmLight's Set raises PropertyChanged only when the new value differs from the
            // stored one. The same holds for every property below that uses Set.
            set { Set<bool>("bLoginBtnHover", ref _bLoginBtnHover, value); }
        }

        public bool bLoginWinHover
        {
            get { return _bLoginWinHover; }
            set { Set<bool>("bLoginWinHover", ref _bLoginWinHover, value); }
        }

        public bool bLoginWinFocus
        {
            get { return _bLoginWinFocus; }
            // Assigned directly without Set, so bindings are not notified when the focus state
            // changes.
            set { _bLoginWinFocus = value; }
        }

        public bool bLogin
        {
            get { return _bLogin; }
            set { Set<bool>("bLogin", ref _bLogin, value); }
        }

        public string sUserIcon
        {
            get { return _sUserIcon; }
            set { Set<string>("sUserIcon", ref _sUserIcon, value); }
        }

        public string sUserName
        {
            get { return _sUserName; }
            set { Set<string>("sUserName", ref _sUserName, value); }
        }

        public string sPresenterName
        {
            get { return _sPresenterName; }
            set { Set<string>("sPresenterName", ref _sPresenterName, value); }
        }

        public int UserGender
        {
            get { return _userGender; }
            set { Set<int>("UserGender", ref _userGender, value); }
        }

        public string sUserSign
        {
            get { return _sUserSign; }
            set { Set<string>("sUserSign", ref _sUserSign, value); }
        }

        public long GoldBeanCount
        {
            get { return _goldBeanCount; }
            set { Set<long>("GoldBeanCount", ref _goldBeanCount, value); }
        }

        public long GoldTicketCount
        {
            get { return _goldTicketCount; }
            set { Set<long>("GoldTicketCount", ref _goldTicketCount, value); }
        }

        public long SilverBeanCount
        {
            get { return _silverBeanCount; }
            set { Set<long>("SilverBeanCount", ref _silverBeanCount, value); }
        }

        public GetUserLevelInfoRsp UserLevelInfo
        {
            get { return _userLevelInfo; }
            set { Set<GetUserLevelInfoRsp>("UserLevelInfo", ref _userLevelInfo, value); }
        }

        public long NeedExpToLevelUp
        {
            get { return _needExpToLevelUp; }
            set { Set<long>("NeedExpToLevelUp", ref _needExpToLevelUp, value); }
        }

        public ZENTERIX.NobleLevelInfo tNobleLevel
        {
            get { return _tNobleLevel; }
            set { Set<ZENTERIX.NobleLevelInfo>("tNobleLevel", ref _tNobleLevel, value); }
        }

        public BitmapImage UserAvatarImg
        {
            get { return _UserAvatarImg; }
            set { Set<BitmapImage>("UserAvatarImg", ref _UserAvatarImg, value); }
        }

        public bool bShowNobleIcon
        {
            get { return _bShowNobleIcon; }
            set { Set<bool>("bShowNobleIcon", ref _bShowNobleIcon, value); }
        }

        private void OnEventLoginOut()
        {
            try
            {
                // The reset goes through CheckBeginInvokeOnUI, which runs it at once on the UI
                // thread and otherwise queues it there, because these properties are bound to the
                // view.
                DispatcherHelper.CheckBeginInvokeOnUI(new System.Action(() =>
                {
                    try
                    { 
                        bLogin = false;
                        GoldBeanCount = 0;
                        GoldTicketCount = 0;
                        SilverBeanCount = 0;
                        sUserIcon = "pack://application:,,,/Zenterix.Login;Component/Resources/bigheader.png";
                        UserAvatarImg = null;
                        sUserName = "";
                        sPresenterName = "";
                        UserGender = 1;
                        sUserSign = "";
                        UserNobleState = (int)EUserNobleStatus.NOBLE_ST_DEFAULT;
                        tNobleLevel = new ZENTERIX.NobleLevelInfo();
                        bShowNobleIcon = false;

                        // Built after the reset so listeners receive the cleared name and noble
                        // values. Unlike the notice posted after a noble reply, HeaderUrl is not
                        // set here.
                        UserInfoNotice cmdUserInfo = new UserInfoNotice();
                        cmdUserInfo.UserNick = sUserName;
                        cmdUserInfo.PresenterNick = sPresenterName;
                        cmdUserInfo.NobleLevel = this.tNobleLevel.iNobleLevel;
                        cmdUserInfo.iNobleLevelAttrType = this.tNobleLevel.iAttrType;
                        cmdUserInfo.NobleState = UserNobleState;
                        CommImpl.Impl.PostMessage(cmdUserInfo);
                    }
                    catch(Exception)
                    {
                    }
                }));
            }
            catch
            { }
        }

        private void OnEventLoginSucceed()
        {
            try
            {
                // bLogin is set on the thread that raised the login notice, not dispatched to the
                // UI thread as the logout reset is.
                bLogin = true;
                UpdateUserInfo();
            }
            catch
            {

            }
        }

        /// <summary>
        /// Public, so it can be called again to refresh. It copies LoginServer's current uid and
        /// third-party details into a GetUserInfoParam, then fires three independent requests whose
        /// replies may arrive in any order.
        /// </summary>
        public void UpdateUserInfo()
        {
            try
            {
                GetUserInfoParam userInfoParam = new GetUserInfoParam();
                userInfoParam.LoginType = LoginServer.Instance().sLoginType;
                // HandleUserProfileResult compares against the same long cast of lUid, so a reply
                // to this request passes that check while the user stays logged in.
                userInfoParam.Uid = (long)LoginServer.Instance().lUid;
                userInfoParam.ThirdNick = LoginServer.Instance().sThirdNickName;
                userInfoParam.ThirdGender = LoginServer.Instance().sThirdGender;
                userInfoParam.ThirdLogo = LoginServer.Instance().sThirdLogoUrl;

                GetElriliaUserInfo(userInfoParam);                
                GetUserLevelInfoAsync();
                GetCardPackageAsync();
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Builds a getUserProfile request for param.Uid. The request is identified by the
        /// logged-in uid, a fresh token pair, and the UA string and machine id from loginProxy. A
        /// null param sends nothing.
        /// </summary>
        private void GetElriliaUserInfo(GetUserInfoParam param)
        {
            try
            {
                if (param == null)
                {
                    return;
                }
                TokenPair tp = LoginServer.Instance().GetOTP();
                GetUserProfileReq req = new GetUserProfileReq();
                req.tId = new ZENTERIX.UserId();
                req.tId.lUid = LoginServer.Instance().lUid;
                req.tId.sToken = tp.sToken;
                req.tId.sZenteRixUA = NetImpl.Impl.loginProxy.LoginArgs.sZenterixUA;
                req.tId.iTokenType = tp.TokenType;
                req.tId.sGuid = NetImpl.Impl.loginProxy.MachineId;
                req.lUid = param.Uid;
                TafReq cmdReq = new TafReq();
                cmdReq.Pack = WupHelper.MakeupPacket<GetUserProfileReq>(req, "huyauserui", "getUserProfile");
                // The reply handler needs this object back as its param argument to verify the
                // reply's uid; without it the reply is dropped.
                cmdReq.TempObj = param;
                // act3 matches this handler's packet, carried-object and code signature. The
                // level, noble and card handlers subscribe to act, which passes only the packet.
                cmdReq.act3 += OnGetUserProfileAction;

                NetImpl.Impl.NetRequest(cmdReq);

                TafLog cmdlog = new TafLog(string.Format("Req Is Sended: Uid={0}, TokenType={1}", req.lUid, req.tId.iTokenType), false);
                CommImpl.Impl.PostMessage(cmdlog);
            }
            catch (Exception e)
            {
                TafLog cmdlog = new TafLog(e.Message.ToString(), true);
                CommImpl.Impl.PostMessage(cmdlog);
            }
        }
        
        private void OnGetUserProfileAction(UniPacket pack, object param, int iCode)
        {
            try
            {
                // A missing packet or carried object ends here without logging.
                if ((pack == null) || (param == null))
                {
                    return;
                }
                // If param is not a GetUserInfoParam, cmd is null and HandleUserProfileResult
                // returns at its first check.
                GetUserInfoParam cmd = param as GetUserInfoParam;
                GetUserProfileRsp rsp = WupHelper.PacketToResp<GetUserProfileRsp>(pack);
                lock (DispatcherHelper.UIDispatcher)
                {
                    // The profile is applied on the UI thread because it sets bound properties and
                    // starts the avatar load.
                    DispatcherHelper.CheckBeginInvokeOnUI(new System.Action(() =>
                    {
                        try
                        {
                            HandleUserProfileResult(rsp, cmd);
                        }
                        catch (Exception)
                        {
                        }
                    }));
                }
            }
            catch (Exception e)
            {
                TafLog cmdlog = new TafLog(e.Message.ToString(), true);
                CommImpl.Impl.PostMessage(cmdlog);
            }
        }

        /// <summary>
        /// Copies an accepted profile into CenterInfo and into this view model, then asks for noble
        /// info and updates LoginServer's saved login records.
        /// </summary>
        private void HandleUserProfileResult(GetUserProfileRsp rsp, GetUserInfoParam param)
        {
            try
            {
                if (param == null)
                {
                    return;
                }
                // A reply for a uid other than the one requested or the current user is dropped,
                // which stops a late reply from an earlier session overwriting the current user.
                if ((rsp == null) || (rsp.tUserProfile == null) || (rsp.tUserProfile.tUserBase == null) || (rsp.tUserProfile.tUserBase.lUid != param.Uid) || (param.Uid != (long)LoginServer.Instance().lUid))
                {
                    return;
                }

                global::MsgBus.CenterInfo.Instance().sLoginUserNick = rsp.tUserProfile.tUserBase.sNickName;
                global::MsgBus.CenterInfo.Instance().iGender = rsp.tUserProfile.tUserBase.iGender;
                global::MsgBus.CenterInfo.Instance().sAvatarUrl = rsp.tUserProfile.tUserBase.sAvatarUrl;
                global::MsgBus.CenterInfo.Instance().iUserLevel = rsp.tUserProfile.tUserBase.iUserLevel;
                global::MsgBus.CenterInfo.Instance().lUserExp = rsp.tUserProfile.tUserBase.lUserExp;
                global::MsgBus.CenterInfo.Instance().sUserSign = rsp.tUserProfile.tUserBase.sSign;
                global::MsgBus.CenterInfo.Instance().lYYId = rsp.tUserProfile.tUserBase.lYYId;

                sUserName = rsp.tUserProfile.tUserBase.sNickName;
                UserGender = rsp.tUserProfile.tUserBase.iGender;
                // Example: an empty or relative avatar URL fails the absolute-URI check, so the
                // default pack icon is used. That resolved value is also what gets saved in the
                // login records.
                this.sUserIcon = Uri.IsWellFormedUriString(rsp.tUserProfile.tUserBase.sAvatarUrl, UriKind.Absolute) ? rsp.tUserProfile.tUserBase.sAvatarUrl : "pack://application:,,,/Zenterix.Login;Component/Resources/bigheader.png";
                // Starts an asynchronous image load for the resolved icon. The callback keeps the
                // image only if sUserIcon still names the same URI when the load finishes.
                ImageLoader.GenerateImage(sUserIcon, 0, 0, null, new ImageLoadWorker.DownloadFinishDelegate(OnImageDownloadFinsih));
                sUserSign = rsp.tUserProfile.tUserBase.sSign;
                // The presenter name falls back to the nickname unless the profile carries a
                // non-empty presenter name.
                sPresenterName = sUserName;
                if (rsp.tUserProfile.tPresenterBase != null && rsp.tUserProfile.tPresenterBase.sPresenterName != null && rsp.tUserProfile.tPresenterBase.sPresenterName.Length > 0)
                {
                    sPresenterName = rsp.tUserProfile.tPresenterBase.sPresenterName;
                }
                // The noble request is sent only after a profile has been accepted, so the
                // UserInfoNotice posted from its reply carries the new name and icon.
                GetNobleInfoAsync();
                LoginServer.Instance().UpdateLoginRecords(param.LoginType, param.Uid, sUserIcon);

                TafLog cmdlog = new TafLog(string.Format("UserName={0}, UserGender={1}, UserIcon={2}", sUserName, UserGender, sUserIcon), false);
                CommImpl.Impl.PostMessage(cmdlog);
            }
            catch (Exception e)
            {
                TafLog cmdlog = new TafLog(e.Message.ToString(), true);
                CommImpl.Impl.PostMessage(cmdlog);
            }
        }

        /// <summary>
        /// Static, so every instance shares one loader.
        /// </summary>
        public static ImageLoadWorker ImageLoader = new ImageLoadWorker();

        private void OnImageDownloadFinsih(string imgUri, BitmapImage img, object objCallback)
        {
            try
            {
                // Drops a finished download for an icon that has since been replaced, for example
                // when logout restores the default.
                if (imgUri == sUserIcon)
                {
                    UserAvatarImg = img;
                }
            }
            catch { }
        }

        /// <summary>
        /// Requests level info from the mobileui service with the same identity fields as the
        /// profile request; the reply goes to OnGetUserLevelInfoAction.
        /// </summary>
        private void GetUserLevelInfoAsync()
        {
            try
            {
                TokenPair tp = LoginServer.Instance().GetOTP();
                GetUserLevelInfoReq req = new GetUserLevelInfoReq();
                req.tId = new ZENTERIX.UserId();
                req.tId.lUid = LoginServer.Instance().lUid;
                req.tId.sToken = tp.sToken;
                req.tId.sZenteRixUA = NetImpl.Impl.loginProxy.LoginArgs.sZenterixUA;
                req.tId.iTokenType = tp.TokenType;
                req.tId.sGuid = NetImpl.Impl.loginProxy.MachineId;
                TafReq cmdReq = new TafReq();
                cmdReq.Pack = WupHelper.MakeupPacket<GetUserLevelInfoReq>(req, "mobileui", "getUserLevelInfo");
                cmdReq.act += OnGetUserLevelInfoAction;
                NetImpl.Impl.NetRequest(cmdReq);

                TafLog cmdlog = new TafLog(string.Format("Req Is Sended: Uid={0}, TokenType={1}", req.tId.lUid, req.tId.iTokenType), false);
                CommImpl.Impl.PostMessage(cmdlog);
            }
            catch (Exception e)
            {
                TafLog cmdlog = new TafLog(e.Message.ToString(), true);
                CommImpl.Impl.PostMessage(cmdlog);
            }
        }

        private void OnGetUserLevelInfoAction(UniPacket pack)
        {
            try
            {
                if (pack == null)
                {
                    return;
                }
                GetUserLevelInfoRsp rsp = WupHelper.PacketToResp<GetUserLevelInfoRsp>(pack);
                if (rsp == null)
                {
                    return;
                }
                lock (DispatcherHelper.UIDispatcher)
                {
                    DispatcherHelper.CheckBeginInvokeOnUI(new System.Action(() =>
                    {
                        try
                        {
                            // The whole reply replaces UserLevelInfo. NeedExpToLevelUp is
                            // next-level experience minus current experience: with lNextLevelExp
                            // 1500 and lUserExp 1200 it becomes 300. If the reply has no profile
                            // base, NeedExpToLevelUp keeps its previous value.
                            UserLevelInfo = rsp;
                            if ((UserLevelInfo.tUserProfile != null) && (UserLevelInfo.tUserProfile.tUserBase != null))
                            {
                                NeedExpToLevelUp = (UserLevelInfo.lNextLevelExp - UserLevelInfo.tUserProfile.tUserBase.lUserExp);
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }));
                }
            }
            catch (Exception e)
            {
                TafLog cmdlog = new TafLog(e.Message.ToString(), true);
                CommImpl.Impl.PostMessage(cmdlog);
            }
        }

        /// <summary>
        /// Unlike the other requests, identity comes from CenterInfo.UserId(true) rather than from
        /// LoginServer fields, and the requested uid is copied from that identity.
        /// </summary>
        private void GetNobleInfoAsync()
        {
            try
            {
                TokenPair tp = LoginServer.Instance().GetOTP();
                ZENTERIX.NobleInfoReq req = new ZENTERIX.NobleInfoReq();
                req.tUserId = global::MsgBus.CenterInfo.Instance().UserId(true);
                req.lUid = req.tUserId.lUid;
                TafReq cmdReq = new TafReq();
                cmdReq.Pack = WupHelper.MakeupPacket<ZENTERIX.NobleInfoReq>(req, "NobleServer", "GetNobleInfo");
                cmdReq.act += OnGetNobleInfoAction;
                NetImpl.Impl.NetRequest(cmdReq);

                TafLog cmdlog = new TafLog(string.Format("Req Is Sended: Uid={0}", req.lUid), false);
                CommImpl.Impl.PostMessage(cmdlog);
            }
            catch (Exception e)
            {
                TafLog cmdlog = new TafLog(e.Message.ToString(), true);
                CommImpl.Impl.PostMessage(cmdlog);
            }
        }

        private void OnGetNobleInfoAction(UniPacket pack)
        {
            try
            {
                // Failures here are logged, unlike the level handler, which returns quietly.
                if (pack == null)
                {
                    TafLog cmdlog = new TafLog("Pack Is Null", true);
                    CommImpl.Impl.PostMessage(cmdlog);
                    return;
                }
                ZENTERIX.NobleInfoRsp rsp = WupHelper.PacketToResp<ZENTERIX.NobleInfoRsp>(pack);
                // A reply without tInfo is treated the same as a missing reply.
                if ((rsp == null) || (rsp.tInfo == null))
                {
                    TafLog cmdlog = new TafLog("Rsp Is Null", true);
                    CommImpl.Impl.PostMessage(cmdlog);
                    return;
                }

                // This handler sets the bound properties on the callback's thread. The profile and
                // level replies are marshalled to the UI thread instead.
                global::MsgBus.CenterInfo.Instance().sNobleName = rsp.tInfo.sNobleName;

                // A new NobleLevelInfo is filled from the reply. iAttrType keeps the new object's
                // default when the reply has no tLevelAttr.
                ZENTERIX.NobleLevelInfo levelInfo = new ZENTERIX.NobleLevelInfo();
                levelInfo.iNobleLevel = rsp.tInfo.iNobleLevel;
                if (rsp.tInfo.tLevelAttr != null)
                {
                    levelInfo.iAttrType = rsp.tInfo.tLevelAttr.iAttrType;
                }
                tNobleLevel = levelInfo;
                UserNobleState = rsp.tInfo.iNobleStatus;
                // The noble icon shows only for the valid and will states; any other status,
                // including the default, hides it.
                bShowNobleIcon = UserNobleState == (int)EUserNobleStatus.NOBLE_ST_VALID || UserNobleState == (int)EUserNobleStatus.NOBLE_ST_WILL;

                // Unlike the logout notice, this one also carries HeaderUrl.
                UserInfoNotice cmdUserInfo = new UserInfoNotice();
                cmdUserInfo.UserNick = sUserName;
                cmdUserInfo.PresenterNick = sPresenterName;
                if (this.tNobleLevel != null)
                {
                    cmdUserInfo.NobleLevel = this.tNobleLevel.iNobleLevel;
                    cmdUserInfo.iNobleLevelAttrType = this.tNobleLevel.iAttrType;
                }
                cmdUserInfo.NobleState = UserNobleState;
                cmdUserInfo.HeaderUrl = sUserIcon;
                CommImpl.Impl.PostMessage(cmdUserInfo);

                TafLog noticeLog = new TafLog(cmdUserInfo.NobleLevel.ToString(), false);
                CommImpl.Impl.PostMessage(noticeLog);
            }
            catch (Exception e)
            {
                TafLog cmdlog = new TafLog(e.Message.ToString(), true);
                CommImpl.Impl.PostMessage(cmdlog);
            }
        }
        
        /// <summary>
        /// Fetches the user's card package from the liveui service; eTempleteType and eSource are
        /// sent as fixed values.
        /// </summary>
        private void GetCardPackageAsync()
        {
            try
            {
                TokenPair tp = LoginServer.Instance().GetOTP();
                GetUserCardPackageReq req = new GetUserCardPackageReq();
                req.tId = new ZENTERIX.UserId();
                req.tId.lUid = LoginServer.Instance().lUid;
                req.tId.sToken = tp.sToken;
                req.tId.sZenteRixUA = NetImpl.Impl.loginProxy.LoginArgs.sZenterixUA;
                req.tId.iTokenType = tp.TokenType;
                req.eTempleteType = 0;
                req.eSource = 1;
                req.tId.sGuid = NetImpl.Impl.loginProxy.MachineId;
                TafReq cmdReq = new TafReq();
                cmdReq.Pack = WupHelper.MakeupPacket<GetUserCardPackageReq>(req, "liveui", "getUserCardPackage");
                cmdReq.act += OnGetCardPackageAction;
                NetImpl.Impl.NetRequest(cmdReq);

                TafLog cmdlog = new TafLog(string.Format("Req Is Sended: Uid={0}, TokenType={1}", req.tId.lUid, req.tId.iTokenType), false);
                CommImpl.Impl.PostMessage(cmdlog);
            }
            catch (Exception e)
            {
                TafLog cmdlog = new TafLog(e.Message.ToString(), true);
                CommImpl.Impl.PostMessage(cmdlog);
            }
        }

        private void OnGetCardPackageAction(UniPacket pack)
        {
            try
            {
                if (pack == null)
                {
                    TafLog cmdlog = new TafLog("Pack Is Null", true);
                    CommImpl.Impl.PostMessage(cmdlog);
                    return;
                }
                GetUserCardPackageResp rsp = WupHelper.PacketToResp<GetUserCardPackageResp>(pack);
                if (rsp == null)
                {
                    TafLog cmdlog = new TafLog("Rsp Is Null", true);
                    CommImpl.Impl.PostMessage(cmdlog);
                    return;
                }
                // Each item updates at most one balance, chosen by item type. Types other than
                // gold bean, gold ticket and silver bean are skipped, and a repeated type leaves
                // the last count. A balance missing from the list keeps its previous value. A null
                // list throws and is logged below. These bound setters run on the callback's
                // thread.
                foreach (CardItemCountInfo item in rsp.vUserCardItemCountLists)
                {
                    if (item.iItemType == (int)EItemType.GOLD_BEAN)
                    {
                        GoldBeanCount = item.iItemCount;
                        TafLog cmdlog = new TafLog(string.Format("GoldBeanCount={0}", GoldBeanCount), false);
                        CommImpl.Impl.PostMessage(cmdlog);
                    }
                    else if (item.iItemType == (int)EItemType.GOLD_TICKET)
                    {
                        GoldTicketCount = item.iItemCount;
                        TafLog cmdlog = new TafLog(string.Format("GoldTicketCount={0}", GoldTicketCount), false);
                        CommImpl.Impl.PostMessage(cmdlog);
                    }
                    else if (item.iItemType == (int)EItemType.SILVER_BEAN)
                    {
                        SilverBeanCount = item.iItemCount;
                        TafLog cmdlog = new TafLog(string.Format("SilverBeanCount={0}", SilverBeanCount), false);
                        CommImpl.Impl.PostMessage(cmdlog);
                    }
                }
            }
            catch (Exception e)
            {
                TafLog cmdlog = new TafLog(e.Message.ToString(), true);
                CommImpl.Impl.PostMessage(cmdlog);
            }
        }

        private RelayCommand _registerCmd;
        public RelayCommand RegisterCmd
        {
            get
            {
                // The command is created on first access and cached. A failure to open the
                // register window is logged rather than thrown.
                return _registerCmd ?? (_registerCmd = new RelayCommand(() =>
                {
                    try
                    {
                        LoginServer.Instance().ShowRegisterWnd();
                    }
                    catch (Exception e)
                    {
                        TafLog cmdlog = new TafLog(e.Message.ToString(), true);
                        CommImpl.Impl.PostMessage(cmdlog);
                    }
                }));
            }
        }
    }
}
