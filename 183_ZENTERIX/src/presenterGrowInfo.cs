/*
 * Holds a presenter's weekly growth figures as a tagged JCE struct: weekly activity and increase,
 * rank, an advanced weekly value, remaining buff days and an award rate. WriteTo emits the six
 * fields under tags 0 to 5, ReadFrom reads them back under the same tags, and Display prints them
 * with their names. All three methods must give each field the same tag, or a value will not
 * survive a write and read round trip.
 */
namespace ZENTERIX
{
    /// <summary>
    /// 主播成长等级信息
    ///</summary>
    public sealed class PresenterGrowInfo : Wup.Jce.JceStruct
    {
        /// <summary>
        /// 主播的周活跃值
        /// </summary>
        public long lWeeklyExp
        {
            get
            {
                return _lWeeklyExp;
            }
            set
            {
                _lWeeklyExp = value;
            }
        }
        private long _lWeeklyExp;

        /// <summary>
        /// 主播的周增长值
        /// </summary>
        public long lWeeklyIncExp
        {
            get
            {
                return _lWeeklyIncExp;
            }
            set
            {
                _lWeeklyIncExp = value;
            }
        }
        private long _lWeeklyIncExp;

        /// <summary>
        /// 按照周活跃值的排行
        /// </summary>
        public int iRank
        {
            get
            {
                return _iRank;
            }
            set
            {
                _iRank = value;
            }
        }
        private int _iRank;

        /// <summary>
        /// 每周活跃高级值 
        /// </summary>
        public long lWeeklyAdvancedExp
        {
            get
            {
                return _lWeeklyAdvancedExp;
            }
            set
            {
                _lWeeklyAdvancedExp = value;
            }
        }
        /// <summary>
        /// Starts at -1 rather than 0, so a fresh instance read from a stream that lacks tag 3
        /// reports -1, while a zero that was actually sent still reads as 0.
        /// </summary>
        private long _lWeeklyAdvancedExp = -1;
        /// <summary>
        /// 经验值加成剩余天数
        /// </summary>
        public int iAwardBuffReaminDay
        {
            get
            {
                return _iAwardBuffReaminDay;
            }
            set
            {
                _iAwardBuffReaminDay = value;
            }
        }
        /// <summary>
        /// Also starts at -1, so a stream without tag 4 leaves it at -1 on a fresh instance.
        /// </summary>
        private int _iAwardBuffReaminDay = -1;
        /// <summary>
        /// 等级加成比例
        /// </summary>
        public double dAwardRate
        {
            get
            {
                return _dAwardRate;
            }
            set
            {
                _dAwardRate = value;
            }
        }
        private double _dAwardRate;

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            // Each Write pairs a value with its tag. The tag, not the position in this method,
            // identifies the field on the wire, so renumbering one breaks any peer that reads the
            // old number.
            _os.Write(lWeeklyExp, 0);
            _os.Write(lWeeklyIncExp, 1);
            _os.Write(iRank, 2);
            _os.Write(lWeeklyAdvancedExp, 3);
            _os.Write(iAwardBuffReaminDay, 4);
            _os.Write(dAwardRate, 5);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            // Every field is read as optional (false), and the current value is passed in as the
            // fallback. A missing tag therefore leaves the field as it was; on a new object that
            // is -1 for tags 3 and 4.
            lWeeklyExp = _is.Read(lWeeklyExp, 0, false);
            lWeeklyIncExp = _is.Read(lWeeklyIncExp, 1, false);
            iRank = _is.Read(iRank, 2, false);
            lWeeklyAdvancedExp = _is.Read(lWeeklyAdvancedExp, 3, false);
            iAwardBuffReaminDay = _is.Read(iAwardBuffReaminDay, 4, false);
            dAwardRate = _is.Read(dAwardRate, 5, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(lWeeklyExp, "lWeeklyExp");
            _ds.Display(lWeeklyIncExp, "lWeeklyIncExp");
            _ds.Display(iRank, "iRank");
            _ds.Display(lWeeklyAdvancedExp, "lWeeklyAdvancedExp");
            _ds.Display(iAwardBuffReaminDay, "iAwardBuffReaminDay");
            _ds.Display(dAwardRate, "dAwardRate");
        }
    }
}
