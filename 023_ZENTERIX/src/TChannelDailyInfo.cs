/*
 * Pairs a double total at tag 0 with a list of TChannelDailyDetailItem rows at tag 1. Both are
 * serialized through JCE and dumped by Display, and each row is itself a JceStruct with its own
 * tags.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class TChannelDailyInfo : JceStruct
    {
        private double _dChannelIncomeSum;
        public double dChannelIncomeSum
        {
            get { return _dChannelIncomeSum; }
            set { _dChannelIncomeSum = value;}
        }
        /// <summary>
        /// Null until it is assigned or read. The total at tag 0 is stored on its own and is not
        /// computed from these rows.
        /// </summary>
        public List<TChannelDailyDetailItem> vChannelDailyDetailList { get; set; }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(dChannelIncomeSum, 0);
            _os.Write(vChannelDailyDetailList, 1);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            dChannelIncomeSum = _is.Read(dChannelIncomeSum, 0, false);
            vChannelDailyDetailList = _is.Read(vChannelDailyDetailList, 1, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(dChannelIncomeSum, "dChannelIncomeSum");
            _ds.Display(vChannelDailyDetailList, "vChannelDailyDetailList");
        }
    }
}
