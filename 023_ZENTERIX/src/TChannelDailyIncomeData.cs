/*
 * Pairs a list of TChartPointData points (tag 0) with a double total (tag 1). WriteTo and ReadFrom
 * move both through JCE using matching tags.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class TChannelDailyIncomeData : JceStruct
    {
        /// <summary>
        /// Has no initializer, so the list is null on a new instance. Nothing here checks that
        /// dIncomeSum equals a sum over these points.
        /// </summary>
        public List<TChartPointData> vChannelDailyIncomeList { get; set; }
        private double _dIncomeSum;
        public double dIncomeSum
        {
            get { return _dIncomeSum; }
            set { _dIncomeSum = value;}
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(vChannelDailyIncomeList, 0);
            _os.Write(dIncomeSum, 1);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            vChannelDailyIncomeList = _is.Read(vChannelDailyIncomeList, 0, false);
            dIncomeSum = _is.Read(dIncomeSum, 1, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(vChannelDailyIncomeList, "vChannelDailyIncomeList");
            _ds.Display(dIncomeSum, "dIncomeSum");
        }
    }
}
