/*
 * Holds one user's noble record and converts it to and from the Jce tagged binary format. Nine
 * scalar fields sit behind plain get/set properties. The two nested structs, tLevelAttr and
 * tPetAttr, are auto-properties that stay null until assigned or read in. WriteTo emits every
 * field under tags 0 to 10, ReadFrom pulls the same tags back, and Display prints them in that
 * order, so all three must keep one tag layout. NobleInfoRsp carries this type at its tag 0.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /**
     * 贵族信息
     */
    public sealed class NobleInfo : JceStruct
    {
        /**
         * 用户Id
         * <br>
         * 参考值：true
         */
        private long _lUid  = 0;
        
        /**
         * [S]动态皮肤包ID
         */
        private long _lPid  = 0;
        
        /**
         * [S]贵族到期时间戳
         * <br>
         * 参考值：true
         */
        private long _lValidDate  = 0;
        
        /**
         * 贵族名字
         */
        private string _sNobleName  = "";
        
        /**
         * 贵族等级
         * <br>
         * 参考值：true
         */
        private int _iNobleLevel  = 0;
        
        /**
         * 贵族专属宠物
         */
        private int _iNoblePet  = 0;
        
        /**
         * 贵族状态
         */
        private int _iNobleStatus  = 0;
        
        /**
         * 续费贵族类型，只有AngelWings 天使贵族才有该字段
         */
        private int _iNobleType  = 0;
        
        /**
         * 剩余生效天数，只有AngelWings 天使贵族才有该字段
         */
        private int _iRemainDays  = 0;
        
        /// <summary>
        /// Tag 0 in both WriteTo and ReadFrom; the property adds no checks, so any long, including
        /// 0, is stored as given.
        /// </summary>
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
        
        public long lPid
        {
            get
            {
                return this._lPid;
            }
            set
            {
                this._lPid = value;
            }
        }
        
        /// <summary>
        /// Tag 2; the timestamp is kept as a raw long, with no conversion or validation here.
        /// </summary>
        public long lValidDate
        {
            get
            {
                return this._lValidDate;
            }
            set
            {
                this._lValidDate = value;
            }
        }
        
        /// <summary>
        /// Tag 3; the name starts as an empty string rather than null, but the setter accepts null
        /// without checking.
        /// </summary>
        public string sNobleName
        {
            get
            {
                return this._sNobleName;
            }
            set
            {
                this._sNobleName = value;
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
        
        public int iNoblePet
        {
            get
            {
                return this._iNoblePet;
            }
            set
            {
                this._iNoblePet = value;
            }
        }
        
        public int iNobleStatus
        {
            get
            {
                return this._iNobleStatus;
            }
            set
            {
                this._iNobleStatus = value;
            }
        }
        
        public int iNobleType
        {
            get
            {
                return this._iNobleType;
            }
            set
            {
                this._iNobleType = value;
            }
        }
        
        public int iRemainDays
        {
            get
            {
                return this._iRemainDays;
            }
            set
            {
                this._iRemainDays = value;
            }
        }
        
        /**
         * 等级特权
         */
        public NobleLevelAttr tLevelAttr { get; set; }

        /**
         * 专属坐骑
         */
        public NoblePetAttr tPetAttr { get; set; }

        /// <summary>
        /// Writes each field with its tag number, 0 to 10 in declaration order. ReadFrom looks
        /// values up by these same numbers, so renumbering a line changes the layout even if the
        /// line order stays. The string at tag 3 passes an extra true argument that the numeric
        /// writes do not.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this._lUid, 0);
            _os.Write(this._lPid, 1);
            _os.Write(this._lValidDate, 2);
            _os.Write(this._sNobleName, 3, true);
            _os.Write(this._iNobleLevel, 4);
            _os.Write(this._iNoblePet, 5);
            _os.Write(this._iNobleStatus, 6);
            _os.Write(this._iNobleType, 7);
            _os.Write(this._iRemainDays, 8);
            // The nested structs come last, at tags 9 and 10, and are taken straight from the
            // auto-properties, which are still null here unless a caller set them or ReadFrom
            // filled them.
            _os.Write(this.tLevelAttr, 9);
            _os.Write(this.tPetAttr, 10);
        
        }

        /// <summary>
        /// Reads tags 0 to 10 back through the properties, passing each field's current value and
        /// false as the last argument. The nested structs come back from the generic Read and are
        /// cast to their own types.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.lUid = _is.Read(this.lUid, 0, false);
            this.lPid = _is.Read(this.lPid, 1, false);
            this.lValidDate = _is.Read(this.lValidDate, 2, false);
            this.sNobleName = _is.Read(this.sNobleName, 3, false);
            this.iNobleLevel = _is.Read(this.iNobleLevel, 4, false);
            this.iNoblePet = _is.Read(this.iNoblePet, 5, false);
            this.iNobleStatus = _is.Read(this.iNobleStatus, 6, false);
            this.iNobleType = _is.Read(this.iNobleType, 7, false);
            this.iRemainDays = _is.Read(this.iRemainDays, 8, false);
            this.tLevelAttr = (NobleLevelAttr) _is.Read<NobleLevelAttr>(this.tLevelAttr, 9, false);
            this.tPetAttr = (NoblePetAttr) _is.Read<NoblePetAttr>(this.tPetAttr, 10, false);
        }
        
        /// <summary>
        /// Prints every field through JceDisplayer at the given indent level, in tag order. The uid
        /// is printed under the label Uid, while the other fields use their property names, so text
        /// dumps show it that way.
        /// </summary>
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this._lUid, "Uid");
            _ds.Display(this._lPid, "lPid");
            _ds.Display(this._lValidDate, "lValidDate");
            _ds.Display(this._sNobleName, "sNobleName");
            _ds.Display(this._iNobleLevel, "iNobleLevel");
            _ds.Display(this._iNoblePet, "iNoblePet");
            _ds.Display(this._iNobleStatus, "iNobleStatus");
            _ds.Display(this._iNobleType, "iNobleType");
            _ds.Display(this._iRemainDays, "iRemainDays");
            _ds.Display<NobleLevelAttr>(this.tLevelAttr, "tLevelAttr");
            _ds.Display<NoblePetAttr>(this.tPetAttr, "tPetAttr");
        }

        /// <summary>
        /// Leaves every field at its declared default: zero numbers, an empty name and null nested
        /// structs.
        /// </summary>
        public NobleInfo() {}
	}
}
