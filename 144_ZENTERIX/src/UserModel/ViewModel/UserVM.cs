/*
 * Holds the signed-in user's profile, level, noble status and wallet counts as bindable
 * properties, filled from server requests. The single instance hooks login changes in its
 * constructor. Each login change reporting bLogined runs UpdateUserInfo, which sends the profile,
 * level and card package requests, and the profile reply chains the noble info request. Replies
 * arrive through each request's ActOnCall callback, and results are also copied into
 * CenterInfo.Instance.UserInfo. The class also answers the mini program's current-user query and
 * opens the safety verification window when login asks for it.
 */
using Zenterix.Converter.Utility;
using Zenterix.MsgBus;
using Zenterix.MsgBus.Model;
using Zenterix.MsgBus.Model.MiniProgram;
using Zenterix.MsgBus.UPBusiness;
using Zenterix.UserModel.Model;
using ZENTERIX;
using BelvaTra.Dispatcher;
using BelvaTra.Log;
using BelvaTra.Login;
using BelvaTra.Net;
using BelvaTra.UILibrary.Helper;
using System;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using Wup;
using TafReq = Zenterix.MsgBus.TafReq;
using NetImpl = BelvaTra.Net.NetImpl;
using UserInfoNotice = Zenterix.MessageBus.CmdLogin.UserInfoNotice;

namespace Zenterix.UserModel.ViewModel
{
    class UserVM : ViewModelBase
    {
        #region Singleton

        /// <summary>
        /// Lazy creates the instance on first access to Instance, thread-safely by default. The
        /// constructor hooks login events, so nothing here reacts to logins until something touches
        /// Instance.
        /// </summary>
        private static readonly Lazy<UserVM> lazy = new Lazy<UserVM>(() => new UserVM());

        public static UserVM Instance { get { return lazy.Value; } }

        #endregion Singleton

        #region Image loader

        /// <summary>
        /// 头像加载器
        /// </summary>
        public static ImageLoadWorker ImageLoader = new ImageLoadWorker();

        #endregion Image loader

        #region Binding properties
        private bool _bLoginBtnHover = false;
        public bool bLoginBtnHover
        {
            get { return _bLoginBtnHover; }
            // GetCurrentMethod inside a setter returns the accessor name, such as
            // set_bLoginBtnHover. Substring(4) strips "set_", so Set receives the property name.
            // Every setter below uses the same pattern, so the name always matches the property it
            // sits in.
            set { Set(MethodBase.GetCurrentMethod().Name.Substring(4), ref _bLoginBtnHover, value); }
        }

        private bool _bLoginWinFocus = false;
        public bool bLoginWinFocus
        {
            get { return _bLoginWinFocus; }
            set { Set(MethodBase.GetCurrentMethod().Name.Substring(4), ref _bLoginWinFocus, value); }
        }

        private bool _bLoginWinHover = false;
        public bool bLoginWinHover
        {
            get { return _bLoginWinHover; }
            set { Set(MethodBase.GetCurrentMethod().Name.Substring(4), ref _bLoginWinHover, value); }
        }

        /// <summary>
        /// This pack image is the default avatar and also the fallback that HandleUserProfileResult
        /// uses for a malformed avatar URL, so the two strings are kept equal.
        /// </summary>
        private string _sUserIcon = "pack://application:,,,/Zenterix.UserModel;Component/Resources/bigheader.png";
        public string sUserIcon
        {
            get { return _sUserIcon; }
            set { Set(MethodBase.GetCurrentMethod().Name.Substring(4), ref _sUserIcon, value); }
        }

        private string _sUserName = "";
        public string sUserName
        {
            get { return _sUserName; }
            set { Set(MethodBase.GetCurrentMethod().Name.Substring(4), ref _sUserName, value); }
        }

        private string _sPresenterName = "";
        public string sPresenterName
        {
            get { return _sPresenterName; }
            set { Set(MethodBase.GetCurrentMethod().Name.Substring(4), ref _sPresenterName, value); }
        }

