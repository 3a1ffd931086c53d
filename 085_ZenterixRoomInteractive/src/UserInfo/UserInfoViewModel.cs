/*
 * Holds the state behind a user card. A lazily created singleton receives a GetUserCardRsp through
 * InitUserInfo and copies its fields into a fresh UserBaseInfo, stored as either the noble or the
 * normal profile. It also derives flags for noble status, pet display, manager buttons and card
 * size. InitUserInfo then asks the server for the viewer's relation to that user, and the
 * subscribe, unsubscribe and chat commands act on the same lUserId; each network reply compares
 * the uid captured at request time with the current lUserId and drops itself if another card has
 * been loaded since. The noble button label is kept in sync by a UserInfoNotice handler and reset
 * on logout, and nearly every method swallows exceptions, so a failure midway keeps whatever was
 * assigned before it.
 */
using System;
using BelvaTra.UILibrary.Helper;
using Zenterix.MsgBus;
using System.Windows;
using ZENTERIX;
using Zenterix.Converter.Interface;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.IO;
using Zenterix.MsgBus.Model.WatchRoom;
using Zenterix.MsgBus.Model;
using BelvaTra.MsgBox;
using BelvaTra.Log;
using BelvaTra.Net;
using Zenterix.MsgBus.UPBusiness;
using BelvaTra.Dispatcher;
using Zenterix.MsgBus.UPWork;
using BelvaTra.Login;
using Wup;

namespace Zenterix.RoomInteractive.UserInfo
{
    /// <summary>
    /// Plain profile record for the card. Its auto properties raise no change notifications, so the
    /// view only refreshes when a whole new instance is assigned to NormalUserBaseInfo or
    /// NobleUserBaseInfo. The defaults (placeholder avatar URI, male, level 1, age 1, empty
    /// strings) stand until InitUserInfo overwrites them, and InitUserInfo builds a new instance
    /// for each response.
    /// </summary>
    internal class UserBaseInfo
    {
        public string sNick{ get; set; } = "";
        public string sAvatar{ get; set; } = "pack://application:,,,/Zenterix.RoomInteractive;Component/Resources/UserInfo/empty_img.png";
        public bool bMale{ get; set; } = true;
        public int iLevel{ get; set; } = 1;
        public int iAge{ get; set; } = 1;
        public string sLocation{ get; set; } = "";
        public string sZenterixId{ get; set; } = "";
        public int iSubscribedCount{ get; set; }

        public UserBaseInfo()
        {
        }
    }

    internal class UserInfoViewModel : ViewModelBase
    {
        /// <summary>
        /// Lazy&lt;T&gt; built with only a factory is thread-safe by default, so the private
        /// constructor and its event registrations run once, on first access to Instance.
        /// </summary>
        private static readonly Lazy<UserInfoViewModel> _lazy = new Lazy<UserInfoViewModel>(() => new UserInfoViewModel());

        public static UserInfoViewModel Instance => _lazy.Value;

        /// <summary>
        /// Two separate profile slots: InitUserInfo fills only the one matching the user's noble
        /// state, so the other keeps the previous card's data and bNoble decides which one is
        /// relevant.
        /// </summary>
        public UserBaseInfo NormalUserBaseInfo{ get { return _NormalUserBaseInfo; } set { Set(ref _NormalUserBaseInfo, value); } }
        public UserBaseInfo NobleUserBaseInfo{ get { return _NobleUserBaseInfo; } set { Set(ref _NobleUserBaseInfo, value); } }
        public bool bNoble{ get { return _bNoble; } set { if (!Set(ref _bNoble, value))return; } }
        public bool bHasSubscribed{ get { return _bHasSubscribed; } set { if (!Set(ref _bHasSubscribed, value))return; } }
        /// <summary>
        /// Uid of the card currently shown; a plain field used by all three commands and by every
        /// reply callback as the staleness check.
        /// </summary>
        public long lUserId;
        public FansInfo fansInfo;
        public NobleLevelInfo tNobleLevel{ get { return _tNobleLevel; } set { if (!Set(ref _tNobleLevel, value))return; } }
        public bool bShowManageButton{ get { return _bShowManageButton; } set { if (!Set(ref _bShowManageButton, value))return; } }
        public bool bShowZenterixNumber{ get { return _bShowZenterixNumber; } set { if (!Set(ref _bShowZenterixNumber, value))return; } }
        public string sOpenNobel{ get { return _sOpenNobel; } set { if (!Set(ref _sOpenNobel, value))return; } }

