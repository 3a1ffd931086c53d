/*
 * Holds one mutable snapshot of the signed-in user and of the room currently entered, filled from
 * network replies and from live-room messages. RefreshUserInfo sends three requests for profile,
 * level and noble data without waiting. Each reply reaches its own callback, which writes its own
 * group of properties, so the code does not depend on which reply lands first. Session values such
 * as token, cookie and anonymous uid are copied from FXService.Instance when the profile reply is
 * handled, not when the request is sent. SetLivingInfo either fills or clears the room properties,
 * and EncryptSalt derives the encoded id stored with them.
 */
using System;
using System.Text;
using Wup;
using ZENTERIX;
using BelvaTra.Net;
using BelvaTra;
using BelvaTra.Management;
using BelvaTra.Login;
using System.Text.Json.Serialization;

namespace DaldeVio.ViewModel
{
    /// <summary>
    /// Plain auto-properties with no change notification; strings start empty rather than null, and
    /// numbers start at zero except iMediaState.
    /// </summary>
    public class LoginUserInfo
    {
        public string sNickName
        {
            set;
            get;
        } = "";
        public string sAvatarUrl
        {
            set;
            get;
        } = "";
        public long lUid
        {
            set;
            get;
        }
        public int iGender
        {
            set;
            get;
        }
        public long lYYId
        {
            set;
            get;
        }
        public int iCertified
        {
            set;
            get;
        }
        public int iSubscribedCount
        {
            set;
            get;
        }
        public int iSubscribeToCount
        {
            set;
            get;
        }
        public int iUserLevel
        {
            set;
            get;
        }
        public long lUserExp
        {
            set;
            get;
        }
        public int iBirthday
        {
            set;
            get;
        }
        public string sSign
        {
            set;
            get;
        } = "";
        public string sArea
        {
            set;
            get;
        } = "";
        public string sLocation
        {
            set;
            get;
        } = "";
        public string sRegisterTime
        {
            set;
            get;
        } = "";
        public int iFreezeTime
        {
            set;
            get;
        }
        public int iBindPhone
        {
            set;
            get;
        }
        public string sZenterixId
        {
            set;
            get;
        } = "";
        /// <summary>
        /// In this class it is written only in OnUserProfile, so it reflects login state at the
        /// moment the last profile reply was handled.
        /// </summary>
        public bool bLogined
        {
            set;
            get;
        }
        public string sToken
        {
            set;
            get;
        } = "";
        public int iTokenType
        {
            set;
            get;
        }
        public string sGuid
        {
            set;
            get;
        } = "";
        public string sCookie
        {
            set;
            get;
        } = "";
        public string sZenteRixUA
        {
            set;
            get;
        } = "";
        public long lAnonymousUid
        {
            set;
            get;
        }
        /// <summary>
        /// These four are zeroed at the start of every level-info reply and stay zero if that reply
        /// is empty or cannot be decoded.
        /// </summary>
        public long lCurrLevelExp
        {
            set;
            get;
        }
        public long lNextLevelExp
        {
            set;
            get;
        }
        public long lDailyIncExp
        {
            set;
            get;
        }
        public long lNext2LevelExp
        {
            set;
            get;
        }
        public long lPid
        {
            set;
            get;
        }
        public long lValidDate
        {
            set;
            get;
        }
        public int iNobleLevel
        {
            set;
            get;
        }
        public int iNoblePet
        {
            set;
            get;
        }
        public string sNobleName
        {
            set;
            get;
        } = "";
        public int iNobleStatus
        {
            set;
            get;
        }
        /// <summary>
        /// Derived rather than received: true when the last noble reply had iNobleStatus 2 or 4.
        /// </summary>
        public bool isNoble
        {
            set;
            get;
        }
        public int iNobleType
        {
            set;
            get;
        }
        public int iRemainDays
        {
            set;
            get;
        }
        public string sQiMei36
        {
            set;
            get;
        } = "";
        public string sQiMei32
        {
            set;
            get;
        } = "";
        public string sMid
        {
            set;
            get;
        } = "";
        public string sAppVersion
        {
            set;
            get;
        } = "";
        /// <summary>
        /// Starts at 1004, and both SetLivingInfo overloads set it back to 1004 on enter and on
        /// leave.
        /// </summary>
        public int iMediaState
        {
            set;
            get;
        } = 1004;

