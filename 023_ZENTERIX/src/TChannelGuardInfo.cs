/*
 * Summarises guard income as a long total, an int count and a list of TChannelGuardDetailItem
 * rows. WriteTo and ReadFrom both use JCE tags 0, 1 and 2 in that order.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class TChannelGuardInfo : JceStruct
    {
        private long _lGuardIncomeSum;
        public long lGuardIncomeSum
        {
            get { return _lGuardIncomeSum; }
            set { _lGuardIncomeSum = value;}
        }
        /// <summary>
        /// Sent as its own field. Nothing here ties it to the length of vChannelGuardDetailList, so
        /// the two can disagree.
        /// </summary>
        private int _iCount;
        public int iCount
        {
            get { return _iCount; }
            set { _iCount = value;}
        }
        /// <summary>
        /// Has no initializer, so it is null on a new instance until it is set or read.
        /// </summary>
        public List<TChannelGuardDetailItem> vChannelGuardDetailList { get; set; }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lGuardIncomeSum, 0);
            _os.Write(iCount, 1);
            _os.Write(vChannelGuardDetailList, 2);
        }
        /// <summary>
        /// Reads in the same ascending tag order as WriteTo. An absent tag leaves the current value
        /// unchanged.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            lGuardIncomeSum = _is.Read(lGuardIncomeSum, 0, false);
            iCount = _is.Read(iCount, 1, false);
            vChannelGuardDetailList = _is.Read(vChannelGuardDetailList, 2, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(lGuardIncomeSum, "lGuardIncomeSum");
            _ds.Display(iCount, "iCount");
            _ds.Display(vChannelGuardDetailList, "vChannelGuardDetailList");
        }
    }
}
