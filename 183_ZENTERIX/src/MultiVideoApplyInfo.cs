/*
 * Serializes one applicant record as a tagged Jce struct: a string-to-string context map plus a
 * user id, two strings and three numbers, held behind plain properties. WriteTo and ReadFrom walk
 * the same tags, 0 through 6, in the same order, and Display prints the same fields under their
 * property names. Adding or renumbering a field means changing all three methods together.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;
namespace ZENTERIX
{
    public sealed class MultiVideoApplyInfo : JceStruct
    {
        /// <summary>
        /// Backing fields start at zero or the empty string, so a fresh instance carries defaults
        /// rather than nulls for these members; only mpContext, an auto-property with no
        /// initializer, starts null.
        /// </summary>
        private long _lUid = 0L;
        private string _sNick = "";
        private string _sAvatarUrl = "";
        private int _iGender = 0;
        private int _iSeatType = 0;
        private long _lActiveTime = 0L;
        /// <summary>
        /// Context map carried at tag 0; it stays null until it is assigned or filled by ReadFrom.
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
        /// <summary>
        /// The tag numbers are the wire contract: tag 0 is the map, tag 1 the user id, tags 2 and 3
        /// the strings, and tags 4 to 6 the numbers. ReadFrom must use the same numbers for the
        /// same fields.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(mpContext, 0);
            _os.Write(lUid, 1);
            _os.Write(sNick, 2, true);
            _os.Write(sAvatarUrl, 3, true);
            _os.Write(iGender, 4);
            _os.Write(iSeatType, 5);
            _os.Write(lActiveTime, 6);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            // Each Read is given the current value as its fallback and marks the tag optional. A
            // stream without tag 5, for example, leaves iSeatType unchanged (0 on a new instance)
            // instead of failing.
            mpContext = (Dictionary<string, string>)_is.Read<Dictionary<string, string>>(mpContext, 0, is_require: false);
            lUid = _is.Read(lUid, 1, is_require: false);
            sNick = _is.Read(sNick, 2, is_require: false);
            sAvatarUrl = _is.Read(sAvatarUrl, 3, is_require: false);
            iGender = _is.Read(iGender, 4, is_require: false);
            iSeatType = _is.Read(iSeatType, 5, is_require: false);
            lActiveTime = _is.Read(lActiveTime, 6, is_require: false);
        }
        /// <summary>
        /// Output labels match the property names and follow the tag order used in WriteTo.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);                        
            jceDisplayer.Display(mpContext, "mpContext");
            jceDisplayer.Display(lUid, "lUid");
            jceDisplayer.Display(sNick, "sNick");
            jceDisplayer.Display(sAvatarUrl, "sAvatarUrl");
            jceDisplayer.Display(iGender, "iGender");
            jceDisplayer.Display(iSeatType, "iSeatType");
            jceDisplayer.Display(lActiveTime, "lActiveTime");
        }
    }
}