        public long lRoomPid
        {
            set;
            get;
        }
        /// <summary>
        /// EncryptSalt applied to lRoomPid's decimal text; empty when no room is entered.
        /// </summary>
        public string sEncryptPid
        {
            set;
            get;
        } = "";
        public long lRoomTid
        {
            set;
            get;
        }
        public long lRoomSid
        {
            set;
            get;
        }
        public long lRoomId
        {
            set;
            get;
        }
        public int iRoomGameID
        {
            set;
            get;
        }
        public int iSourceType
        {
            set;
            get;
        }
        public string sRoomPresenterNick
        {
            set;
            get;
        } = "";
        public string sRoomPresenterAvatar
        {
            set;
            get;
        } = "";
        public int iLiveStartTime
        {
            set;
            get;
        }
        public long lAttendeeCount
        {
            set;
            get;
        } = 0;
        public bool bRoomLiving
        {
            set;
            get;
        }
        public int iLiveCompany
        {
            set;
            get;
        }
        public string sRoomLiveDesc
        {
            set;
            get;
        } = "";
        public string sGameName
        {
            set;
            get;
        } = "";
        public int iRecentLiveSourceType
        {
            set;
            get;
        }
        public bool bCurPresenterSubscribe
        {
            set;
            get;
        }
        /// <summary>
        /// The machine id and entry assembly version are read once here and never refreshed
        /// afterwards.
        /// </summary>
        public LoginUserInfo()
        {
            sMid = BelvaTra.Management.Utils.GetMachineId();
            sAppVersion = System.Reflection.Assembly.GetEntryAssembly().GetName().Version.ToString();
        }
        //刷新
        public void RefreshUserInfo()
        {
            // Only sends the requests; the properties change later, when the callbacks run, and
            // stay unchanged until then.
            GetUserProfileAsync();
            GetUserLevelInfoAsync();

            GetNobleInfoAsync();
        }

