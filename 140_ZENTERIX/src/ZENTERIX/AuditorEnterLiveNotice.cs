/*
 * Describes one user entering a live session as a Jce struct: numeric ids and types, a nickname,
 * pop-up settings for sending messages, a permission value and a nested AuditorRoleControlInfo.
 * WriteTo emits tags 0 to 9 and ReadFrom reads the same tags back, so both methods must keep
 * matching numbers when a field is added or moved. Display lists the fields for logging.
 */
using Wup.Jce;
using System.Text;

namespace ZENTERIX
{
    public sealed class AuditorEnterLiveNotice : JceStruct
    {
        public int iUserType
        {
            get => _iUserType;
            set => _iUserType = value;
        }

        public long lUid
        {
            get => _lUid;
            set => _lUid = value;
        }

        public string sNick
        {
            get => _sNick;
            set => _sNick = value;
        }

        /// <summary>
        /// Has no backing field or initializer, unlike the other members, so it stays null until
        /// assigned or filled by ReadFrom.
        /// </summary>
        public AuditorRoleControlInfo tRoleStatuInfo { get; set; }

        public bool bSendMessagePopUp
        {
            get => _bSendMessagePopUp;
            set => _bSendMessagePopUp = value;
        }

        public string sSendMessageTips
        {
            get => _sSendMessageTips;
            set => _sSendMessageTips = value;
        }

        public long lSubcid
        {
            get => _lSubcid;
            set => _lSubcid = value;
        }

        public int iSendMessagePopUpAmtTime
        {
            get => _iSendMessagePopUpAmtTime;
            set => _iSendMessagePopUpAmtTime = value;
        }

        public int iGHManagerType
        {
            get => _iGHManagerType;
            set => _iGHManagerType = value;
        }

        public long lPermission
        {
            get => _lPermission;
            set => _lPermission = value;
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iUserType, 0);
            _os.Write(lUid, 1);
            _os.Write(sNick, 2, true);
            _os.Write(bSendMessagePopUp, 3);
            _os.Write(sSendMessageTips, 4, true);
            _os.Write(lSubcid, 5);
            _os.Write(iSendMessagePopUpAmtTime, 6);
            _os.Write(iGHManagerType, 7);
            _os.Write(lPermission, 8);
            // The nested struct goes last with tag 9 even though it is declared fourth; fields are
            // matched by tag, so the tag, not the write position or declaration order, is what
            // must stay stable.
            _os.Write(tRoleStatuInfo, 9);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            iUserType = _is.Read(iUserType, 0, false);
            lUid = _is.Read(lUid, 1, false);
            sNick = _is.Read(sNick, 2, false);
            bSendMessagePopUp = _is.Read(bSendMessagePopUp, 3, false);
            sSendMessageTips = _is.Read(sSendMessageTips, 4, false);
            lSubcid = _is.Read(lSubcid, 5, false);
            iSendMessagePopUpAmtTime = _is.Read(iSendMessagePopUpAmtTime, 6, false);
            iGHManagerType = _is.Read(iGHManagerType, 7, false);
            lPermission = _is.Read(lPermission, 8, false);
            // The existing instance is passed in and the returned object is cast back, since this
            // Read overload returns a base type that needs the cast to reach
            // AuditorRoleControlInfo.
            tRoleStatuInfo = (AuditorRoleControlInfo) _is.Read(tRoleStatuInfo, 9, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            var jd = new JceDisplayer(_os, _level);
            jd.Display(iUserType, "iUserType");
            jd.Display(lUid, "lUid");
            jd.Display(sNick, "sNick");
            jd.Display(bSendMessagePopUp, "bSendMessagePopUp");
            jd.Display(sSendMessageTips, "sSendMessageTips");
            jd.Display(lSubcid, "lSubcid");
            jd.Display(iSendMessagePopUpAmtTime, "iSendMessagePopUpAmtTime");
            jd.Display(iGHManagerType, "iGHManagerType");
            jd.Display(lPermission, "lPermission");
            jd.Display(tRoleStatuInfo, "tRoleStatuInfo");
        }

        private int _iUserType;
        private long _lUid;
        /// <summary>
        /// Strings start as empty rather than null, so a fresh instance has a value to write for
        /// tags 2 and 4 and to display.
        /// </summary>
        private string _sNick = "";
        private bool _bSendMessagePopUp;
        private string _sSendMessageTips = "";
        private long _lSubcid;
        private int _iSendMessagePopUpAmtTime;
        private int _iGHManagerType;
        private long _lPermission;
    }
}
