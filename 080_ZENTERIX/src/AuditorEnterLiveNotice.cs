/*
 * Carries a notice sent when a user of some type enters a live room: user type, uid, nick, a
 * pop-up flag with its tip text, a long lSubcid, an int iSendMessagePopUpAmtTime and
 * iGHManagerType. The values map to JCE tags 0 to 7. WriteTo and ReadFrom keep the same numbering,
 * and Display prints each value by name. The class only stores and encodes these values, so any
 * rule about when the pop-up is shown lies in the code that reads the fields.
 */
using System.Text;

using Wup.Jce;

namespace ZENTERIX
{
    public sealed class AuditorEnterLiveNotice : JceStruct
    {
        /// <summary>
        /// Writes in ascending tag order. The bool under tag 3 uses the boolean overload of Write.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this._iUserType, 0);
            _os.Write(this._lUid, 1);
            _os.Write(this._sNick, 2, true);
            _os.Write(this._bSendMessagePopUp, 3);
            _os.Write(this._sSendMessageTips, 4, true);
            _os.Write(this._lSubcid, 5);
            _os.Write(this._iSendMessagePopUpAmtTime, 6);
            _os.Write(this._iGHManagerType, 7);
        }

        /// <summary>
        /// Each tag is read as optional, so a stream without tag 3 leaves bSendMessagePopUp false
        /// on a new object.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.iUserType = _is.Read(this.iUserType, 0, false);
            this.lUid = _is.Read(this.lUid, 1, false);
            this.sNick = _is.Read(this.sNick, 2, false);
            this.bSendMessagePopUp = _is.Read(this.bSendMessagePopUp, 3, false);
            this.sSendMessageTips = _is.Read(this.sSendMessageTips, 4, false);
            this.lSubcid = _is.Read(this.lSubcid, 5, false);
            this.iSendMessagePopUpAmtTime = _is.Read(this.iSendMessagePopUpAmtTime, 6, false);
            this.iGHManagerType = _is.Read(this.iGHManagerType, 7, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _jd = new JceDisplayer(_os, _level);
            _jd.Display(this.iUserType, "iUserType");
            _jd.Display(this.lUid, "lUid");
            _jd.Display(this.sNick, "sNick");
            _jd.Display(this.bSendMessagePopUp, "bSendMessagePopUp");
            _jd.Display(this.sSendMessageTips, "sSendMessageTips");
            _jd.Display(this.lSubcid, "lSubcid");
            _jd.Display(this.iSendMessagePopUpAmtTime, "iSendMessagePopUpAmtTime");
            _jd.Display(this.iGHManagerType, "iGHManagerType");
        }


        /// <summary>
        /// iUserType and iGHManagerType are bare int codes. No values for them are defined or
        /// checked in this class.
        /// </summary>
        private int _iUserType;

        private long _lUid;

        private string _sNick = "";

        /// <summary>
        /// The flag and its tip text are separate fields. Nothing here requires sSendMessageTips to
        /// be non-empty when the flag is true.
        /// </summary>
        private bool _bSendMessagePopUp;

        private string _sSendMessageTips = "";

        private long _lSubcid;

        /// <summary>
        /// Plain int with no unit applied in this class. It starts at 0 like the other numbers.
        /// </summary>
        private int _iSendMessagePopUpAmtTime;

        private int _iGHManagerType;

        public int iUserType
        {
            get
            {
                return this._iUserType;
            }
            set
            {
                this._iUserType = value;
            }
        }

        public long lUid
        {
            get
            {
                return this._lUid;
            }
            set
            {
                this._lUid = value;
            }
        }

        public string sNick
        {
            get
            {
                return this._sNick;
            }
            set
            {
                this._sNick = value;
            }
        }

        public bool bSendMessagePopUp
        {
            get
            {
                return this._bSendMessagePopUp;
            }
            set
            {
                this._bSendMessagePopUp = value;
            }
        }

        public string sSendMessageTips
        {
            get
            {
                return this._sSendMessageTips;
            }
            set
            {
                this._sSendMessageTips = value;
            }
        }

        /// <summary>
        /// lSubcid is a long written under tag 5. Nothing in this class checks it against lUid.
        /// </summary>
        public long lSubcid
        {
            get
            {
                return this._lSubcid;
            }
            set
            {
                this._lSubcid = value;
            }
        }

        public int iSendMessagePopUpAmtTime
        {
            get
            {
                return this._iSendMessagePopUpAmtTime;
            }
            set
            {
                this._iSendMessagePopUpAmtTime = value;
            }
        }

        public int iGHManagerType
        {
            get
            {
                return this._iGHManagerType;
            }
            set
            {
                this._iGHManagerType = value;
            }
        }
    }
}
