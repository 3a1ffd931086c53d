/*
 * Pairs a double income total and an int count with a list of TChannelProfileIncomeItem rows.
 * These are serialized at JCE tags 0, 1 and 2 and dumped by Display.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class TChannelProfileIncomeInfo : JceStruct
    {
        /// <summary>
        /// A double, unlike the long totals in the gift, guard and noble summaries, so fractional
        /// amounts survive serialization.
        /// </summary>
        private double _dIncomeSum;
        public double dIncomeSum
        {
            get { return _dIncomeSum; }
            set { _dIncomeSum = value;}
        }
        /// <summary>
        /// Not derived from the list. The two can differ because nothing here compares them.
        /// </summary>
        private int _iCount;
        public int iCount
        {
            get { return _iCount; }
            set { _iCount = value;}
        }
        /// <summary>
        /// Has no initializer, so it is null until it is set or read.
        /// </summary>
        public List<TChannelProfileIncomeItem> vChannelProfileIncomeList { get; set; }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(dIncomeSum, 0);
            _os.Write(iCount, 1);
            _os.Write(vChannelProfileIncomeList, 2);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            dIncomeSum = _is.Read(dIncomeSum, 0, false);
            iCount = _is.Read(iCount, 1, false);
            vChannelProfileIncomeList = _is.Read(vChannelProfileIncomeList, 2, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(dIncomeSum, "dIncomeSum");
            _ds.Display(iCount, "iCount");
            _ds.Display(vChannelProfileIncomeList, "vChannelProfileIncomeList");
        }
    }
}
