/*
 * Jce struct describing the current user. It holds profile text, gender, a nested user id and
 * several session strings under tags 0 through 11. ReadFrom and WriteTo walk the same tags in the
 * same order, so adding a field means giving it a new tag number in both methods. Tags that are
 * already in use should not be renumbered. Four text properties start as empty strings, but
 * sBizId, sGuid, sToken, sAudioStreamName and sPresenterVerifyUrl start as null until set or read.
 */
using System;
using Wup.Jce;

namespace Zenterix.CloudGame.CustomTaf
{
    public class CurrentUserInfo : JceStruct
    {
        /// <summary>
        /// Prinovik.Gmgodserver.Generate.CurrentUserInfo.sNick
        /// </summary>
        public string sNick { get; set; } = "";

        /// <summary>
        /// Prinovik.Gmgodserver.Generate.CurrentUserInfo.sAvatar
        /// </summary>
        public string sAvatar { get; set; } = "";

        /// <summary>
        /// Prinovik.Gmgodserver.Generate.CurrentUserInfo.sUserSign
        /// </summary>
        public string sUserSign { get; set; } = "";

        /// <summary>
        /// Prinovik.Gmgodserver.Generate.CurrentUserInfo.iUserGender
        /// </summary>
        public Int32 iUserGender { get; set; }

        /// <summary>
        /// Prinovik.Gmgodserver.Generate.CurrentUserInfo.tHYUserId
        /// </summary>
        public ZENTERIX.UserId HYUserId { get; set; }

        /// <summary>
        /// Prinovik.Gmgodserver.Generate.CurrentUserInfo.sAppCommonData
        /// </summary>
        public string sAppCommonData { get; set; } = "";

        /// <summary>
        /// Prinovik.Gmgodserver.Generate.CurrentUserInfo.sBizId
        /// </summary>
        public string sBizId { get; set; }

        /// <summary>
        /// Prinovik.Gmgodserver.Generate.CurrentUserInfo.sGuid
        /// </summary>
        public string sGuid { get; set; }

        /// <summary>
        /// Prinovik.Gmgodserver.Generate.CurrentUserInfo.iType
        /// </summary>
        public Int32 iType { get; set; }

        /// <summary>
        /// Prinovik.Gmgodserver.Generate.CurrentUserInfo.sToken
        /// </summary>
        public string sToken { get; set; }

        /// <summary>
        /// Prinovik.Gmgodserver.Generate.CurrentUserInfo.sAudioStreamName
        /// </summary>
        public string sAudioStreamName { get; set; }

        /// <summary>
        /// Prinovik.Gmgodserver.Generate.CurrentUserInfo.sPresenterVerifyUrl
        /// </summary>
        public string sPresenterVerifyUrl { get; set; }

        /// <summary>
        /// Every tag is read as optional. The value passed to each Read call is what the property
        /// holds before the read.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.sNick = _is.Read(this.sNick, 0, false);
            this.sAvatar = _is.Read(this.sAvatar, 1, false);
            this.sUserSign = _is.Read(this.sUserSign, 2, false);
            this.iUserGender = _is.Read(this.iUserGender, 3, false);
            // The nested id comes back typed as object, so it is cast back to ZENTERIX.UserId.
            this.HYUserId = (ZENTERIX.UserId) _is.Read(this.HYUserId, 4, false);
            this.sAppCommonData = _is.Read(this.sAppCommonData, 5, false);
            this.sBizId = _is.Read(this.sBizId, 6, false);
            this.sGuid = _is.Read(this.sGuid, 7, false);
            this.iType = _is.Read(this.iType, 8, false);
            this.sToken = _is.Read(this.sToken, 9, false);
            this.sAudioStreamName = _is.Read(this.sAudioStreamName, 10, false);
            this.sPresenterVerifyUrl = _is.Read(this.sPresenterVerifyUrl, 11, false);
        }

        /// <summary>
        /// The two ints and the nested id are written without the extra flag that the string writes
        /// pass. The order of tags 0 through 11 matches ReadFrom.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sNick, 0, false);
            _os.Write(this.sAvatar, 1, false);
            _os.Write(this.sUserSign, 2, false);
            _os.Write(this.iUserGender, 3);
            _os.Write(this.HYUserId, 4);
            _os.Write(this.sAppCommonData, 5, false);
            _os.Write(this.sBizId, 6, false);
            _os.Write(this.sGuid, 7, false);
            _os.Write(this.iType, 8);
            _os.Write(this.sToken, 9, false);
            _os.Write(this.sAudioStreamName, 10, false);
            _os.Write(this.sPresenterVerifyUrl, 11, false);
        }
    }
}