        /// <summary>
        /// The value 1 is read as male here, in OnGetCurrentUserInfo and by IntToGenderImage, so
        /// the default shows the male image before the profile arrives.
        /// </summary>
        private int _userGender = 1;
        public int UserGender
        {
            get { return _userGender; }
            set { Set(MethodBase.GetCurrentMethod().Name.Substring(4), ref _userGender, value); }
        }

        private string _sUserSign = "";
        public string sUserSign
        {
            get { return _sUserSign; }
            set { Set(MethodBase.GetCurrentMethod().Name.Substring(4), ref _sUserSign, value); }
        }

        private long _goldBeanCount = 0;
        public long GoldBeanCount
        {
            get { return _goldBeanCount; }
            set { Set(MethodBase.GetCurrentMethod().Name.Substring(4), ref _goldBeanCount, value); }
        }

        private long _goldTicketCount = 0;
        public long GoldTicketCount
        {
            get { return _goldTicketCount; }
            set { Set(MethodBase.GetCurrentMethod().Name.Substring(4), ref _goldTicketCount, value); }
        }

        private long _silverBeanCount = 0;
        public long SilverBeanCount
        {
            get { return _silverBeanCount; }
            set { Set(MethodBase.GetCurrentMethod().Name.Substring(4), ref _silverBeanCount, value); }
        }

        /// <summary>
        /// Assigned whole from the level reply. OnGetCurrentUserInfo dereferences it, so it stays
        /// null until that reply has arrived.
        /// </summary>
        private GetUserLevelInfoRsp _userLevelInfo;
        public GetUserLevelInfoRsp UserLevelInfo
        {
            get { return _userLevelInfo; }
            set { Set(MethodBase.GetCurrentMethod().Name.Substring(4), ref _userLevelInfo, value); }
        }

        /// <summary>
        /// The experience still needed: next-level experience minus current experience, set only
        /// when the level reply carries a user profile.
        /// </summary>
        private long _needExpToLevelUp;
        public long NeedExpToLevelUp
        {
            get { return _needExpToLevelUp; }
            set { Set(MethodBase.GetCurrentMethod().Name.Substring(4), ref _needExpToLevelUp, value); }
        }

        /// <summary>
        /// Starts non-null, so bindings and OnGetCurrentUserInfo can read the level before the
        /// noble reply arrives. The reply then replaces the whole object.
        /// </summary>
        private NobleLevelInfo _tNobleLevel = new NobleLevelInfo();
        public NobleLevelInfo tNobleLevel
        {
            get { return _tNobleLevel; }
            set { Set(MethodBase.GetCurrentMethod().Name.Substring(4), ref _tNobleLevel, value); }
        }

        /// <summary>
        /// A plain auto-property, so setting it raises no change notification.
        /// </summary>
        public string sNobleName { get; set; }

        private BitmapImage _UserAvatarImg;
        public BitmapImage UserAvatarImg
        {
            get { return _UserAvatarImg; }
            set { Set(MethodBase.GetCurrentMethod().Name.Substring(4), ref _UserAvatarImg, value); }
        }

        /// <summary>
        /// True only when the noble state is 2 or 4, the same test OnGetCurrentUserInfo uses for
        /// isNoble.
        /// </summary>
        private bool _bShowNobleIcon;
        public bool bShowNobleIcon
        {
            get { return _bShowNobleIcon; }
            set { Set(MethodBase.GetCurrentMethod().Name.Substring(4), ref _bShowNobleIcon, value); }
        }
        #endregion

        #region Fields
        /// <summary>
        /// 当前登录的用户贵族状态
        /// </summary>
        private int UserNobleState { get; set; } = 1;
        #endregion

        private UserVM()
        {
            // The constructor runs once through the singleton, so these handlers are attached
            // once. The mini program hook is added with +=, while the verify window action
            // replaces any earlier assignment.
            LoginService.Instance.LoginStateChanged += new Action<LoginContext>(OnLoginStateChanged);
            LoginService.Instance.ActShowUserSafeVerifyWnd = OnShowUserSafeVerifyWnd;

            MiniProgramInfo miniProgramInfo = CenterInfo.Instance.MiniProgramState;
            miniProgramInfo.funcGetCurrentUserInfo += new Func<CurrentUserInfo>(OnGetCurrentUserInfo);
        }

