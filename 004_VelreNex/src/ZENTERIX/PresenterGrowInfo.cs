/*
 * Carries three growth figures for a presenter: the weekly experience total, its gain over the
 * previous week and a rank. It writes them under Jce tags 0, 1 and 2. ReadFrom reads the same tags
 * in the same order, and Display lists the values by name.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// 主播成长体系成长值相关信息
    /// </summary>
    public sealed class PresenterGrowInfo : JceStruct
    {
        // 本周直播成长经验值
        public long lWeeklyExp
        {
            get => _lWeeklyExp;
            set { _lWeeklyExp = value; }
        }
        long _lWeeklyExp = 0;

        // 本周较上一周提升经验值
        public long lWeeklyIncExp
        {
            get => _lWeeklyIncExp;
            set { _lWeeklyIncExp = value; }
        }
        long _lWeeklyIncExp = 0;

        // 大分区排行
        public int iRank
        {
            get => _iRank;
            set { _iRank = value; }
        }
        int _iRank = 0;

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lWeeklyExp, 0);
            _os.Write(lWeeklyIncExp, 1);
            _os.Write(iRank, 2);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // No field is required on read. A missing tag keeps the property's current value,
            // which is 0 on a fresh instance.
            lWeeklyExp = _is.Read(lWeeklyExp, 0, false);
            lWeeklyIncExp = _is.Read(lWeeklyIncExp, 1, false);
            iRank = _is.Read(iRank, 2, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(lWeeklyExp, "lWeeklyExp");
            _ds.Display(lWeeklyIncExp, "lWeeklyIncExp");
            _ds.Display(iRank, "iRank");
        }
    }

}
