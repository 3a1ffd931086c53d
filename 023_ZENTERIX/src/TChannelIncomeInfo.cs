/*
 * Holds three separate long totals (gift, guard and noble income) plus a list of TChartPointData
 * points. All four are serialized at JCE tags 0 to 3 and printed by Display.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class TChannelIncomeInfo : JceStruct
    {
        /// <summary>
        /// The three totals are independent fields and no combined total is computed here. A caller
        /// that wants one must add them, e.g. 100 + 20 + 5 = 125.
        /// </summary>
        private long _lGiftIncomeSum;
        public long lGiftIncomeSum
        {
            get { return _lGiftIncomeSum; }
            set { _lGiftIncomeSum = value;}
        }
        private long _lGuardIncomeSum;
        public long lGuardIncomeSum
        {
            get { return _lGuardIncomeSum; }
            set { _lGuardIncomeSum = value;}
        }
        private long _lNobleIncomeSum;
        public long lNobleIncomeSum
        {
            get { return _lNobleIncomeSum; }
            set { _lNobleIncomeSum = value;}
        }
        /// <summary>
        /// Chart points store both coordinates as strings, so a consumer must parse any numeric
        /// value. The list is null until it is set or read.
        /// </summary>
        public List<TChartPointData> vChannelIncomeList { get; set; }
        /// <summary>
        /// Tags 0 to 3 follow declaration order. A new field needs a new unused tag rather than
        /// reuse of one of these.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lGiftIncomeSum, 0);
            _os.Write(lGuardIncomeSum, 1);
            _os.Write(lNobleIncomeSum, 2);
            _os.Write(vChannelIncomeList, 3);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            lGiftIncomeSum = _is.Read(lGiftIncomeSum, 0, false);
            lGuardIncomeSum = _is.Read(lGuardIncomeSum, 1, false);
            lNobleIncomeSum = _is.Read(lNobleIncomeSum, 2, false);
            vChannelIncomeList = _is.Read(vChannelIncomeList, 3, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(lGiftIncomeSum, "lGiftIncomeSum");
            _ds.Display(lGuardIncomeSum, "lGuardIncomeSum");
            _ds.Display(lNobleIncomeSum, "lNobleIncomeSum");
            _ds.Display(vChannelIncomeList, "vChannelIncomeList");
        }
    }
}