        private void OnLoginStateChanged(LoginContext obj)
        {
            // Only a change that reports bLogined triggers a refresh here; other changes leave the
            // properties as they are.
            if (obj.bLogined)
            {
                UpdateUserInfo();
            }
        }

        private UserSafeVerifyWindow safeVerifyWindow;
        /// <summary>
        /// Opens the verification window on the UI thread, using the field as a guard. While a
        /// window is showing, ShowDialog blocks and the field is non-null, so another request does
        /// nothing. The field is cleared after the dialog closes, or on failure, so the next
        /// request can open a new window.
        /// </summary>
        private void OnShowUserSafeVerifyWnd()
        {
            DispatcherHelper.InvokeOnUIAsync(() =>
            {
                try
                {
                    if (this.safeVerifyWindow == null)
                    {
                        this.safeVerifyWindow = new UserSafeVerifyWindow();
                        this.safeVerifyWindow.Owner = Application.Current.MainWindow;
                        this.safeVerifyWindow.ShowDialog();
                        this.safeVerifyWindow = null;
                    }
                }
                catch
                {
                    this.safeVerifyWindow = null;
                }
            });
        }

        /// <summary>
        /// Builds the snapshot the mini program asks for from the current properties. Any
        /// exception, such as UserLevelInfo still being null before its reply, makes it return null
        /// instead.
        /// </summary>
        private CurrentUserInfo OnGetCurrentUserInfo()
        {
            try
            {
                CurrentUserInfo currentUserInfo = new CurrentUserInfo()
                {
                    uid = CenterInfo.Instance.UserInfo.lCurUid,
                    status = "ok",
                    err_code = 0,
                    elriliaToken = "",
                    ticketType = "",
                    avatarUrl = sUserIcon,
                    sex = this.UserGender == 1 ? "male" : "female",
                    name = this.sUserName,
                    sign = this.sUserSign,
                    userLevel = UserLevelInfo.tUserProfile.tUserBase.iUserLevel,
                    userCurrentExp = UserLevelInfo.tUserProfile.tUserBase.lUserExp.ToString(),
                    nextLevelExp = this.NeedExpToLevelUp.ToString(),
                    dailyExp = UserLevelInfo.lDailyIncExp.ToString(),
                    isNoble = this.UserNobleState == 2 || this.UserNobleState == 4,
                    validDate = "0",
                    nobleName = this.sNobleName,
                    nobleLevel = this.tNobleLevel.iNobleLevel,
                    nobleNick = this.sUserName,
                };
                return currentUserInfo;
            }
            catch
            {
            }
            return null;
        }

