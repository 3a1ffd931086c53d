/*
 * Serializes a room-level record as a tagged Jce struct with eleven members, tags 0 to 10: a
 * context map, user identity fields, gender, silence flag, activity time, session id, state and a
 * start and end time. WriteTo, ReadFrom and Display list the fields in the same tag order and must
 * stay aligned. Tags 0 to 4 line up with MultiVideoApplyInfo for map, id, nick, avatar and gender,
 * but tag 5 here is iSilence, not a seat type.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;
namespace ZENTERIX
{
    public sealed class MultiVideoRoomInfo : JceStruct
    {
        /// <summary>
        /// Value-typed and string fields default to zero or the empty string, so an unset field is
        /// written as that default.
        /// </summary>
        private long _lUid = 0L;
        private string _sNick = "";
        private string _sAvatarUrl = "";
        private int _iGender = 0;
        private int _iSilence = 0;
        private long _lActiveTime = 0L;
        private long _lSessionId = 0L;
        private int _iState = 0;
        private long _lStartTime = 0L;
        private long _lEndTime = 0L;
        /// <summary>
        /// Auto-property without an initializer: null until assigned or read, unlike the backing
        /// fields below.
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
        public long lSessionId
        {
            get
            {
                return this._lSessionId;
            }
            set
            {
                this._lSessionId = value;
            }
        }
        public int iState
        {
            get
            {
                return this._iState;
            }
            set
            {
                this._iState = value;
            }
        }
        public long lStartTime
        {
            get
            {
                return this._lStartTime;
            }
            set
            {
                this._lStartTime = value;
            }
        }
        public long lEndTime
        {
            get
            {
                return this._lEndTime;
            }
            set
            {
                this._lEndTime = value;
            }
        }
        /// <summary>
        /// Tag order matters only as a contract with ReadFrom: each field must keep the same number
        /// on both sides. For example, moving lSessionId off tag 7 here without the same change in
        /// ReadFrom would make it read back as 0 on a fresh instance.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(mpContext, 0);
            _os.Write(lUid, 1);
            _os.Write(sNick, 2, true);
            _os.Write(sAvatarUrl, 3, true);
            _os.Write(iGender, 4);
            // iSilence uses tag 5, the slot where MultiVideoApplyInfo puts iSeatType, so the two
            // structs cannot be decoded as each other beyond tag 4.
            _os.Write(iSilence, 5);
            _os.Write(lActiveTime, 6);
            // Tags 7 to 10 carry session id, state and the two time values; none of them has a
            // counterpart in MultiVideoApplyInfo.
            _os.Write(lSessionId, 7);
            _os.Write(iState, 8);
            _os.Write(lStartTime, 9);
            _os.Write(lEndTime, 10);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            // Every tag is optional, and the current property value is passed as the fallback, so
            // a partial stream updates only the fields it contains and leaves the others as they
            // were.
            mpContext = (Dictionary<string, string>)_is.Read<Dictionary<string, string>>(mpContext, 0, is_require: false);
            lUid = _is.Read(lUid, 1, is_require: false);
            sNick = _is.Read(sNick, 2, is_require: false);
            sAvatarUrl = _is.Read(sAvatarUrl, 3, is_require: false);
            iGender = _is.Read(iGender, 4, is_require: false);
            iSilence = _is.Read(iSilence, 5, is_require: false);
            lActiveTime = _is.Read(lActiveTime, 6, is_require: false);
            lSessionId = _is.Read(lSessionId, 7, is_require: false);
            iState = _is.Read(iState, 8, is_require: false);
            lStartTime = _is.Read(lStartTime, 9, is_require: false);
            lEndTime = _is.Read(lEndTime, 10, is_require: false);
        }
        /// <summary>
        /// Produces a readable dump through JceDisplayer at the given indent level, one entry per
        /// field in tag order.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);

            jceDisplayer.Display(mpContext, "mpContext");
            jceDisplayer.Display(lUid, "lUid");
            jceDisplayer.Display(sNick, "sNick");
            jceDisplayer.Display(sAvatarUrl, "sAvatarUrl");
            jceDisplayer.Display(iGender, "iGender");
            jceDisplayer.Display(iSilence, "iSilence");
            jceDisplayer.Display(lActiveTime, "lActiveTime");
            jceDisplayer.Display(lSessionId, "lSessionId");
            jceDisplayer.Display(iState, "iState");
            jceDisplayer.Display(lStartTime, "lStartTime");
            jceDisplayer.Display(lEndTime, "lEndTime");
        }
    }
}