        public int iDiyBgId{ get { return _iDiyBgId; } set { if (!Set(ref _iDiyBgId, value))return; } }
        public long lDiyPetId;
        public bool bHasPet{ get { return _bHasPet; } set { if (!Set(ref _bHasPet, value))return; } }

        /// <summary>
        /// Plain fields without change notification, written by AdjustCardShowSize at the end of
        /// InitUserInfo, so a view must read them after that call.
        /// </summary>
        public int iCardShowWidth = 320;
        public int iCardShowHeight = 478;

        public string sZenterixNum = "";
        public string sUserNick = "";
        /// <summary>
        /// Raw avatar URL, kept even when empty and passed to the chat notice, whereas the
        /// profile's sAvatar falls back to the placeholder.
        /// </summary>
        string sOrginAvatar = "";
        private UserBaseInfo _NormalUserBaseInfo = new UserBaseInfo();
        private UserBaseInfo _NobleUserBaseInfo = new UserBaseInfo();

        private bool _bNoble = true;
        private bool _bHasSubscribed = false;
        private NobleLevelInfo _tNobleLevel;
        private bool _bShowManageButton = false;
        private bool _bShowZenterixNumber = false;
        private string _sOpenNobel = "开通贵族";

        private int _iDiyBgId = 0;
        private bool _bHasPet = false;

        /// <summary>
        /// Both registrations write sOpenNobel and live as long as the singleton; if registering
        /// throws, the exception is swallowed and the label stays at its default.
        /// </summary>
        private UserInfoViewModel()
        {
            try
            {
                LoginService.Instance.LoginStateChanged += _onLoginStateChanged;

                UIDispatcher.Instance.Register(typeof(UserInfoNotice).ToString(), (obj) =>
                {
                    var pTmpItem = obj as UserInfoNotice;
                    // The alternate label is used only when NobleLevel is at least 1 and
                    // NobleState differs from 1, e.g. level 3 with state 2 gets it, while level 3
                    // with state 1, or level 0, gets the default text.
                    if (pTmpItem.NobleLevel >= 1 && pTmpItem.NobleState != 1)
                    {
                        this.sOpenNobel = "续费贵族";
                    }
                    else
                    {
                        this.sOpenNobel = "开通贵族";
                    }
                });

            }
            catch { }
        }

        private void _onLoginStateChanged(LoginContext loginContext)
        {
            // Only logout resets the label; logging in leaves it unchanged until a UserInfoNotice
            // arrives.
            if (!loginContext.bLogined)
            {
                this.sOpenNobel = "开通贵族";
            }
        }