        /// <summary>
        /// Starts three independent requests for the current uid. Their replies can arrive in any
        /// order, and only the profile reply goes on to request noble info.
        /// </summary>
        public void UpdateUserInfo()
        {
            try
            {
                // The uid is captured now and travels with the profile request, so
                // HandleUserProfileResult can tell whether the user changed before the reply came.
                GetUserInfoParam param = new GetUserInfoParam()
                {
                    Uid = CenterInfo.Instance.UserInfo.lCurUid
                };
                GetElriliaUserInfo(param);
                GetUserLevelInfoAsync();
                GetCardPackageAsync();
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Builds and sends the profile request for param's uid with the current user id, sending
        /// nothing for a null param. The reply goes to OnGetUserProfileAction.
        /// </summary>
        private void GetElriliaUserInfo(GetUserInfoParam param)
        {
            try
            {
                if (param == null)
                {
                    return;
                }
                GetUserProfileReq req = new GetUserProfileReq()
                {
                    tId = CenterInfo.Instance.UserId(false),
                    lUid = param.Uid
                };
                // TempObj is handed back as the last argument of ActOnCall, which is how
                // OnGetUserProfileAction gets the requesting param.
                TafReq tafReq = new TafReq
                {
                    Pack = WupHelper.MakeupPacket<GetUserProfileReq>(req, "huyauserui", "getUserProfile"),
                    TempObj = param,
                    ActOnCall = OnGetUserProfileAction
                };
                NetImpl.Req(tafReq);
                Logging.Impl.Info(string.Format("Req Is Sended: Uid={0}, TokenType={1}", req.lUid, req.tId.iTokenType), null);
            }
            catch (Exception ex)
            {
                Logging.Impl.Exception(ex.Message, null);
            }
        }

        /// <summary>
        /// Runs when the profile reply arrives. The packet is decoded here, and the result is
        /// applied inside DispatcherHelper.InvokeOnUI because it sets bound properties. A null
        /// packet or missing param ends it with no change.
        /// </summary>
        private void OnGetUserProfileAction(UniPacket pack, int i, int arg3, object param)
        {
            try
            {
                if (pack == null || param == null)
                {
                    return;
                }
                // The as cast yields null for any other TempObj type, and HandleUserProfileResult
                // then returns early.
                GetUserInfoParam cmd = param as GetUserInfoParam;
                GetUserProfileRsp rsp = WupHelper.PacketToResp<GetUserProfileRsp>(pack);
                DispatcherHelper.InvokeOnUI((Action)(() =>
                {
                    try
                    {
                        this.HandleUserProfileResult(rsp, cmd);
                    }
                    catch (Exception ex3)
                    {
                    }
                }));
            }
            catch (Exception ex)
            {
                Logging.Impl.Exception(ex.Message, null);
            }
        }

        /// <summary>
        /// Applies a profile reply to the bound properties and to CenterInfo's user record, then
        /// requests noble info.
        /// </summary>
        private void HandleUserProfileResult(GetUserProfileRsp rsp, GetUserInfoParam param)
        {
            try
            {
                if (param == null)
                {
                    return;
                }
                // Replies for a uid other than the one requested or the current user are dropped,
                // so a stale reply from an earlier login cannot overwrite the current user.
                if (rsp?.tUserProfile?.tUserBase == null || rsp.tUserProfile.tUserBase.lUid != param.Uid || param.Uid != CenterInfo.Instance.UserInfo.lCurUid)
                {
                    return;
                }
                this.sUserName = rsp.tUserProfile.tUserBase.sNickName;
                this.UserGender = rsp.tUserProfile.tUserBase.iGender;
                // An avatar URL that is not a well-formed absolute URI, including null or empty,
                // falls back to the default pack image.
                sUserIcon = Uri.IsWellFormedUriString(rsp.tUserProfile.tUserBase.sAvatarUrl, UriKind.Absolute) ? rsp.tUserProfile.tUserBase.sAvatarUrl : "pack://application:,,,/Zenterix.UserModel;Component/Resources/bigheader.png";
                // sUserIcon is set before the load starts, so OnImageDownloadFinsih can match the
                // finished image against it.
                ImageLoader.GenerateImage(sUserIcon, 0, 0, null, OnImageDownloadFinsih);
                CenterInfo.Instance.UserInfo.sNick = this.sUserName;
                CenterInfo.Instance.UserInfo.sAvatar = sUserIcon;
                this.sUserSign = rsp.tUserProfile.tUserBase.sSign;
                // The presenter name defaults to the nickname and is replaced only by a non-empty
                // presenter name from the reply.
                this.sPresenterName = this.sUserName;
                if (rsp.tUserProfile.tPresenterBase != null && rsp.tUserProfile.tPresenterBase.sPresenterName != null && rsp.tUserProfile.tPresenterBase.sPresenterName.Length > 0)
                {
                    this.sPresenterName = rsp.tUserProfile.tPresenterBase.sPresenterName;
                }
                // Requested only after the names and icon are set, because the noble reply copies
                // sUserName, sPresenterName and sUserIcon into the notice it posts.
                GetNobleInfoAsync();
                Logging.Impl.Info(string.Format("UserName={0}, UserGender={1}, UserIcon={2}", this.sUserName, this.UserGender, sUserIcon), null);
            }
            catch (Exception ex)
            {
                Logging.Impl.Exception(ex.Message, null);
            }
        }

        /// <summary>
        /// Accepts an image only if its URI is still the current avatar, so a late download for an
        /// earlier avatar cannot replace a newer one.
        /// </summary>
        private void OnImageDownloadFinsih(string imgUri, BitmapImage img, object objCallback)
        {
            try
            {
                if (imgUri == sUserIcon)
                {
                    UserAvatarImg = img;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Asks for the level of the current user id. Unlike the profile request, it carries no
        /// TempObj, so the reply is not checked against a uid.
        /// </summary>
        private void GetUserLevelInfoAsync()
        {
            try
            {
                GetUserLevelInfoReq req = new GetUserLevelInfoReq();
                req.tId = CenterInfo.Instance.UserId(false);
                TafReq tafReq = new TafReq
                {
                    Pack = WupHelper.MakeupPacket<GetUserLevelInfoReq>(req, "mobileui", "getUserLevelInfo"),
                    ActOnCall = OnGetUserLevelInfoAction
                };
                NetImpl.Req(tafReq);
                Logging.Impl.Info(string.Format("Req Is Sended: Uid={0}, TokenType={1}", req.tId.lUid, req.tId.iTokenType), null);
            }
            catch (Exception ex)
            {
                Logging.Impl.Exception(ex.Message, null);
            }
        }

        /// <summary>
        /// Decodes the level reply off the UI thread and applies it through InvokeOnUI. A null
        /// packet or reply changes nothing.
        /// </summary>
        private void OnGetUserLevelInfoAction(UniPacket pack, int i, int arg3, object arg4)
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
                DispatcherHelper.InvokeOnUI(() =>
                {
                    try
                    {
                        // The reply is stored even without a user profile. NeedExpToLevelUp and
                        // CenterInfo's level change only when the profile and its base are
                        // present.
                        this.UserLevelInfo = rsp;
                        if (this.UserLevelInfo.tUserProfile != null && this.UserLevelInfo.tUserProfile.tUserBase != null)
                        {
                            // For example, next-level experience 1500 and current experience 1200
                            // give 300 still needed.
                            this.NeedExpToLevelUp = this.UserLevelInfo.lNextLevelExp - this.UserLevelInfo.tUserProfile.tUserBase.lUserExp;
                            CenterInfo.Instance.UserInfo.iUserLevel = this.UserLevelInfo.tUserProfile.tUserBase.iUserLevel;
                        }
                    }
                    catch(Exception ex)
                    {
                    }
                });
            }
            catch (Exception ex)
            {
                Logging.Impl.Exception(ex.Message, null);
            }
        }

        /// <summary>
        /// Asks for noble info using UserId(true), where the other requests pass false, and sends
        /// the uid taken from that id as well.
        /// </summary>
        private void GetNobleInfoAsync()
        {
            try
            {
                NobleInfoReq req = new NobleInfoReq();
                req.tUserId = CenterInfo.Instance.UserId(true);
                req.lUid = req.tUserId.lUid;
                TafReq tafReq = new TafReq
                {
                    Pack = WupHelper.MakeupPacket<NobleInfoReq>(req, "NobleServer", "GetNobleInfo"),
                    ActOnCall = OnGetNobleInfoAction
                };
                NetImpl.Req(tafReq);
                Logging.Impl.Info(string.Format("Req Is Sended: Uid={0}, TokenType={1}", req.lUid, req.tUserId.iTokenType), null);
            }
            catch (Exception ex)
            {
                Logging.Impl.Exception(ex.Message, null);
            }
        }

        /// <summary>
        /// Handles the noble reply by building a fresh NobleLevelInfo and updating the noble
        /// properties and CenterInfo's user record. It then posts a UserInfoNotice through
        /// UIDispatcher that combines the noble data with the names and icon set by the profile
        /// reply.
        /// </summary>
        private void OnGetNobleInfoAction(UniPacket pack, int i, int arg3, object arg4)
        {
            try
            {
                if (pack == null)
                {
                    Logging.Impl.Error("Pack Is Null", null);
                    return;
                }
                NobleInfoRsp rsp = WupHelper.PacketToResp<NobleInfoRsp>(pack);
                if (rsp == null || rsp.tInfo == null)
                {
                    Logging.Impl.Error("Rsp Is Null", null);
                    return;
                }
                NobleLevelInfo nobleLevel = new NobleLevelInfo()
                {
                    iNobleLevel = rsp.tInfo.iNobleLevel
                };
                // Without level attributes, iAttrType keeps whatever a new NobleLevelInfo starts
                // with.
                if (rsp.tInfo.tLevelAttr != null)
                {
                    nobleLevel.iAttrType = rsp.tInfo.tLevelAttr.iAttrType;
                }
                // A new object replaces the old one rather than being edited, so the bound
                // tNobleLevel property is reassigned.
                tNobleLevel = nobleLevel;
                UserNobleState = rsp.tInfo.iNobleStatus;
                sNobleName = rsp.tInfo.sNobleName;
                // States 2 and 4 count as noble; any other state, including the default 1, hides
                // the icon.
                bShowNobleIcon = UserNobleState == 2 || UserNobleState == 4;
                CenterInfo.Instance.UserInfo.iNobleLevel = tNobleLevel.iNobleLevel;
                CenterInfo.Instance.UserInfo.iNobleState = UserNobleState;
                UserInfoNotice userInfoNotice = new UserInfoNotice
                {
                    UserNick = this.sUserName,
                    PresenterNick = this.sPresenterName
                };
                if (tNobleLevel != null)
                {
                    userInfoNotice.NobleLevel = tNobleLevel.iNobleLevel;
                    userInfoNotice.iNobleLevelAttrType = tNobleLevel.iAttrType;
                }
                userInfoNotice.NobleState = UserNobleState;
                userInfoNotice.HeaderUrl = sUserIcon;
                UIDispatcher.Instance.PostMessage(userInfoNotice);
                Logging.Impl.Info(userInfoNotice.NobleLevel.ToString(), null);
            }
            catch (Exception ex)
            {
                Logging.Impl.Exception(ex.Message, null);
            }
        }

        /// <summary>
        /// Requests the current user's card package with template type 0 and source 1; the reply
        /// fills the three wallet counts.
        /// </summary>
        private void GetCardPackageAsync()
        {
            try
            {
                GetUserCardPackageReq req = new GetUserCardPackageReq
                {
                    tId = CenterInfo.Instance.UserId(false),
                    eTempleteType = 0,
                    eSource = 1
                };
                TafReq tafReq = new TafReq
                {
                    Pack = WupHelper.MakeupPacket<GetUserCardPackageReq>(req, "liveui", "getUserCardPackage"),
                    ActOnCall = OnGetCardPackageAction
                };
                NetImpl.Req(tafReq);
                Logging.Impl.Info(string.Format("Req Is Sended: Uid={0}, TokenType={1}", req.tId.lUid, req.tId.iTokenType), null);
            }
            catch (Exception ex)
            {
                Logging.Impl.Exception(ex.Message, null);
            }
        }

        private void OnGetCardPackageAction(UniPacket pack, int i, int arg3, object arg4)
        {
            try
            {
                if (pack == null)
                {
                    Logging.Impl.Error("Pack Is Null", null);
                    return;
                }
                GetUserCardPackageResp rsp = WupHelper.PacketToResp<GetUserCardPackageResp>(pack);
                if (rsp == null)
                {
                    Logging.Impl.Error("Rsp Is Null", null);
                    return;
                }
                // Item types 9, 32 and 8 fill GoldBeanCount, GoldTicketCount and SilverBeanCount;
                // other types are skipped without a log line. If a type repeats, its last entry
                // wins, and a type absent from the reply leaves its old count in place.
                foreach (var product in rsp.vUserCardItemCountLists)
                {
                    string logLine = "";
                    if (product.iItemType == 9)
                    {
                        this.GoldBeanCount = product.iItemCount;
                        logLine = string.Format("GoldBeanCount={0}", this.GoldBeanCount);
                    }
                    else if (product.iItemType == 32)
                    {
                        this.GoldTicketCount = product.iItemCount;
                        logLine = string.Format("GoldTicketCount={0}", this.GoldTicketCount);
                    }
                    else if (product.iItemType == 8)
                    {
                        this.SilverBeanCount = product.iItemCount;
                        logLine = string.Format("SilverBeanCount={0}", this.SilverBeanCount);
                    }
                    if (logLine != "")
                    {
                        Logging.Impl.Info(logLine, null);
                    }
                }
            }
            catch (Exception ex)
            {
                Logging.Impl.Exception(ex.Message, null);
            }
        }
    }
}
