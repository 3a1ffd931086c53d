/*
 * Serializes one seat's state as a tagged Jce struct with fifteen members, tags 0 to 14. It holds
 * a context map, user identity, seat position and type, mute and silence flags with their own time
 * values, an offer time, and two trailing strings. WriteTo and ReadFrom encode and decode the same
 * tag set, and Display lists it in the same order. A MultiVideoSyncNotice carries a list of these
 * records at its tag 1.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;
namespace ZENTERIX
{
    public sealed class MultiVideoSeatInfo : JceStruct
    {
        /// <summary>
        /// Backing fields default to zero or the empty string, so a record built in code serializes
        /// all fields even if only a few were set.
        /// </summary>
        private long _lUid = 0L;
        private string _sNick = "";
        private string _sAvatarUrl = "";
        private int _iGender = 0;
        private int _iPos = 0;
        private int _iSeatType = 0;
        private int _iMute = 0;
        private int _iSilence = 0;
        private long _lActiveTime = 0L;
        private long _lOfferSeatTime = 0L;
        private long _lMuteTime = 0L;
        private long _lSilenceTime = 0L;
        private string _sCharm = "";
        private string _sSeatName = "";
        /// <summary>
        /// Context map at tag 0; null until assigned or read, because it has no initializer.
        /// </summary>
        public Dictionary<string, string> mpContext {
            get;
            set;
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
        public string sAvatarUrl
        {
            get
            {
                return this._sAvatarUrl;
            }
            set
            {
                this._sAvatarUrl = value;
            }
        }
        public int iGender
        {
            get
            {
                return this._iGender;
            }
            set
            {
                this._iGender = value;
            }
        }
        public int iPos
        {
            get
            {
                return this._iPos;
            }
            set
            {
                this._iPos = value;
            }
        }
        public int iSeatType
        {
            get
            {
                return this._iSeatType;
            }
            set
            {
                this._iSeatType = value;
            }
        }
        public int iMute
        {
            get
            {
                return this._iMute;
            }
            set
            {
                this._iMute = value;
            }
        }
        public int iSilence
        {
            get
            {
                return this._iSilence;
            }
            set
            {
                this._iSilence = value;
            }
        }
        public long lActiveTime
        {
            get
            {
                return this._lActiveTime;
            }
            set
            {
                this._lActiveTime = value;
            }
        }
        public long lOfferSeatTime
        {
            get
            {
                return this._lOfferSeatTime;
            }
            set
            {
                this._lOfferSeatTime = value;
            }
        }
        public long lMuteTime
        {
            get
            {
                return this._lMuteTime;
            }
            set
            {
                this._lMuteTime = value;
            }
        }
        public long lSilenceTime
        {
            get
            {
                return this._lSilenceTime;
            }
            set
            {
                this._lSilenceTime = value;
            }
        }
        public string sCharm
        {
            get
            {
                return this._sCharm;
            }
            set
            {
                this._sCharm = value;
            }
        }
        public string sSeatName
        {
            get
            {
                return this._sSeatName;
            }
            set
            {
                this._sSeatName = value;
            }
        }
        /// <summary>
        /// The tag layout shares tags 0 to 4 with MultiVideoApplyInfo and MultiVideoRoomInfo, but
        /// seat type sits at tag 6 here, against tag 5 in MultiVideoApplyInfo, because iPos takes
        /// tag 5.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(mpContext, 0);
            _os.Write(lUid, 1);
            _os.Write(sNick, 2, true);
            _os.Write(sAvatarUrl, 3, true);
            _os.Write(iGender, 4);
            // iPos is the only field that shifts the rest of the layout: every later tag is one
            // higher than it would be without it.
            _os.Write(iPos, 5);
            _os.Write(iSeatType, 6);
            _os.Write(iMute, 7);
            _os.Write(iSilence, 8);
            // Tags 9 to 12 are the four long time fields, in the order active, offer-seat, mute,
            // silence.
            _os.Write(lActiveTime, 9);
            _os.Write(lOfferSeatTime, 10);
            _os.Write(lMuteTime, 11);
            _os.Write(lSilenceTime, 12);
            // The two trailing strings use tags 13 and 14 and take the same extra true argument as
            // the strings at tags 2 and 3.
            _os.Write(sCharm, 13, true);
            _os.Write(sSeatName, 14, true);
        }
        /// <summary>
        /// Reads all fifteen tags as optional, with the current value as fallback. A stream from a
        /// peer that stops at tag 12 leaves sCharm and sSeatName unchanged, which is the empty
        /// string on a new instance.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            mpContext = (Dictionary<string, string>)_is.Read<Dictionary<string, string>>(mpContext, 0, is_require: false);
            lUid = _is.Read(lUid, 1, is_require: false);
            sNick = _is.Read(sNick, 2, is_require: false);
            sAvatarUrl = _is.Read(sAvatarUrl, 3, is_require: false);
            iGender = _is.Read(iGender, 4, is_require: false);
            iPos = _is.Read(iPos, 5, is_require: false);
            iSeatType = _is.Read(iSeatType, 6, is_require: false);
            iMute = _is.Read(iMute, 7, is_require: false);
            iSilence = _is.Read(iSilence, 8, is_require: false);
            lActiveTime = _is.Read(lActiveTime, 9, is_require: false);
            lOfferSeatTime = _is.Read(lOfferSeatTime, 10, is_require: false);
            lMuteTime = _is.Read(lMuteTime, 11, is_require: false);
            lSilenceTime = _is.Read(lSilenceTime, 12, is_require: false);
            sCharm = _is.Read(sCharm, 13, is_require: false);
            sSeatName = _is.Read(sSeatName, 14, is_require: false);
        }
        /// <summary>
        /// Dumps the fields in tag order through JceDisplayer; labels are the property names, so
        /// renaming a property here changes the output text.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
                        
            jceDisplayer.Display(mpContext, "mpContext");
            jceDisplayer.Display(lUid, "lUid");
            jceDisplayer.Display(sNick, "sNick");
            jceDisplayer.Display(sAvatarUrl, "sAvatarUrl");
            jceDisplayer.Display(iGender, "iGender");
            jceDisplayer.Display(iPos, "iPos");
            jceDisplayer.Display(iSeatType, "iSeatType");
            jceDisplayer.Display(iMute, "iMute");
            jceDisplayer.Display(iSilence, "iSilence");
            jceDisplayer.Display(lActiveTime, "lActiveTime");
            jceDisplayer.Display(lOfferSeatTime, "lOfferSeatTime");
            jceDisplayer.Display(lMuteTime, "lMuteTime");
            jceDisplayer.Display(lSilenceTime, "lSilenceTime");
            jceDisplayer.Display(sCharm, "sCharm");
            jceDisplayer.Display(sSeatName, "sSeatName");
        }
    }
}