        private void GetUserProfileAsync()
        {
            TafReq req = new TafReq();

            GetUserProfileReq msg = new GetUserProfileReq();
            msg.tId = FXService.Instance.UserId(false);
            msg.lUid = FXService.Instance.lUid;
            // The request object is also stored as reqContext so the callback can compare the uid
            // it was sent for with the current one.
            req.reqPack = WupHelper.MakeupPacket<GetUserProfileReq>(msg, "huyauserui", "getUserProfile");
            req.reqContext = msg;
            req.OnCallRsp += (OnGetUserProfileAction);
            NetService.Instance.Req(req);
        }
        private void GetUserLevelInfoAsync()
        {
            try
            {
                GetUserLevelInfoReq msg = new GetUserLevelInfoReq();
                msg.tId = FXService.Instance.UserId(false);
                TafReq req = new TafReq();
                // No reqContext is set here, so the level callback cannot tell which uid a reply
                // belongs to.
                req.reqPack = WupHelper.MakeupPacket<GetUserLevelInfoReq>(msg, "mobileui", "getUserLevelInfo");
                req.OnCallRsp += (OnGetUserLevelInfoAction);
                NetService.Instance.Req(req);
                // This logs that the request was handed to NetService, not that it succeeded.
                LoginService.LogInfo(string.Format("Req Is Sended: Uid={0}, TokenType={1}", msg.tId.lUid, msg.tId.iTokenType));
            }
            catch(Exception ex)
            {
                LoginService.LogError(ex.Message);
            }
        }
        private void GetNobleInfoAsync()
        {
            try
            {
                NobleInfoReq msg = new NobleInfoReq();
                // Uses UserId(true), unlike the other two requests, and takes lUid from that
                // result rather than from FXService.Instance.lUid.
                msg.tUserId = FXService.Instance.UserId(true);
                msg.lUid = msg.tUserId.lUid;
                TafReq req = new TafReq();
                req.reqPack = WupHelper.MakeupPacket<NobleInfoReq>(msg, "NobleServer", "GetNobleInfo");
                req.OnCallRsp += (OnGetNobleInfoAction);
                NetService.Instance.Req(req);
            }
            catch(Exception ex)
            {
                LoginService.LogError(ex.Message);
            }
        }
        private void OnGetUserProfileAction(TafRsp obj)
        {
            try
            {
                // On transport failure, a nonzero retCode or an empty pack, an empty response goes
                // through OnUserProfile instead of leaving the old values in place.
                if (obj == null || obj.retCode != 0 || obj.rspPack == null)
                {
                    OnUserProfile(new GetUserProfileRsp());
                    return;
                }
                // A reply for a uid that is no longer current is dropped, so a late answer for an
                // earlier account cannot overwrite the current one.
                if((obj.reqContext as GetUserProfileReq).lUid!=FXService.Instance.lUid)
                {
                    return;
                }
                GetUserProfileRsp rsp = WupHelper.PacketToResp<GetUserProfileRsp>(obj.rspPack);
                // A decoded reply without a user base is treated like a failed call: it is logged
                // and an empty response is passed on.
                if (rsp == null || rsp.tUserProfile == null || rsp.tUserProfile.tUserBase == null)
                {
                    LoginService.LogError("rsp error!");
                    OnUserProfile(new GetUserProfileRsp());
                    return;
                }
                OnUserProfile(rsp);
            }
            catch
            { }
        }
        /// <summary>
        /// Copies every profile field first and then the session values. If an access throws, the
        /// empty catch keeps the fields already assigned and skips the rest.
        /// </summary>
        private void OnUserProfile(GetUserProfileRsp userProfile)
        {
            try
            {
                lUid = userProfile.tUserProfile.tUserBase.lUid;
                sNickName = userProfile.tUserProfile.tUserBase.sNickName;
                sAvatarUrl = userProfile.tUserProfile.tUserBase.sAvatarUrl;                
                iGender = userProfile.tUserProfile.tUserBase.iGender;
                lYYId = userProfile.tUserProfile.tUserBase.lYYId;
                iCertified = userProfile.tUserProfile.tUserBase.iCertified;
                iSubscribedCount = userProfile.tUserProfile.tUserBase.iSubscribedCount;
                iSubscribeToCount = userProfile.tUserProfile.tUserBase.iSubscribeToCount;
                iUserLevel = userProfile.tUserProfile.tUserBase.iUserLevel;
                lUserExp = userProfile.tUserProfile.tUserBase.lUserExp;
                iBirthday = userProfile.tUserProfile.tUserBase.iBirthday;
                sSign = userProfile.tUserProfile.tUserBase.sSign;
                sArea = userProfile.tUserProfile.tUserBase.sArea;
                sLocation = userProfile.tUserProfile.tUserBase.sLocation;
                sRegisterTime = userProfile.tUserProfile.tUserBase.sRegisterTime;
                iFreezeTime = userProfile.tUserProfile.tUserBase.iFreezeTime;
                iBindPhone = userProfile.tUserProfile.tUserBase.iBindPhone;
                sZenterixId = userProfile.tUserProfile.tUserBase.sZenterixId;
                // The following values come from FXService at callback time, so they match the
                // session at that moment even if the reply is for an earlier request.
                bLogined = FXService.Instance.bLogined;
                sToken = FXService.Instance.UserId(false).sToken;
                iTokenType = FXService.Instance.UserId(false).iTokenType;
                sGuid = FXService.Instance.UserId(false).sGuid;
                sCookie = FXService.Instance.UserId(false).sCookie;
                sZenteRixUA = FXService.Instance.UserId(false).sZenteRixUA;
                lAnonymousUid = FXService.Instance.lAnonymousUid;
                sQiMei36 = FXService.Instance.UserId(false).sQIMEI;   
                sQiMei32 = QiMei.GetQiMei32();
            }
            catch
            { }
        }
        private void OnGetUserLevelInfoAction(TafRsp obj)
        {
            try
            {
                // Reset before any check so that a failed or empty reply clears the previous
                // values instead of keeping them.
                lCurrLevelExp = 0;
                lNextLevelExp = 0;
                lDailyIncExp = 0;
                lNext2LevelExp = 0;
                // Unlike the profile callback, retCode is not checked; only a missing object or
                // pack ends it early.
                if (obj == null || obj.rspPack == null)
                {
                    return;
                }
                GetUserLevelInfoRsp rsp = WupHelper.PacketToResp<GetUserLevelInfoRsp>(obj.rspPack);
                // The reply must carry a user base even though only the four exp fields are read
                // from it.
                if (rsp == null  || rsp.tUserProfile == null || rsp.tUserProfile.tUserBase == null)
                {
                    return;
                }
                lCurrLevelExp = rsp.lCurrLevelExp;
                lNextLevelExp = rsp.lNextLevelExp;
                lDailyIncExp = rsp.lDailyIncExp;
                lNext2LevelExp = rsp.lNext2LevelExp;
            }
            catch(Exception ex)
            {
                LoginService.LogError(ex.Message);
            }
        }
        private void OnGetNobleInfoAction(TafRsp obj)
        {
            try
            {
                // No reset happens here, so a failed noble reply keeps the previous noble values.
                if (obj == null || obj.rspPack == null)
                {
                    return;
                }
                NobleInfoRsp rsp = WupHelper.PacketToResp<NobleInfoRsp>(obj.rspPack);
                if (rsp == null || rsp.tInfo ==null)
                {
                    return;
                }
                lPid = rsp.tInfo.lPid;
                lValidDate = rsp.tInfo.lValidDate;
                sNobleName = rsp.tInfo.sNobleName;
                iNobleLevel = rsp.tInfo.iNobleLevel;
                iNoblePet = rsp.tInfo.iNoblePet;
                iNobleStatus = rsp.tInfo.iNobleStatus;
                // For example, status 2 gives true and status 3 gives false.
                isNoble = rsp.tInfo.iNobleStatus == 2 || rsp.tInfo.iNobleStatus == 4;
                iNobleType = rsp.tInfo.iNobleType;
                iRemainDays = rsp.tInfo.iRemainDays;
            }
            catch(Exception ex)
            { LoginService.LogError(ex.Message); }
        }

