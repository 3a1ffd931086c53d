/*
 * Reports a change of a user's type, old and new, within a sub-channel as a Jce struct, with the
 * user's ids and nickname, two independent pop-up flags each paired with tip text, a pop-up timing
 * value and a nested AuditorRoleStatuInfo. WriteTo and ReadFrom walk tags 0 to 11 in the same
 * order, and Display prints them for logging.
 */
using Wup.Jce;
using System.Text;

namespace ZENTERIX
{
    public sealed class AuditorRoleChangeNotice : JceStruct
    {
        public int iOldUserType
        {
            get => _iOldUserType;
            set => _iOldUserType = value;
        }

        public int iNewUserType
        {
            get => _iNewUserType;
            set => _iNewUserType = value;
        }

        public long lUid
        {
            get => _lUid;
            set => _lUid = value;
        }

        public long lSubcid
        {
            get => _lSubcid;
            set => _lSubcid = value;
        }

        public string sNick
        {
            get => _sNick;
            set => _sNick = value;
        }

        /// <summary>
        /// Auto-property with no initializer, so it is null on a new instance until set or read
        /// from a stream.
        /// </summary>
        public AuditorRoleStatuInfo tRoleStatu { get; set; }

        public bool bPopUp
        {
            get => _bPopUp;
            set => _bPopUp = value;
        }

        public string sSystemTips
        {
            get => _sSystemTips;
            set => _sSystemTips = value;
        }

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

        public int iSendMessagePopUpAmtTime
        {
            get => _iSendMessagePopUpAmtTime;
            set => _iSendMessagePopUpAmtTime = value;
        }

        public long lPid
        {
            get => _lPid;
            set => _lPid = value;
        }

        public override void WriteTo(JceOutputStream _os)
        {
            // Tags must stay as listed: ReadFrom uses the same numbers and fields are matched by
            // tag, so renumbering one side breaks decoding on the other.
            _os.Write(iOldUserType, 0);
            _os.Write(iNewUserType, 1);
            _os.Write(lUid, 2);
            _os.Write(lSubcid, 3);
            _os.Write(sNick, 4, true);
            _os.Write(bPopUp, 5);
            _os.Write(sSystemTips, 6, true);
            _os.Write(bSendMessagePopUp, 7);
            _os.Write(sSendMessageTips, 8, true);
            _os.Write(iSendMessagePopUpAmtTime, 9);
            _os.Write(lPid, 10);
            // The nested role status is written last under tag 11, after all scalar fields, even
            // though it is declared sixth.
            _os.Write(tRoleStatu, 11);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            iOldUserType = _is.Read(iOldUserType, 0, false);
            iNewUserType = _is.Read(iNewUserType, 1, false);
            lUid = _is.Read(lUid, 2, false);
            lSubcid = _is.Read(lSubcid, 3, false);
            sNick = _is.Read(sNick, 4, false);
            // The bPopUp and sSystemTips pair at tags 5 and 6 is read separately from the
            // bSendMessagePopUp and sSendMessageTips pair at tags 7 and 8; mixing up those tags
            // would swap which tip text goes with which flag.
            bPopUp = _is.Read(bPopUp, 5, false);
            sSystemTips = _is.Read(sSystemTips, 6, false);
            bSendMessagePopUp = _is.Read(bSendMessagePopUp, 7, false);
            sSendMessageTips = _is.Read(sSendMessageTips, 8, false);
            iSendMessagePopUpAmtTime = _is.Read(iSendMessagePopUpAmtTime, 9, false);
            lPid = _is.Read(lPid, 10, false);
            // Passing the current tRoleStatu lets Read use it as the template and fallback; the
            // cast restores the concrete type.
            tRoleStatu = (AuditorRoleStatuInfo) _is.Read(tRoleStatu, 11, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            var jd = new JceDisplayer(_os, _level);
            jd.Display(iOldUserType, "iOldUserType");
            jd.Display(iNewUserType, "iNewUserType");
            jd.Display(lUid, "lUid");
            jd.Display(lSubcid, "lSubcid");
            jd.Display(sNick, "sNick");
            jd.Display(bPopUp, "bPopUp");
            jd.Display(sSystemTips, "sSystemTips");
            jd.Display(bSendMessagePopUp, "bSendMessagePopUp");
            jd.Display(sSendMessageTips, "sSendMessageTips");
            jd.Display(iSendMessagePopUpAmtTime, "iSendMessagePopUpAmtTime");
            jd.Display(lPid, "lPid");
            jd.Display(tRoleStatu, "tRoleStatu");
        }

        private int _iOldUserType;
        private int _iNewUserType;
        private long _lUid;
        private long _lSubcid;
        private string _sNick = "";
        private bool _bPopUp;
        private string _sSystemTips = "";
        private bool _bSendMessagePopUp;
        private string _sSendMessageTips = "";
        private int _iSendMessagePopUpAmtTime;
        private long _lPid;
    }
}
