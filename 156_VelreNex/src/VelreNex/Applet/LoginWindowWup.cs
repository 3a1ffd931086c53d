namespace VelreNex.Applet
{
    using System;

    using Wup.Jce;


    /// <summary>
    /// Login profile handed to a mini-app. Jce tags 0 to 24 follow declaration order, and the peer
    /// decodes by tag, so a new field must take a new tag and existing tags must never be
    /// renumbered.
    /// </summary>
    public class LoginUserProfile : JceStruct
    {
        public long lUid { get; set; } = 0;
        public string sNickName { get; set; } = "";
        public string sAvatarUrl { get; set; } = "";
        public int iGender { get; set; } = 0;
        public long lYYId { get; set; } = 0;
        public int iCertified { get; set; } = 0;
        public int iSubscribedCount { get; set; } = 0;
        public int iSubscribeToCount { get; set; } = 0;
        public int iUserLevel { get; set; } = 0;
        public long lUserExp { get; set; } = 0;
        public int iBirthday { get; set; } = 0;
        public string sSign { get; set; } = "";
        public string sArea { get; set; } = "";
        public string sLocation { get; set; } = "";
        public string sRegisterTime { get; set; } = "";
        public int iFreezeTime { get; set; } = 0;
        public int iBindPhone { get; set; } = 0;
        public string sZenterixId { get; set; } = "";
        public bool bLogined { get; set; } = false;
        public string sToken { get; set; } = "";
        public int iTokenType { get; set; } = 0;
        public string sGuid { get; set; } = "";
        public string sCookie { get; set; } = "";
        public long lAnonymousUid { get; set; } = 0;
        public string sZenteRixUA { get; set; } = "";


        /// <summary>
        /// Strings are written with the flag false. A null string here would fail, so keep the ""
        /// defaults instead of assigning null.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.lUid, 0);
            _os.Write(this.sNickName, 1, false);
            _os.Write(this.sAvatarUrl, 2, false);
            _os.Write(this.iGender, 3);
            _os.Write(this.lYYId, 4);
            _os.Write(this.iCertified, 5);
            _os.Write(this.iSubscribedCount, 6);
            _os.Write(this.iSubscribeToCount, 7);
            _os.Write(this.iUserLevel, 8);
            _os.Write(this.lUserExp, 9);
            _os.Write(this.iBirthday, 10);
            _os.Write(this.sSign, 11, false);
            _os.Write(this.sArea, 12, false);
            _os.Write(this.sLocation, 13, false);
            _os.Write(this.sRegisterTime, 14, false);
            _os.Write(this.iFreezeTime, 15);
            _os.Write(this.iBindPhone, 16);
            _os.Write(this.sZenterixId, 17, false);
            _os.Write(this.bLogined, 18);
            _os.Write(this.sToken, 19, false);
            _os.Write(this.iTokenType, 20);
            _os.Write(this.sGuid, 21, false);
            _os.Write(this.sCookie, 22, false);
            _os.Write(this.lAnonymousUid, 23);
            _os.Write(this.sZenteRixUA, 24, false);
        }

        /// <summary>
        /// Every tag is optional. When a tag is absent, Read returns the value passed in, so the
        /// property keeps its current value (the initializer default on a fresh object).
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            // Each Read passes the property's own value as the fallback, so an older peer that
            // omits a later tag leaves that field unchanged.
            this.lUid = _is.Read(this.lUid, 0, false);
            this.sNickName = _is.Read(this.sNickName, 1, false);
            this.sAvatarUrl = _is.Read(this.sAvatarUrl, 2, false);
            this.iGender = _is.Read(this.iGender, 3, false);
            this.lYYId = _is.Read(this.lYYId, 4, false);
            this.iCertified = _is.Read(this.iCertified, 5, false);
            this.iSubscribedCount = _is.Read(this.iSubscribedCount, 6, false);
            this.iSubscribeToCount = _is.Read(this.iSubscribeToCount, 7, false);
            this.iUserLevel = _is.Read(this.iUserLevel, 8, false);
            this.lUserExp = _is.Read(this.lUserExp, 9, false);
            this.iBirthday = _is.Read(this.iBirthday, 10, false);
            this.sSign = _is.Read(this.sSign, 11, false);
            this.sArea = _is.Read(this.sArea, 12, false);
            this.sLocation = _is.Read(this.sLocation, 13, false);
            this.sRegisterTime = _is.Read(this.sRegisterTime, 14, false);
            this.iFreezeTime = _is.Read(this.iFreezeTime, 15, false);
            this.iBindPhone = _is.Read(this.iBindPhone, 16, false);
            this.sZenterixId = _is.Read(this.sZenterixId, 17, false);
            this.bLogined = _is.Read(this.bLogined, 18, false);
            this.sToken = _is.Read(this.sToken, 19, false);
            this.iTokenType = _is.Read(this.iTokenType, 20, false);
            this.sGuid = _is.Read(this.sGuid, 21, false);
            this.sCookie = _is.Read(this.sCookie, 22, false);
            this.lAnonymousUid = _is.Read(this.lAnonymousUid, 23, false);
            this.sZenteRixUA = _is.Read(this.sZenteRixUA, 24, false);
        }
    }
}

namespace VelreNex.Applet
{
    using System;

    using Wup.Jce;

    /// <summary>
    /// Launch request for a mini-app: its id, the host window handle it should attach to, and two
    /// free-form argument strings.
    /// </summary>
    public class OpenApplet : JceStruct
    {
        public string extUuid { get; set; } = "";
        public IntPtr ownerWindow { get; set; }
        public string arguments { get; set; } = "";
        public string activatedParam { get; set; } = "";
        public OpenApplet() : base()
        {

        }
        /// <summary>
        /// The tag order here must match ReadFrom. Tag 1 carries the window handle as a 32-bit int.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.extUuid, 0, false);
            _os.Write(this.ownerWindow.ToInt32(), 1);
            _os.Write(this.arguments, 2, false);
            _os.Write(this.activatedParam, 3, false);
        }

        /// <summary>
        /// Only tag 1 is required. A message without a window handle makes Read throw instead of
        /// falling back to a zero handle.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.extUuid = _is.Read(this.extUuid, 0, false);
            // The local d only supplies the int type and fallback for the read. The value is then
            // wrapped back into an IntPtr.
            int d = 0;
            this.ownerWindow = new IntPtr(_is.Read(d, 1, true));
            this.arguments = _is.Read(this.arguments, 2, false);
            this.activatedParam = _is.Read(this.activatedParam, 3, false);
        }
    }
}