        /// <summary>
        /// The enter branch leaves iLiveStartTime, iLiveCompany and iRecentLiveSourceType as they
        /// were, while the leave branch zeroes them.
        /// </summary>
        public void SetLivingInfo(Taf.ZENTERIX.GetPcLivingInfoRsp rsp,bool enter)
        {
            if(enter)
            {
                lRoomPid = rsp.tLivingInfoRsp.tNotice.lPresenterUid;
                // Uses EncryptSalt's default key, salt and position, the same values the other
                // overload passes explicitly, so both overloads produce the same sEncryptPid for a
                // given lRoomPid.
                sEncryptPid = EncryptSalt(lRoomPid.ToString());
                lRoomId = rsp.tLivingInfoRsp.tNotice.iRoomId;
                lRoomTid = rsp.tLivingInfoRsp.tNotice.lChannelId;
                lRoomSid = rsp.tLivingInfoRsp.tNotice.lSubChannelId;
                iRoomGameID = rsp.tLivingInfoRsp.tNotice.iGameId;
                sRoomPresenterAvatar = rsp.tLivingInfoRsp.tNotice.sAvatarUrl;
                sRoomPresenterNick = rsp.tLivingInfoRsp.tNotice.sNick;
                // Only the value 1 counts as live; any other value gives false.
                bRoomLiving = rsp.tLivingInfoRsp.bIsLiving == 1;
                sRoomLiveDesc = rsp.tLivingInfoRsp.tNotice.sLiveDesc;
                sGameName = rsp.tLivingInfoRsp.tNotice.sGameName;
                lAttendeeCount = rsp.tLivingInfoRsp.tNotice.lAttendeeCount;
                iSourceType = rsp.tLivingInfoRsp.tNotice.iSourceType;
                iMediaState = 1004;

            }
            else
            {
                // The leave branch clears every room property to zero, empty or false, and resets
                // iMediaState.
                lRoomPid = 0;
                sEncryptPid = "";
                lRoomId = 0;
                lRoomTid = 0;
                lRoomSid = 0;
                iRoomGameID = 0;
                bRoomLiving = false;
                iSourceType = 0;
                sRoomLiveDesc = "";
                sGameName = "";
                lAttendeeCount = 0;
                iLiveStartTime = 0;
                iLiveCompany = 0;
                sRoomPresenterAvatar = "";
                sRoomPresenterNick = "";
                iRecentLiveSourceType = 0;
                iMediaState = 1004;
            }
        }
        /// <summary>
        /// Takes most room fields directly from the message, but decodes its bytes into a
        /// GetLivingInfoRsp only for the channel and sub-channel ids.
        /// </summary>
        public void SetLivingInfo(VelreNex.WelriVo.BeginLiving beginLivingMsg)
        {
            if (beginLivingMsg.bEnter)
            {
                // Decoding happens only when entering; the leave branch never reads the bytes.
                GetLivingInfoRsp livingInfoRsp = WupHelper.ByteToResp<GetLivingInfoRsp>(beginLivingMsg.bytes);
                lRoomPid = beginLivingMsg.lPid;
                sEncryptPid = EncryptSalt(lRoomPid.ToString(),"ENCRYPT_KEY_PLACEHOLDER","hy",3);
                lRoomId = beginLivingMsg.iRoomId;
                lRoomTid = livingInfoRsp.tNotice.lChannelId;
                lRoomSid = livingInfoRsp.tNotice.lSubChannelId;
                iRoomGameID = beginLivingMsg.iGameId;
                sRoomPresenterAvatar = beginLivingMsg.sAvatarUri;
                sRoomPresenterNick = beginLivingMsg.sPNick;
                bRoomLiving = beginLivingMsg.iLiving == 1;
                sRoomLiveDesc = beginLivingMsg.sLiveDesc;
                sGameName = beginLivingMsg.sGameName;
                lAttendeeCount = beginLivingMsg.lAttendeeCount;
                // The start time comes from the message's iLastLiveTime; the other overload never
                // sets it on enter.
                iLiveStartTime = beginLivingMsg.iLastLiveTime;
                iSourceType = beginLivingMsg.iSourceType;
                iRecentLiveSourceType = beginLivingMsg.iRecentLiveSourceType;
                iMediaState = 1004;
            }
            else
            {
                lRoomPid = 0;
                sEncryptPid = "";
                lRoomId = 0;
                lRoomTid = 0;
                lRoomSid = 0;
                iRoomGameID = 0;
                bRoomLiving = false;
                iSourceType = 0;
                sRoomLiveDesc = "";
                sGameName = "";
                lAttendeeCount = 0;
                iLiveStartTime = 0;
                iLiveCompany = 0;
                sRoomPresenterAvatar = "";
                sRoomPresenterNick = "";
                iRecentLiveSourceType = 0;
                iMediaState = 1004;
            }
        }

