/*
 * Holds a presenter's live-schedule preview settings as a Jce struct. These cover an on/off
 * switch, a schedule type, the next live day, weekday and month-day bitmasks, a start and end
 * time, a description and a modify time. WriteTo and ReadFrom use tags 0 to 8 in declaration
 * order, and Display prints the nine values in that order. Both bitmasks are always written
 * whichever schedule type is set, so a reader uses iScheduleType to decide which mask applies.
 */
using Wup.Jce;
using System.Text;

namespace ZENTERIX
{
    /// <summary><para>[1] 开播预告设置</para></summary>
    public sealed class LiveScheduleSetting : JceStruct
    {
        #region  Constructor - 构造函数
        /// <summary>开播预告设置</summary>
        public LiveScheduleSetting()
        {
        }
        #endregion

        #region  Fields & Properties - 参数 & 属性
        /// <summary>
        /// 开播设置开关(1/0)
        /// </summary>
        private int _iEnabled;
        /// <summary>
        /// Stored as an int, and values other than 1 and 0 are not rejected.
        /// </summary>
        public int iEnabled
        {
            get { return _iEnabled; }
            set { _iEnabled = value; }
        }

        /// <summary>
        /// 开播周期类型（1.按照周的开始时间-周几开播，2.按照月的开始时间-开播当天（1号，2号等））
        /// </summary>
        private int _iScheduleType;
        /// <summary>
        /// No check ties this type to whichever bitmask is filled; both masks travel regardless.
        /// </summary>
        public int iScheduleType
        {
            get { return _iScheduleType; }
            set { _iScheduleType = value; }
        }

        /// <summary>
        /// 直播日期(以东八区零点为准,type类型为1/2，包含当天，之前时间不展示)
        /// </summary>
        private long _lNextLiveDay;
        public long lNextLiveDay
        {
            get { return _lNextLiveDay; }
            set { _lNextLiveDay = value; }
        }

        /// <summary>
        /// 开播星期设置（0b0000011（1-7为星期一-星期天）,周日-周一-周二-周三-周四-周五-周六）
        /// </summary>
        private int _iWeekdayBit;
        /// <summary>
        /// A 32-bit int holds at most 32 flags, enough for the days of the week here and the 31
        /// month days in iMonthdayBit.
        /// </summary>
        public int iWeekdayBit
        {
            get { return _iWeekdayBit; }
            set { _iWeekdayBit = value; }
        }

        /// <summary>
        /// 开播日期设置（423=1001111(1-31天)31位（天床最大31））
        /// </summary>
        private int _iMonthdayBit;
        public int iMonthdayBit
        {
            get { return _iMonthdayBit; }
            set { _iMonthdayBit = value; }
        }

        /// <summary>
        /// 开播开始日期 base:19700101_00:00:00 ，值为距离19700101_00:00:00 偏移秒数, 仅用于预告日期的展示使用，不包含时区偏移
        /// </summary>
        private long _lStartTime;
        /// <summary>
        /// Nothing here keeps lStartTime at or before lEndTime; both are written as given.
        /// </summary>
        public long lStartTime
        {
            get { return _lStartTime; }
            set { _lStartTime = value; }
        }

        /// <summary>
        /// 开播结束日期 base:19700101_00:00:00 ，值为距离19700101_00:00:00 偏移秒数, 仅用于预告日期的展示使用，不包含时区偏移
        /// </summary>
        private long _lEndTime;
        public long lEndTime
        {
            get { return _lEndTime; }
            set { _lEndTime = value; }
        }

        /// <summary>
        /// 预告文案描述(最多50字)
        /// </summary>
        private string _sDescription = "";
        /// <summary>
        /// The length limit in the comment above is not enforced here, so longer text is serialized
        /// unchanged.
        /// </summary>
        public string sDescription
        {
            get { return _sDescription; }
            set { _sDescription = value; }
        }

        /// <summary>
        /// 回传修改时间（秒为单位）
        /// </summary>
        private long _lModifyTime;
        /// <summary>
        /// Carried under tag 8 like any other field; the class does not set or update it itself.
        /// </summary>
        public long lModifyTime
        {
            get { return _lModifyTime; }
            set { _lModifyTime = value; }
        }
        #endregion

        #region  Serialization - 被序列化
        /// <summary>
        /// Write
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            // Tags 0 to 8 follow declaration order; changing one breaks ReadFrom and any peer
            // decoding stored or sent settings.
            _os.Write(this.iEnabled, 0);
            _os.Write(this.iScheduleType, 1);
            _os.Write(this.lNextLiveDay, 2);
            _os.Write(this.iWeekdayBit, 3);
            _os.Write(this.iMonthdayBit, 4);
            _os.Write(this.lStartTime, 5);
            _os.Write(this.lEndTime, 6);
            _os.Write(this.sDescription, 7, true);
            _os.Write(this.lModifyTime, 8);
        }

        /// <summary>
        /// Read From
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            // Optional reads with the current value as fallback: a payload that omits a tag leaves
            // that setting unchanged on a reused instance.
            this.iEnabled = _is.Read(this.iEnabled, 0, false);
            this.iScheduleType = _is.Read(this.iScheduleType, 1, false);
            this.lNextLiveDay = _is.Read(this.lNextLiveDay, 2, false);
            this.iWeekdayBit = _is.Read(this.iWeekdayBit, 3, false);
            this.iMonthdayBit = _is.Read(this.iMonthdayBit, 4, false);
            this.lStartTime = _is.Read(this.lStartTime, 5, false);
            this.lEndTime = _is.Read(this.lEndTime, 6, false);
            this.sDescription = _is.Read(this.sDescription, 7, false);
            this.lModifyTime = _is.Read(this.lModifyTime, 8, false);
        }





        /// <summary>
        /// Display
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            // Literal labels match the property names and must be kept in step by hand.
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.iEnabled, "iEnabled");
            _ds.Display(this.iScheduleType, "iScheduleType");
            _ds.Display(this.lNextLiveDay, "lNextLiveDay");
            _ds.Display(this.iWeekdayBit, "iWeekdayBit");
            _ds.Display(this.iMonthdayBit, "iMonthdayBit");
            _ds.Display(this.lStartTime, "lStartTime");
            _ds.Display(this.lEndTime, "lEndTime");
            _ds.Display(this.sDescription, "sDescription");
            _ds.Display(this.lModifyTime, "lModifyTime");

        }
        #endregion
    }
}