        /// <summary>
        /// Entry point for each card; a null response is ignored and leaves the previous card's
        /// state. Order matters: bNoble and bHasPet must be final before AdjustCardShowSize reads
        /// them.
        /// </summary>
        public void InitUserInfo(GetUserCardRsp rsp)
        {
            if (rsp == null) return;
            try
            {
                lUserId = rsp.tUsrBase.lUid;
                sZenterixNum = rsp.tUsrBase.sZenterixId;
                sUserNick = rsp.tUsrBase.sNickName;
                sOrginAvatar = rsp.tUsrBase.sAvatarUrl;
                UserBaseInfo newInfo = new UserBaseInfo();
                newInfo.sNick = rsp.tUsrBase.sNickName;
                // An empty avatar URL keeps the placeholder from UserBaseInfo's default.
                if (sOrginAvatar.Length > 0)
                {
                    newInfo.sAvatar = sOrginAvatar;
                }
                newInfo.sZenterixId = rsp.tUsrBase.sZenterixId;
                newInfo.iAge = rsp.iAge;
                newInfo.sLocation = rsp.tUsrBase.sLocation;
                // An empty location is replaced by a fixed placeholder string so the card never
                // shows a blank field.
                if (newInfo.sLocation.Length <= 0)
                {
                    newInfo.sLocation = "无";
                }
                newInfo.iLevel = rsp.tUsrBase.iUserLevel;
                newInfo.iSubscribedCount = rsp.iSubscribedCount;

                //1-男，0-女
                newInfo.bMale = rsp.tUsrBase.iGender == 1 ? true : false;

                // Cleared to null when absent so fan data from the previous card does not carry
                // over.
                if (rsp.tFansInfo != null)
                {
                    fansInfo = rsp.tFansInfo.tInfo;
                }
                else
                {
                    fansInfo = null;
                }

                // A user counts as noble only when tNobleInfo exists and its level is above 0; a
                // missing info or level 0 takes the normal branch.
                if (rsp.tNobleInfo != null && rsp.tNobleInfo.iNobleLevel > 0)
                {
                    NobleLevelInfo nobleLevel = new NobleLevelInfo();
                    nobleLevel.iNobleLevel = rsp.tNobleInfo.iNobleLevel;
                    // Without tLevelAttr, iAttrType keeps NobleLevelInfo's default value.
                    if (rsp.tNobleInfo.tLevelAttr != null)
                    {
                        nobleLevel.iAttrType = rsp.tNobleInfo.tLevelAttr.iAttrType;
                    }
                    tNobleLevel = nobleLevel;

                    this.NobleUserBaseInfo = newInfo;
                    this.bNoble = true;
                }
                else
                {
                    this.NormalUserBaseInfo = newInfo;
                    // Normal users get an empty NobleLevelInfo rather than null, so after
                    // InitUserInfo the binding on tNobleLevel has an object either way.
                    this.tNobleLevel =  new NobleLevelInfo();
                    this.bNoble = false;
                }

                // A pet id of 0 stands for no pet and is also the reset value when tPetInfo is
                // missing.
                if (rsp.tPetInfo != null)
                {
                    lDiyPetId = rsp.tPetInfo.lPetId;
                }
                else
                {
                    lDiyPetId = 0;
                }

                this.iDiyBgId = rsp.iDiyId;

                // These flags come from the viewer's own role in the current room, not from the
                // card's user. The number shows for managers or whitelisted viewers, e.g. not a
                // manager but whitelisted gives a hidden manage button and a visible number.
                this.bShowManageButton = false;
                var userRole = CenterInfo.Instance.WatchRoomInfo.UserRoomRole;
                this.bShowManageButton = userRole.bIsRoomManager;
                this.bShowZenterixNumber = this.bShowManageButton || userRole.bInShowUidWhiteList;

                // Nobles always count as having a pet; non-nobles only when a pet id exists and
                // its cached name image is on disk. E.g. non-noble with pet id 0 gives false; with
                // a nonzero id but no cached file, false.
                this.bHasPet = this.bNoble;
                if (!bNoble && lDiyPetId > 0)
                {
                    string sPetResMd5 = PropertyImpl.GetPetResPackageMd5(lDiyPetId);
                    string sUserPetResPath = Path.Combine(Path.GetTempPath(), "zenterix_pc\\Cache\\Pet\\Res");
                    // Path shape is <temp>\zenterix_pc\Cache\Pet\Res\<md5>\pet_name.png; only the
                    // existence of this file is checked, not its contents.
                    sUserPetResPath = string.Format("{0}\\{1}\\pet_name.png", sUserPetResPath, sPetResMd5);
                    this.bHasPet = File.Exists(sUserPetResPath);
                }

                // Resets bHasSubscribed to false at once; the real state arrives later in an
                // asynchronous reply, possibly after this method returns.
                FetchSubscribeState(this.lUserId);

                // Runs after bNoble and bHasPet are final, since it reads both.
                AdjustCardShowSize();

                var debugInfo = string.Format("uid:{0}, card id:{1}, pet id:{2}", lUserId, iDiyBgId, lDiyPetId);
                Logging.Impl.Info(debugInfo);
            }
            catch { }
        }

        /// <summary>
        /// Clearing the flag first means a logged-out viewer, a failed request or a null reply all
        /// leave the card showing not subscribed.
        /// </summary>
        void FetchSubscribeState(long lUid)
        {
            try
            {
                this.bHasSubscribed = false;

                if (!CenterInfo.Instance.UserInfo.bLogined)
                {
                    return;
                }

                GetRelationReq req = new GetRelationReq();
                req.tId = CenterInfo.Instance.UserId(false);
                req.lUid = this.lUserId;

                NetImpl.Req(new TafReq
                {
                    Pack = WupHelper.MakeupPacket(req, "huyauserui", "getRelation"),
                    ActOnCall = (pack, _, arg3, arg4) =>
                    {
                        try
                        {
                            // Drops the reply if another card was loaded while the request was in
                            // flight.
                            if (lUid != lUserId) return;
                            var resp = WupHelper.PacketToResp<GetRelationRsp>(pack);
                            if (resp == null)
                            {
                                return;
                            }

                            // Only the KSubscribe bit of iRelation matters: a relation value with
                            // that bit plus other bits still yields true, and any value without it
                            // yields false.
                            int subscribeBit = resp.tItem.iRelation & (int)SubscribeValue.KSubscribe;
                            this.bHasSubscribed = subscribeBit == (int)SubscribeValue.KSubscribe;
                        }
                        catch
                        {

                        }
                    },
                });
            }
            catch
            {

            }
        }


