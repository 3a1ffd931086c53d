/*
 * Describes one live-room marketing popup as a Jce struct. It holds a key and name, trigger and
 * business type codes, display timings, a show limit, an end timestamp, a rank value and a
 * replacement index. WriteTo and ReadFrom map the ten properties to tags 0 to 9 in declaration
 * order, and Display prints them in that order. The class only carries these values; scheduling,
 * limiting and ranking of popups are not done here.
 */
using Wup.Jce;
using System.Text;

namespace ZENTERIX
{
    /// <summary><para>[1] 直播间弹窗营销数据</para></summary>
    public sealed class LiveRoomPopupWindowSummary : JceStruct
    {
        #region  Constructor - 构造函数
        /// <summary>直播间弹窗营销数据</summary>
        public LiveRoomPopupWindowSummary()
        {
        }
        #endregion

        #region  Fields & Properties - 参数 & 属性
        /// <summary>
        /// 唯一标识
        /// </summary>
        private string _sKey = "";
        public string sKey
        {
            get { return _sKey; }
            set { _sKey = value; }
        }

        /// <summary>
        /// 直播间弹窗名称
        /// </summary>
        private string _sName = "";
        public string sName
        {
            get { return _sName; }
            set { _sName = value; }
        }

        /// <summary>
        /// 弹窗触发主播行为类型：主播开播
        /// </summary>
        private int _iTriggerType;
        /// <summary>
        /// iTriggerType and iBusinessType are carried as plain ints with no check against the
        /// meanings listed in their comments.
        /// </summary>
        public int iTriggerType
        {
            get { return _iTriggerType; }
            set { _iTriggerType = value; }
        }

        /// <summary>
        /// 弹窗业务方-音视频：0
        /// </summary>
        private int _iBusinessType;
        public int iBusinessType
        {
            get { return _iBusinessType; }
            set { _iBusinessType = value; }
        }

        /// <summary>
        /// 进入直播间延迟时间
        /// </summary>
        private int _iEnterRoomDelaySeconds;
        /// <summary>
        /// iEnterRoomDelaySeconds and iAutoCloseSeconds are stored as plain ints, and no range
        /// check is made, so zero or negative values are written and read unchanged.
        /// </summary>
        public int iEnterRoomDelaySeconds
        {
            get { return _iEnterRoomDelaySeconds; }
            set { _iEnterRoomDelaySeconds = value; }
        }

        /// <summary>
        /// 自动关闭时间
        /// </summary>
        private int _iAutoCloseSeconds;
        public int iAutoCloseSeconds
        {
            get { return _iAutoCloseSeconds; }
            set { _iAutoCloseSeconds = value; }
        }

        /// <summary>
        /// 最后一场直播周期内展示次数
        /// </summary>
        private int _iDayShowMaxCount;
        /// <summary>
        /// The class does not count shows or enforce this limit; it only transports the number
        /// under tag 6.
        /// </summary>
        public int iDayShowMaxCount
        {
            get { return _iDayShowMaxCount; }
            set { _iDayShowMaxCount = value; }
        }

        /// <summary>
        /// 结束时间戳
        /// </summary>
        private long _lEndTimeStamp;
        /// <summary>
        /// A 64-bit value under tag 7; this class never compares it with the current time.
        /// </summary>
        public long lEndTimeStamp
        {
            get { return _lEndTimeStamp; }
            set { _lEndTimeStamp = value; }
        }

        /// <summary>
        /// 优先级
        /// </summary>
        private long _lRankValue;
        /// <summary>
        /// Also 64-bit. Nothing here sorts or compares popups by it; it is only carried under tag
        /// 8.
        /// </summary>
        public long lRankValue
        {
            get { return _lRankValue; }
            set { _lRankValue = value; }
        }

        /// <summary>
        /// "带参数时,替换第几个sKey默认为0"
        /// </summary>
        private int _iReplaced;
        /// <summary>
        /// Reads back as 0 on a new instance when tag 9 is absent, which matches the default stated
        /// above.
        /// </summary>
        public int iReplaced
        {
            get { return _iReplaced; }
            set { _iReplaced = value; }
        }
        #endregion

        #region  Serialization - 被序列化
        /// <summary>
        /// Write
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            // The two strings take tags 0 and 1 and every numeric field follows, so inserting a
            // field in the middle would shift tags that peers already use.
            _os.Write(this.sKey, 0, true);
            _os.Write(this.sName, 1, true);
            _os.Write(this.iTriggerType, 2);
            _os.Write(this.iBusinessType, 3);
            _os.Write(this.iEnterRoomDelaySeconds, 4);
            _os.Write(this.iAutoCloseSeconds, 5);
            _os.Write(this.iDayShowMaxCount, 6);
            _os.Write(this.lEndTimeStamp, 7);
            _os.Write(this.lRankValue, 8);
            _os.Write(this.iReplaced, 9);
        }

        /// <summary>
        /// Read From
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            // All reads are optional; a missing tag keeps the field's current value rather than
            // failing.
            this.sKey = _is.Read(this.sKey, 0, false);
            this.sName = _is.Read(this.sName, 1, false);
            this.iTriggerType = _is.Read(this.iTriggerType, 2, false);
            this.iBusinessType = _is.Read(this.iBusinessType, 3, false);
            this.iEnterRoomDelaySeconds = _is.Read(this.iEnterRoomDelaySeconds, 4, false);
            this.iAutoCloseSeconds = _is.Read(this.iAutoCloseSeconds, 5, false);
            this.iDayShowMaxCount = _is.Read(this.iDayShowMaxCount, 6, false);
            this.lEndTimeStamp = _is.Read(this.lEndTimeStamp, 7, false);
            this.lRankValue = _is.Read(this.lRankValue, 8, false);
            this.iReplaced = _is.Read(this.iReplaced, 9, false);
        }





        /// <summary>
        /// Display
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            // Mirrors the write order so the printed dump can be compared field by field with the
            // tag layout.
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.sKey, "sKey");
            _ds.Display(this.sName, "sName");
            _ds.Display(this.iTriggerType, "iTriggerType");
            _ds.Display(this.iBusinessType, "iBusinessType");
            _ds.Display(this.iEnterRoomDelaySeconds, "iEnterRoomDelaySeconds");
            _ds.Display(this.iAutoCloseSeconds, "iAutoCloseSeconds");
            _ds.Display(this.iDayShowMaxCount, "iDayShowMaxCount");
            _ds.Display(this.lEndTimeStamp, "lEndTimeStamp");
            _ds.Display(this.lRankValue, "lRankValue");
            _ds.Display(this.iReplaced, "iReplaced");

        }
        #endregion
    }
}
