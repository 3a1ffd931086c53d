/*
 * Record of three growth figures (two long counters and an integer rank) under Jce tags 0 to 2. It
 * is embedded as tag 4 in the level progress and level notice messages.
 */
using Wup.Jce;
using System.Text;
namespace ZENTERIX
{
    public sealed class PresenterGrowInfo : JceStruct
    {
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
        /// <summary>
        /// Tags 0 and 1 are written as long and tag 2 as int, matching the property types that
        /// ReadFrom assigns.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lWeeklyExp, 0);
            _os.Write(lWeeklyIncExp, 1);
            _os.Write(iRank, 2);
        }

        /// <summary>
        /// Each read is optional, and a missing tag keeps the current value. A new instance decoded
        /// from an empty struct therefore reports 0 for all three.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            lWeeklyExp = _is.Read(lWeeklyExp, 0, false);
            lWeeklyIncExp = _is.Read(lWeeklyIncExp, 1, false);
            iRank = _is.Read(iRank, 2, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _jd = new JceDisplayer(_os, _level);
            _jd.Display(lWeeklyExp, "lWeeklyExp");
            _jd.Display(lWeeklyIncExp, "lWeeklyIncExp");
            _jd.Display(iRank, "iRank");
        }

        private long _lWeeklyExp;
        private long _lWeeklyIncExp;
        private int _iRank;
    }

}