        private DelegateCommand _SubScribeCommand;
        /// <summary>
        /// Created once on first access; a logged-out viewer is sent to login instead, and the
        /// subscribe request is not resumed afterwards.
        /// </summary>
        public DelegateCommand SubScribeCommand => _SubScribeCommand ??= new DelegateCommand(obj
              => {
                  if (!CenterInfo.Instance.UserInfo.bLogined)
                  {
                      LoginService.Instance.Login();
                      return;
                  }
                  ReqSubscribe(this.lUserId);
              });

        /// <summary>
        /// Re-checks login itself, so a direct call while logged out sends nothing.
        /// </summary>
        public void ReqSubscribe(long lUid)
        {
            try
            {
                if (!CenterInfo.Instance.UserInfo.bLogined)
                {
                    return;
                }

                ModRelationReq req = new ModRelationReq();
                req.tId = CenterInfo.Instance.UserId(false);
                req.lUid = lUid;
                req.iOp = (int)ModRelationOP.KModOpAdd;

                NetImpl.Req(new TafReq
                {
                    Pack = WupHelper.MakeupPacket(req, "huyauserui", "addSubscribe"),
                    ActOnCall = (pack, _, ret, arg4) =>
                    {
                        // Stale replies for a card that has since been replaced are ignored.
                        if (lUid != lUserId)
                            return;
                        // Result code 929 invokes LoginService's optional safe-verification action
                        // and leaves bHasSubscribed untouched.
                        if (ret == 929)
                        {
                            Logging.Impl.Info("防黑产安全认证");
                            LoginService.Instance.ActShowUserSafeVerifyWnd?.Invoke();
                            return;
                        }
                        var resp = WupHelper.PacketToResp<ModRelationRsp>(pack);
                        if (resp == null)
                        {
                            return;
                        }

                        // Success requires ret 0 and an empty server message, e.g. ret 0 with a
                        // message yields false and shows that message in a box without a cancel
                        // button. Only success publishes ActUpdateSubscribe(lUid, true).
                        this.bHasSubscribed = (ret == 0 && resp.sMessage.Length == 0) ? true : false;
                        if (resp.sMessage.Length != 0)
                        {
                            BelvaTra.MsgBox.Impl.ShowAsync(new BelvaTra.MsgBox.Option.MessageBoxOption() { MsgText = resp.sMessage, CancelVisible = false }) ;
                        }

                        if (this.bHasSubscribed)
                        {
                            CenterInfo.Instance.ActUpdateSubscribe?.Invoke(lUid, true);
                        }
                    },
                });
            }
            catch
            {

            }
        }



        private DelegateCommand _DelSubScribeCommand;
        public DelegateCommand DelSubScribeCommand => _DelSubScribeCommand ??= new DelegateCommand(obj
            => {
                if (!CenterInfo.Instance.UserInfo.bLogined)
                {
                    LoginService.Instance.Login();
                    return;
                }
                // Same login gate as the subscribe command, followed by the removal request.
                ReqDelSubscribe(this.lUserId);
            });

