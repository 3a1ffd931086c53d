/*
 * Pairs a long income total at tag 0 with a list of TChartPointData points at tag 1. Both are
 * serialized through JCE and dumped by Display.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class TGoldbeanDailyIncomeInfo : JceStruct
    {
        /// <summary>
        /// A long total placed first at tag 0. This is the reverse of TChannelDailyIncomeData,
        /// which puts its list at tag 0 and a double total at tag 1.
        /// </summary>
        private long _lIncomeSum;
        public long lIncomeSum
        {
            get { return _lIncomeSum; }
            set { _lIncomeSum = value;}
        }
        /// <summary>
        /// Has no initializer, so it is null until it is set or read. The total is not computed
        /// from these points.
        /// </summary>
        public List<TChartPointData> vChannelIncomeList { get; set; }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lIncomeSum, 0);
            _os.Write(vChannelIncomeList, 1);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            lIncomeSum = _is.Read(lIncomeSum, 0, false);
            vChannelIncomeList = _is.Read(vChannelIncomeList, 1, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(lIncomeSum, "lIncomeSum");
            _ds.Display(vChannelIncomeList, "vChannelIncomeList");
        }
    }
}
