/*
 * Defines two JCE-serializable records for an on-screen TV barrage message. OnTVBarrage carries a
 * user id, text, type and color. OnTVBarrageNotice wraps one such barrage at tag 1, together with
 * a nickname, noble level, badge details and award mode. Each type writes its fields to a
 * JceOutputStream under fixed numeric tags, reads them back by the same tags, and renders them
 * through JceDisplayer as text. The tags, not the order of fields in the class, define the wire
 * format, so WriteTo and ReadFrom must keep the same tag for each field.
 */
namespace ZENTERIX
{
    using System.Text;
    using Wup.Jce;

    /// <summary>
    /// A single barrage entry, serialized under tags 0 to 3.
    /// </summary>
    public sealed class OnTVBarrage : JceStruct
    {
        /// <summary>
        /// Starts as the empty string, so a fresh instance has text to serialize before sContent is
        /// set.
        /// </summary>
        private string _sContent = "";
        private long _lUid;
        private int _iTVType;
        private int _iTVColor;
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
        public string sContent
        {
            get
            {
                return this._sContent;
            }
            set
            {
                this._sContent = value;
            }
        }
        public int iTVType
        {
            get
            {
                return this._iTVType;
            }
            set
            {
                this._iTVType = value;
            }
        }
        public int iTVColor
        {
            get
            {
                return this._iTVColor;
            }
            set
            {
                this._iTVColor = value;
            }
        }
        /// <summary>
        /// These tag numbers must match those in ReadFrom and the peer's definition of this struct;
        /// renumbering or reusing a tag makes data written by one side misread by the other.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.lUid, 0);
            _os.Write(this.sContent, 1, false);
            _os.Write(this.iTVType, 2);
            _os.Write(this.iTVColor, 3);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            // Each read passes the current value as the default and false for required, so a tag
            // missing from the stream leaves that field unchanged instead of raising an error.
            this.lUid = _is.Read(this.lUid, 0, false);
            this.sContent = _is.Read(this.sContent, 1, false);
            this.iTVType = _is.Read(this.iTVType, 2, false);
            this.iTVColor = _is.Read(this.iTVColor, 3, false);
        }
        //输出格式可以控制
        public override void Display(StringBuilder _os, int _level)
        {
            // Fields are displayed in tag order, so the text dump lines up with the wire layout.
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.lUid, "lUid");
            _ds.Display(this.sContent, "sContent");
            _ds.Display(this.iTVType, "iTVType");
            _ds.Display(this.iTVColor, "iTVColor");
        }
    }

    /// <summary>
    /// A notice that nests an OnTVBarrage and adds details about its sender.
    /// </summary>
    public sealed class OnTVBarrageNotice : JceStruct
    {
        /// <summary>
        /// String fields start empty, while tBarrage has no initializer and stays null until it is
        /// assigned or read.
        /// </summary>
        private string _sNickName = "";
        private int _iNobleLevel;
        private long _lBadgeId;
        private string _sBadgeName = "";
        private int _iBadgeLevel;
        private int _lNobleValidDate;
        private int _iAwardMode;
        private long _lUid;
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
        /// <summary>
        /// Serialized as a nested struct under tag 1, between lUid at tag 0 and sNickName at tag 2.
        /// </summary>
        public OnTVBarrage tBarrage { get; set; }
        public string sNickName
        {
            get
            {
                return this._sNickName;
            }
            set
            {
                this._sNickName = value;
            }
        }
        public int iNobleLevel
        {
            get
            {
                return this._iNobleLevel;
            }
            set
            {
                this._iNobleLevel = value;
            }
        }
        public long lBadgeId
        {
            get
            {
                return this._lBadgeId;
            }
            set
            {
                this._lBadgeId = value;
            }
        }
        public string sBadgeName
        {
            get
            {
                return this._sBadgeName;
            }
            set
            {
                this._sBadgeName = value;
            }
        }
        public int iBadgeLevel
        {
            get
            {
                return this._iBadgeLevel;
            }
            set
            {
                this._iBadgeLevel = value;
            }
        }
        public int lNobleValidDate
        {
            get
            {
                return this._lNobleValidDate;
            }
            set
            {
                this._lNobleValidDate = value;
            }
        }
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

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.lUid, 0);
            // The nested barrage is written as its own struct, so its inner tags 0 to 3 do not
            // clash with this struct's tags.
            _os.Write(this.tBarrage, 1);
            _os.Write(this.sNickName, 2, false);
            _os.Write(this.iNobleLevel, 3);
            _os.Write(this.lBadgeId, 4);
            _os.Write(this.sBadgeName, 5, false);
            _os.Write(this.iBadgeLevel, 6);
            _os.Write(this.lNobleValidDate, 7);
            _os.Write(this.iAwardMode, 8);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.lUid = _is.Read(this.lUid, 0, false);
            // The cast is needed because Read returns the nested value typed more generally than
            // OnTVBarrage.
            this.tBarrage = (OnTVBarrage)_is.Read(this.tBarrage, 1, false);
            this.sNickName = _is.Read(this.sNickName, 2, false);
            this.iNobleLevel = _is.Read(this.iNobleLevel, 3, false);
            this.lBadgeId = _is.Read(this.lBadgeId, 4, false);
            this.sBadgeName = _is.Read(this.sBadgeName, 5, false);
            this.iBadgeLevel = _is.Read(this.iBadgeLevel, 6, false);
            this.lNobleValidDate = _is.Read(this.lNobleValidDate, 7, false);
            // iAwardMode at tag 8 is the highest tag, so a new field can take a tag above 8
            // without changing how existing data is read.
            this.iAwardMode = _is.Read(this.iAwardMode, 8, false);
        }

        //输出格式可以控制
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.lUid, "lUid");
            _ds.Display(this.tBarrage, "tBarrage");
            _ds.Display(this.sNickName, "sNickName");
            _ds.Display(this.iNobleLevel, "iNobleLevel");
            _ds.Display(this.lBadgeId, "lBadgeId");
            _ds.Display(this.sBadgeName, "sBadgeName");
            _ds.Display(this.iBadgeLevel, "iBadgeLevel");
            _ds.Display(this.lNobleValidDate, "lNobleValidDate");
            _ds.Display(this.iAwardMode, "iAwardMode");
        }
    }
}