        public void ReqDelSubscribe(long lUid)
        {
            try
            {
                if (!CenterInfo.Instance.UserInfo.bLogined)
                {
                    return;
                }

                ModRelationReq req = new ModRelationReq();
                req.tId = CenterInfo.Instance.UserId(false);
                req.lUid = lUid;
                req.iOp = (int)ModRelationOP.KModOpDel;

                NetImpl.Req(new TafReq
                {
                    Pack = WupHelper.MakeupPacket(req, "huyauserui", "delSubscribe"),
                    ActOnCall = (pack, _, ret, arg4) =>
                    {
                        try
                        {
                            if (lUid != lUserId)
                                return;
                            if (ret == 929)
                            {
                                Logging.Impl.Info("防黑产安全认证");
                                LoginService.Instance.ActShowUserSafeVerifyWnd?.Invoke();
                                return;
                            }
                            var resp = WupHelper.PacketToResp<ModRelationRsp>(pack);
                            if (resp == null)
                            {
                                return;
                            }

                            // Inverse of the subscribe rule: the flag stays true unless ret is 0
                            // and the message is empty, so a failed removal still shows as
                            // subscribed, and only a confirmed removal publishes
                            // ActUpdateSubscribe(lUid, false).
                            this.bHasSubscribed = (ret == 0 && resp.sMessage.Length == 0) ? false : true;
                            if (resp.sMessage.Length != 0)
                            {
                                BelvaTra.MsgBox.Impl.ShowAsync(new BelvaTra.MsgBox.Option.MessageBoxOption() { MsgText = resp.sMessage, CancelVisible = false });
                            }

                            if (!this.bHasSubscribed)
                            {
                                CenterInfo.Instance.ActUpdateSubscribe?.Invoke(lUid, false);
                            }
                        }
                        catch
                        {

                        }
                    },
                });
            }
            catch
            {

            }
        }

        /// <summary>
        /// Width is fixed at 320; height is 478 for nobles and for non-nobles with a pet, 372
        /// otherwise, e.g. a non-noble without a cached pet image gets 320 by 372.
        /// </summary>
        void AdjustCardShowSize()
        {
            if (this.bNoble)
            {
                this.iCardShowWidth = 320;
                this.iCardShowHeight = 478;
            }
            else
            {
                this.iCardShowWidth = 320;
                if (this.bHasPet)
                {
                    this.iCardShowHeight = 478;
                }
                else
                {
                    this.iCardShowHeight = 372;
                }
            }
        }

        private DelegateCommand _SendIMCommand;
        /// <summary>
        /// Posts a ChatToUser notice through UIDispatcher for whatever listener handles it. It
        /// carries the raw avatar URL, which may be empty, and the current subscribe flag, which is
        /// still the false reset value if the relation reply has not arrived yet.
        /// </summary>
        public DelegateCommand SendIMCommand => _SendIMCommand ??= new DelegateCommand(obj
              => {
                  try
                  {
                      if (!CenterInfo.Instance.UserInfo.bLogined)
                      {
                          LoginService.Instance.Login();
                          return;
                      }
                      ChatToUser notice = new ChatToUser();
                      notice.lUid = lUserId;
                      notice.sAvatar = sOrginAvatar;
                      notice.sNick = sUserNick;
                      notice.bSubscribe = bHasSubscribed;

                      UIDispatcher.Instance.PostMessage(notice);
                  }
                  catch { }
              });


        /// <summary>
        /// Pack-relative icon paths for the manage dropdown in noble and normal styles; nothing in
        /// this class changes them after initialization.
        /// </summary>
        public string sNobelMgrBtnIcon{ get { return _sNobelMgrBtnIcon; } set { if (!Set(ref _sNobelMgrBtnIcon, value))return; } }
        public string sNobelMgrBtnHoverIcon{ get { return _sNobelMgrBtnHoverIcon; } set { if (!Set(ref _sNobelMgrBtnHoverIcon, value))return; } }
        public string sNormalMgrBtnIcon{ get { return _sNormalMgrBtnIcon; } set { if (!Set(ref _sNormalMgrBtnIcon, value))return; } }
        public string sNormalMgrBtnHoverIcon{ get { return _sNormalMgrBtnHoverIcon; } set { if (!Set(ref _sNormalMgrBtnHoverIcon, value))return; } }

        private string _sNobelMgrBtnIcon = @"/Zenterix.RoomInteractive;Component/Resources/UserInfo/icon_drop_down_1.png";
        private string _sNobelMgrBtnHoverIcon = @"/Zenterix.RoomInteractive;Component/Resources/UserInfo/icon_drop_down_1_hover.png";
        private string _sNormalMgrBtnIcon = @"/Zenterix.RoomInteractive;Component/Resources/UserInfo/icon_drop_down_2.png";
        private string _sNormalMgrBtnHoverIcon = @"/Zenterix.RoomInteractive;Component/Resources/UserInfo/icon_drop_down_2_hover.png";
    }
}
