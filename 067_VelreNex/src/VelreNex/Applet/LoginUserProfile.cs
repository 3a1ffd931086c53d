/*
 * Carries a user profile together with session fields as one Jce struct of 27 fields at tags 0 to
 * 26, numbered in declaration order. WriteTo and ReadFrom walk the same list in the same order.
 * Every read is optional, so a partial stream still gives an object whose missing strings are
 * empty and whose missing numbers are zero or keep their prior value.
 */
using Wup.Jce;

namespace VelreNex.Applet
{
    public class LoginUserProfile : JceStruct
    {
        /// <summary>
        /// Tags 0, 4, 9 and 23 hold longs; changing any of them to int changes which Write and Read
        /// overloads run, and with it the value written for that tag.
        /// </summary>
        public long lUid { get; set; }
        public string sNickName { get; set; } = "";
        public string sAvatarUrl { get; set; } = "";
        public int iGender { get; set; }
        public long lYYId { get; set; }
        public int iCertified { get; set; }
        public int iSubscribedCount { get; set; }
        public int iSubscribeToCount { get; set; }
        public int iUserLevel { get; set; }
        public long lUserExp { get; set; }
        public int iBirthday { get; set; }
        public string sSign { get; set; } = "";
        public string sArea { get; set; } = "";
        public string sLocation { get; set; } = "";
        public string sRegisterTime { get; set; } = "";
        public int iFreezeTime { get; set; }
        public int iBindPhone { get; set; }
        public string sZenterixId { get; set; } = "";
        /// <summary>
        /// bLogined is a plain bool at tag 18; because the read is optional, a fresh object keeps
        /// false when the sender omits it.
        /// </summary>
        public bool bLogined { get; set; }
        /// <summary>
        /// Tags 19 to 22 carry the token, its integer type, a guid and a cookie exactly as they
        /// arrive; this struct does no checking on them.
        /// </summary>
        public string sToken { get; set; } = "";
        public int iTokenType { get; set; }
        public string sGuid { get; set; } = "";
        public string sCookie { get; set; } = "";
        public long lAnonymousUid { get; set; }
        public string sZenteRixUA { get; set; } = "";
        public string sQiMei36 { get; set; } = "";
        public string sQiMei32 { get; set; } = "";

        /// <summary>
        /// Strings go through the three-argument Write, while numbers and the bool use the
        /// two-argument one. A new field must take the next free tag, 27, both here and in
        /// ReadFrom.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lUid, 0);
            _os.Write(sNickName, 1, true);
            _os.Write(sAvatarUrl, 2, true);
            _os.Write(iGender, 3);
            _os.Write(lYYId, 4);
            _os.Write(iCertified, 5);
            _os.Write(iSubscribedCount, 6);
            _os.Write(iSubscribeToCount, 7);
            _os.Write(iUserLevel, 8);
            _os.Write(lUserExp, 9);
            _os.Write(iBirthday, 10);
            _os.Write(sSign, 11, true);
            _os.Write(sArea, 12, true);
            _os.Write(sLocation, 13, true);
            _os.Write(sRegisterTime, 14, true);
            _os.Write(iFreezeTime, 15);
            _os.Write(iBindPhone, 16);
            _os.Write(sZenterixId, 17, true);
            _os.Write(bLogined, 18);
            _os.Write(sToken, 19, true);
            _os.Write(iTokenType, 20);
            _os.Write(sGuid, 21, true);
            _os.Write(sCookie, 22, true);
            _os.Write(lAnonymousUid, 23);
            _os.Write(sZenteRixUA, 24, true);
            _os.Write(sQiMei36, 25, true);
            _os.Write(sQiMei32, 26, true);
        }

        /// <summary>
        /// Reads in ascending tag order to match WriteTo. Each call passes the current value as its
        /// fallback, so calling ReadFrom on a reused object can leave earlier values wherever the
        /// stream lacks a tag.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            lUid = _is.Read(lUid, 0, false);
            sNickName = _is.Read(sNickName, 1, false);
            sAvatarUrl = _is.Read(sAvatarUrl, 2, false);
            iGender = _is.Read(iGender, 3, false);
            lYYId = _is.Read(lYYId, 4, false);
            iCertified = _is.Read(iCertified, 5, false);
            iSubscribedCount = _is.Read(iSubscribedCount, 6, false);
            iSubscribeToCount = _is.Read(iSubscribeToCount, 7, false);
            iUserLevel = _is.Read(iUserLevel, 8, false);
            lUserExp = _is.Read(lUserExp, 9, false);
            iBirthday = _is.Read(iBirthday, 10, false);
            sSign = _is.Read(sSign, 11, false);
            sArea = _is.Read(sArea, 12, false);
            sLocation = _is.Read(sLocation, 13, false);
            sRegisterTime = _is.Read(sRegisterTime, 14, false);
            iFreezeTime = _is.Read(iFreezeTime, 15, false);
            iBindPhone = _is.Read(iBindPhone, 16, false);
            sZenterixId = _is.Read(sZenterixId, 17, false);
            bLogined = _is.Read(bLogined, 18, false);
            sToken = _is.Read(sToken, 19, false);
            iTokenType = _is.Read(iTokenType, 20, false);
            sGuid = _is.Read(sGuid, 21, false);
            sCookie = _is.Read(sCookie, 22, false);
            lAnonymousUid = _is.Read(lAnonymousUid, 23, false);
            sZenteRixUA = _is.Read(sZenteRixUA, 24, false);
            sQiMei36 = _is.Read(sQiMei36, 25, false);
            sQiMei32 = _is.Read(sQiMei32, 26, false);
        }
    }
}