        #region Encrypt
        /// <summary>
        /// Returns an empty string instead of throwing if encoding fails.
        /// </summary>
        public static string EncodeBase64(Encoding encode, string source)
        {
            try
            {
                 source = Convert.ToBase64String(encode.GetBytes(source));
                return source;
            }
            catch
            { }
            return "";
        }
        /// <summary>
        /// Inserts the salt, XORs the leading characters with the key, then Base64-encodes the
        /// result as UTF-8. A null or empty input gives an empty string, and any exception also
        /// gives an empty string.
        /// </summary>
        public string EncryptSalt(string orgStr, string key = "ENCRYPT_KEY_PLACEHOLDER", string salt = "hy", int saltPos = 3)
        {
            try
            {
                if (string.IsNullOrEmpty(orgStr))
                {
                    return "";
                }

                string doStr = orgStr;
                if (!string.IsNullOrEmpty(salt))
                {
                    // The salt goes at saltPos when the string is long enough, otherwise at the
                    // end; with salt "hy" and saltPos 3, "12345" becomes "123hy45" and "12"
                    // becomes "12hy".
                    if (doStr.Length < saltPos)
                        doStr += salt;
                    else
                        doStr = doStr.Insert(saltPos, salt);
                }

                string encStr = "";
                // Only characters whose index is below the key length are XORed; later characters
                // are copied unchanged, so a key shorter than the string leaves its tail as plain
                // text.
                for (int i = 0; i < doStr.Length; i++)
                {
                    if (i >= key.Length)
                        encStr = (encStr + doStr[i]);
                    else
                        encStr = (encStr + (char)(doStr[i] ^ key[i]));
                }

                // XOR can produce control or non-ASCII characters, so they are Base64-encoded from
                // their UTF-8 bytes rather than returned raw.
                return EncodeBase64(Encoding.UTF8, encStr);
            }
            catch
            { }
            return "";
        }
        #endregion
    }

    /// <summary>
    /// The JSON names map to the property names exactly, independent of any naming policy set on
    /// the serializer.
    /// </summary>
    public class TrayRedPointCfg 
    {
        [JsonPropertyName("iRedPointShow")]
        public int iRedPointShow { get; set; }

        [JsonPropertyName("iRedPointCoolDownSec")]
        public int iRedPointCoolDownSec { get; set; }
    }

}
