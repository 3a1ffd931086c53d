/*
 * Holds the signed-in user's identity, profile fields and audio settings in one bindable instance.
 * UpdateUid stores the id and derives the business id from it. Until a profile has loaded, it also
 * requests the profile from the server. The reply fills the nickname, gender, avatar and signature
 * and sets bInit, after which UpdateUid no longer asks. HandleLogout forwards a logout notice to
 * LogoutEvent subscribers.
 */
using System;
using System.Resources;
using System.Windows;
using PeldaVo.Base.Utility;
using BelvaTra;
using BelvaTra.Log;
using BelvaTra.Login;
using BelvaTra.Net;
using BelvaTra.UI;

namespace PeldaVo.Base.User
{
    public sealed class UserService : ViewModelBase
    {
        public enum UserType
        {
            Owner,
            MicUser,
            Audience,
            // The names the room process (130) gives the same three.
            president = Owner,
            Speaker = MicUser,
            Listener = Audience,
        }

        public static UserService Instance
        {
            get { return lazeVM.Value; }
        }

        public EventHandler LogoutEvent;
        public string sNick { get; set; } = "";
        public string sAvatar { get; set; } = "";
        public string sStreamName { get; set; } = "";
        public string sUserSign { get; set; } = "";
        public int iUserGender { get; set; }
        private ZENTERIX.UserId _zenterixId { get; set; } = new ZENTERIX.UserId();
        private CYLANIA.BizUserId _zenterixBizId { get; set; } = new CYLANIA.BizUserId();
        private string _sAppCommonData { get; set; } = "";
        private string _sPresenterVerifyUrl { get; set; } = "";
        /// <summary>
        /// Set only after a profile reply has been applied. It stays false when requests fail, so
        /// each later UpdateUid tries again.
        /// </summary>
        private bool bInit { get; set; }

        /// <summary>
        /// The volume, ban and role properties pass their own name as a string to the base class
        /// Set; that string is kept equal to the property name.
        /// </summary>
        private int _micVolume = 100;
        public int micVolume
        {
            get { return _micVolume; }
            set { Set("micVolume", ref _micVolume, value); }
        }

        private int _audioVolume = 100;
        public int audioVolume
        {
            get { return _audioVolume; }
            set { Set("audioVolume", ref _audioVolume, value); }
        }

        /// <summary>
        /// Plain public fields that do not go through Set, unlike the properties around them.
        /// </summary>
        public int micVolumeOld = 100;
        public int audioVolumeOld = 100;
        private bool _bSelfMicBanned = false;
        public bool bSelfMicBanned
        {
            get { return _bSelfMicBanned; }
            set { Set("bSelfMicBanned", ref _bSelfMicBanned, value); }
        }

        private UserType _myUserType = UserType.Audience;
        public UserType myUserType
        {
            get { return _myUserType; }
            set { Set("myUserType", ref _myUserType, value); }
        }

        public ZENTERIX.UserId UserId()
        {
            return _zenterixId;
        }

        /// <summary>
        /// Returns the id built by the last UpdateUid, or an empty BizUserId before the first call.
        /// </summary>
        public CYLANIA.BizUserId BizUserId()
        {
            return _zenterixBizId;
        }

        public string AppCommonData()
        {
            return _sAppCommonData;
        }

        public string PresenterVerifyUrl()
        {
            return _sPresenterVerifyUrl;
        }

        /// <summary>
        /// Rebuilds BizUserId from id on every call, with sBizId fixed to "zenterix" and the token
        /// wrapped in an AuthToken. id must not be null.
        /// </summary>
        public void UpdateUid(ZENTERIX.UserId id)
        {
            _zenterixId = id;
            CYLANIA.BizUserId bizId = new CYLANIA.BizUserId
            {
                sBizId = "zenterix",
                sGuid = id.sGuid,
                lUid = id.lUid,
                sUA = id.sZenteRixUA,
                tToken = new CYLANIA.AuthToken()
                {
                    iType = id.iTokenType,
                    sToken = id.sToken
                }
            };
            _zenterixBizId = bizId;
            // Once a profile has loaded, a new id only replaces the stored ids; the profile fields
            // keep the earlier values.
            if (bInit)
            {
                return;
            }

            _getUserProfile(id.lUid);
        }

        public void UpdateAppCommonData(string data)
        {
            _sAppCommonData = data;
        }

        public void UpdateVerifyUrl(string url)
        {
            _sPresenterVerifyUrl = url;
        }

        /// <summary>
        /// Hands the request to NetService with the request object as reqContext, so the reply
        /// handler can tell which uid it was for.
        /// </summary>
        private void _getUserProfile(long uid)
        {
            try
            {
                ZENTERIX.GetUserProfileReq req = new ZENTERIX.GetUserProfileReq
                {
                    tId = _zenterixId,
                    lUid = uid
                };

                BelvaTra.Net.TafReq tr = new BelvaTra.Net.TafReq();
                tr.reqPack = Wup.WupHelper.MakeupPacket(req, @"huyauserui", @"getUserProfile");
                tr.reqContext = req;
                tr.OnCallRsp += _onGetUserProfileAction;
                NetService.Instance.Req(tr);

                LoginService.LogInfo(string.Format("req user profile: uid={0}", req.lUid));
            }
            catch
            {
                // ignored
            }
        }

        private void _onGetUserProfileAction(TafRsp obj)
        {
            try
            {
                // A null reply, a non-zero retCode or a missing packet is logged and ignored. With
                // retCode 0 but no packet, the log reads retCode:0.
                if (obj == null || obj.retCode != 0 || obj.rspPack == null)
                {
                    string err = "user profile rsp is null! ";
                    if (obj != null)
                    {
                        err = string.Format("user profile rsp parm error! , retCode:{0}", obj.retCode);
                    }

                    LoginService.LogError(err);
                    return;
                }

                var req = obj.reqContext as ZENTERIX.GetUserProfileReq;
                // Drops stale replies. After UpdateUid(uid 1) and then UpdateUid(uid 2), both
                // before any reply, the reply for uid 1 is ignored here and only the reply for uid
                // 2 fills the profile.
                if (req.lUid != _zenterixId.lUid)
                {
                    return;
                }


                var rsp = Wup.WupHelper.PacketToResp<ZENTERIX.GetUserProfileRsp>(obj.rspPack);
                // A reply without tUserBase leaves bInit false, so the next UpdateUid requests the
                // profile again.
                if (rsp?.tUserProfile?.tUserBase == null)
                {
                    LoginService.LogError("rsp error!");
                    return;
                }

                sNick = rsp.tUserProfile.tUserBase.sNickName;
                iUserGender = rsp.tUserProfile.tUserBase.iGender;
                sAvatar = rsp.tUserProfile.tUserBase.sAvatarUrl;
                sUserSign = rsp.tUserProfile.tUserBase.sSign;

                bInit = true;

                LoginService.LogInfo(string.Format("NickName={0}, UserGender={1}, Avatar={2}", 
                    sNick, iUserGender, sAvatar));

            }
            catch
            {
                // ignored
            }
        }

        /// <summary>
        /// Raises LogoutEvent with null sender and arguments; handler exceptions are swallowed.
        /// </summary>
        public void HandleLogout()
        {
            try
            {
                LogoutEvent?.Invoke(null, null);
            }
            catch
            {
                // ignored
            }
        }

        /// <summary>
        /// Created on first use of Instance.
        /// </summary>
        private static Lazy<UserService> lazeVM = new Lazy<UserService>(() =>
        {
            return new UserService();
        });
    }
}
