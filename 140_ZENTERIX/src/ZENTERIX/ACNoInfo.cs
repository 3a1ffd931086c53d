/*
 * Holds a user's numbered entry as a JCE struct of six plain backed properties: UID, number,
 * level, icon, expiry time and room type. WriteTo emits them under tags 0 to 5 in declaration
 * order. ReadFrom reads the same tags back into the properties, and Display lists them by name.
 */
namespace ZENTERIX
{
    /// <summary>
    /// 约玩-预留
    /// </summary>
    public sealed class ACNoInfo : Wup.Jce.JceStruct
    {
        /// <summary>
        /// Numeric fields start at zero and sIcon starts as the empty string, so a fresh instance
        /// has no null members.
        /// </summary>
        private long _lUid = 0;
        private int _iNo = 0;
        private int _iLv = 0;
        private string _sIcon = "";
        /// <summary>
        /// lExpTime is a plain long with no unit conversion in this class; WriteTo and ReadFrom
        /// pass it through unchanged.
        /// </summary>
        private long _lExpTime = 0L;
        private int _iRoomType = 0;

        /// <summary>
        /// 用户UID
        /// </summary>
        public long lUid
        {
            get
            {
                return _lUid;
            }
            set
            {
                _lUid = value;
            }
        }

        /// <summary>
        /// 用户编号
        /// </summary>
        public int iNo
        {
            get
            {
                return _iNo;
            }
            set
            {
                _iNo = value;
            }
        }

        /// <summary>
        /// 等级
        /// </summary>
        public int iLv
        {
            get
            {
                return _iLv;
            }
            set
            {
                _iLv = value;
            }
        }

        /// <summary>
        /// 图标
        /// </summary>
        public string sIcon
        {
            get
            {
                return _sIcon;
            }
            set
            {
                _sIcon = value;
            }
        }

        /// <summary>
        /// 到期时间
        /// </summary>
        public long lExpTime
        {
            get
            {
                return _lExpTime;
            }
            set
            {
                _lExpTime = value;
            }
        }

        /// <summary>
        /// 房间类型
        /// </summary>
        public int iRoomType
        {
            get
            {
                return _iRoomType;
            }
            set
            {
                _iRoomType = value;
            }
        }
        /// <summary>
        /// Each property goes out under its own tag, 0 through 5. The string uses the Write
        /// overload with an extra true argument, and the numeric values do not.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.lUid, 0);
            _os.Write(this.iNo, 1);
            _os.Write(this.iLv, 2);
            _os.Write(this.sIcon, 3, true);
            _os.Write(this.lExpTime, 4);
            _os.Write(this.iRoomType, 5);
        }

        /// <summary>
        /// Each Read receives the current property value, the same tag that WriteTo used, and false
        /// as the last argument; its result replaces the property.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.lUid = _is.Read(this.lUid, 0, false);
            this.iNo = _is.Read(this.iNo, 1, false);
            this.iLv = _is.Read(this.iLv, 2, false);
            this.sIcon = _is.Read(this.sIcon, 3, false);
            this.lExpTime = _is.Read(this.lExpTime, 4, false);
            this.iRoomType = _is.Read(this.iRoomType, 5, false);
        }

        /// <summary>
        /// Prints the six properties in tag order, each labeled with its property name, passing
        /// _level through to JceDisplayer.
        /// </summary>
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.lUid, "lUid");
            _ds.Display(this.iNo, "iNo");
            _ds.Display(this.iLv, "iLv");
            _ds.Display(this.sIcon, "sIcon");
            _ds.Display(this.lExpTime, "lExpTime");
            _ds.Display(this.iRoomType, "iRoomType");
        }

    }
}
