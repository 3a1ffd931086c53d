/*
 * Encodes a request record of ten tagged fields, numbered 0 to 9: a UserId, two long identifiers,
 * a game id, a title, an award item, an award mode, a duration, a list of OnTVItemPackage entries
 * and a final int. WriteTo emits them in tag order, ReadFrom reads the same tags back, and Display
 * prints them by property name. Apart from the numeric fields, only sTitle has an initial value;
 * tUserId, tAward and vPack start null until a caller or ReadFrom sets them.
 */
using System.Collections.Generic;

namespace ZENTERIX
{
    public sealed class StartOnTVReq : Wup.Jce.JceStruct
    {
        public UserId tUserId
        {
            get;
            set;
        }

        private long _lTid;

        public long lTid
        {
            get
            {
                return this._lTid;
            }

            set
            {
                this._lTid = value;
            }
        }

        private long _lSid;

        public long lSid
        {
            get
            {
                return this._lSid;
            }

            set
            {
                this._lSid = value;
            }
        }

        private int _iGameId;

        public int iGameId
        {
            get
            {
                return this._iGameId;
            }

            set
            {
                this._iGameId = value;
            }
        }

        /// <summary>
        /// Empty rather than null, so tag 4 carries a string value even when the caller never sets
        /// a title.
        /// </summary>
        private string _sTitle = "";

        public string sTitle
        {
            get
            {
                return this._sTitle;
            }

            set
            {
                this._sTitle = value;
            }
        }

        public OnTVAwardItem tAward
        {
            get;
            set;
        }

        private int _iAwardMode;

        public int iAwardMode
        {
            get
            {
                return this._iAwardMode;
            }

            set
            {
                this._iAwardMode = value;
            }
        }

        private int _iDuration;

        public int iDuration
        {
            get
            {
                return this._iDuration;
            }

            set
            {
                this._iDuration = value;
            }
        }

        /// <summary>
        /// Has no initializer. The whole list is written and read under tag 8, and ReadFrom casts
        /// the stream's result back to List&lt;OnTVItemPackage&gt;.
        /// </summary>
        public List<OnTVItemPackage> vPack
        {
            get;
            set;
        }

        private int _iPartic;

        public int iPartic
        {
            get
            {
                return this._iPartic;
            }

            set
            {
                this._iPartic = value;
            }
        }

        /// <summary>
        /// Tags must match those in ReadFrom one for one. For example, lSid is tag 2 on both sides;
        /// moving it on one side would make the peer read it as a different field.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.tUserId, 0);
            _os.Write(this.lTid, 1);
            _os.Write(this.lSid, 2);
            _os.Write(this.iGameId, 3);
            _os.Write(this.sTitle, 4, false);
            _os.Write(this.tAward, 5);
            _os.Write(this.iAwardMode, 6);
            _os.Write(this.iDuration, 7);
            _os.Write(this.vPack, 8);
            _os.Write(this.iPartic, 9);
        }

        /// <summary>
        /// Every read is optional. For the int and long fields a missing tag keeps the current
        /// value, because that value is passed in as the fallback.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.tUserId = (UserId)_is.Read(this.tUserId, 0, false);
            this.lTid = _is.Read(this.lTid, 1, false);
            this.lSid = _is.Read(this.lSid, 2, false);
            this.iGameId = _is.Read(this.iGameId, 3, false);
            this.sTitle = _is.Read(this.sTitle, 4, false);
            this.tAward = (OnTVAwardItem)_is.Read(this.tAward, 5, false);
            this.iAwardMode = _is.Read(this.iAwardMode, 6, false);
            this.iDuration = _is.Read(this.iDuration, 7, false);
            this.vPack = (List<OnTVItemPackage>)_is.Read(this.vPack, 8, false);
            this.iPartic = _is.Read(this.iPartic, 9, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.tUserId, "tUserId");
            _ds.Display(this.lTid, "lTid");
            _ds.Display(this.lSid, "lSid");
            _ds.Display(this.iGameId, "iGameId");
            _ds.Display(this.sTitle, "sTitle");
            _ds.Display(this.tAward, "tAward");
            _ds.Display(this.iAwardMode, "iAwardMode");
            _ds.Display(this.iDuration, "iDuration");
            _ds.Display(this.vPack, "vPack");
            _ds.Display(this.iPartic, "iPartic");
        }
    }
}
