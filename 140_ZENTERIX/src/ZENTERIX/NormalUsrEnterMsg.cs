/*
 * Carries a user's entry details as a nine-field Jce struct: uid, nickname, a nearby flag, a
 * distance, a location string, a skin id, an entrance string and two nested structs. Scalars have
 * backing fields behind plain properties. tDecorationInfo and tInfo are auto-properties that start
 * as null. WriteTo, ReadFrom and Display each walk tags 0 to 8 in one order, which follows the tag
 * numbers rather than the order the members are declared in.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class NormalUsrEnterMsg : JceStruct
    {
        /**
         * 入场用户ID
         */
        private long _lUid  = 0;
        
        /**
         * 昵称
         */
        private string _sNickName  = "";
        
        /**
         * 是否是附近的人
         */
        private bool _bFromNearby  = false;
        
        /**
         * 离开房间距离
         * <br>
         * 参考值：82.2
         */
        private double _dDistance  = 0;
        
        /**
         * 用户定位信息
         * <br>
         * 参考值：true
         */
        private string _sLocation  = "";
        
        /**
         * [S]动态皮肤PifID
         */
        private long _lPid  = 0;

        /**
         * 进场动效
         */
        public DecorationInfoRsp tDecorationInfo { get; set; }

        /**
         * [S]进场入口
         */
        private string _sEntrance  = "";

        /**
         * 进场信息
         */
        public CommEnterInfo tInfo { get; set; }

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
        
        /// <summary>
        /// Tag 2; a bool that defaults to false, so a fresh instance passes false into its Read
        /// call.
        /// </summary>
        public bool bFromNearby
        {
            get
            {
                return this._bFromNearby;
            }
            set
            {
                this._bFromNearby = value;
            }
        }
        
        /// <summary>
        /// Tag 3; a double, stored with no rounding or range check here.
        /// </summary>
        public double dDistance
        {
            get
            {
                return this._dDistance;
            }
            set
            {
                this._dDistance = value;
            }
        }
        
        public string sLocation
        {
            get
            {
                return this._sLocation;
            }
            set
            {
                this._sLocation = value;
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
        /// Tag 7, which comes after tDecorationInfo at tag 6, although its backing field is
        /// declared between the two nested properties.
        /// </summary>
        public string sEntrance
        {
            get
            {
                return this._sEntrance;
            }
            set
            {
                this._sEntrance = value;
            }
        }

        /// <summary>
        /// Writes tags 0 to 8. The three strings at tags 1, 4 and 7 take the extra true argument,
        /// and the nested structs at tags 6 and 8 are passed as they are, still null unless set.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this._lUid, 0);
            _os.Write(this._sNickName, 1, true);
            _os.Write(this._bFromNearby, 2);
            _os.Write(this._dDistance, 3);
            _os.Write(this._sLocation, 4, true);
            _os.Write(this._lPid, 5);
            _os.Write(this.tDecorationInfo, 6);
            _os.Write(this._sEntrance, 7, true);
            _os.Write(this.tInfo, 8);
        
        }

        /// <summary>
        /// Reads the same nine tags through the properties, casting the generic reads for tags 6
        /// and 8 back to DecorationInfoRsp and CommEnterInfo.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.lUid = _is.Read(this.lUid, 0, false);
            this.sNickName = _is.Read(this.sNickName, 1, false);
            this.bFromNearby = _is.Read(this.bFromNearby, 2, false);
            this.dDistance = _is.Read(this.dDistance, 3, false);
            this.sLocation = _is.Read(this.sLocation, 4, false);
            this.lPid = _is.Read(this.lPid, 5, false);
            this.tDecorationInfo = (DecorationInfoRsp) _is.Read<DecorationInfoRsp>(this.tDecorationInfo, 6, false);
            this.sEntrance = _is.Read(this.sEntrance, 7, false);
            this.tInfo = (CommEnterInfo) _is.Read<CommEnterInfo>(this.tInfo, 8, false);
        }
        
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this._lUid, "lUid");
            _ds.Display(this._sNickName, "sNickName");
            _ds.Display(this._bFromNearby, "bFromNearby");
            _ds.Display(this._dDistance, "dDistance");
            _ds.Display(this._sLocation, "sLocation");
            _ds.Display(this._lPid, "lPid");
            _ds.Display<DecorationInfoRsp>(this.tDecorationInfo, "tDecorationInfo");
            _ds.Display(this._sEntrance, "sEntrance");
            _ds.Display<CommEnterInfo>(this.tInfo, "tInfo");
        }

        /// <summary>
        /// Leaves the scalars at their declared defaults and both nested structs null.
        /// </summary>
        public NormalUsrEnterMsg() {}
	}
}
