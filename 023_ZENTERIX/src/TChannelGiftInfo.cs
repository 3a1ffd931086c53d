/*
 * Summarises gift income as a long total, an int count and a list of TChannelGiftDetailItem rows.
 * Both writing and reading use JCE tags 0, 1 and 2 in that order.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class TChannelGiftInfo : JceStruct
    {
        private long _lGiftIncomeSum;
        public long lGiftIncomeSum
        {
            get { return _lGiftIncomeSum; }
            set { _lGiftIncomeSum = value;}
        }
        /// <summary>
        /// Sent as its own field and never derived from the list. Nothing here ties it to
        /// vChannelGiftDetailList.Count, so the two values can differ.
        /// </summary>
        private int _iCount;
        public int iCount
        {
            get { return _iCount; }
            set { _iCount = value;}
        }
        /// <summary>
        /// Null until it is assigned or read.
        /// </summary>
        public List<TChannelGiftDetailItem> vChannelGiftDetailList { get; set; }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lGiftIncomeSum, 0);
            _os.Write(iCount, 1);
            _os.Write(vChannelGiftDetailList, 2);
        }
        /// <summary>
        /// Reads in ascending tag order, matching WriteTo. A tag absent from the input keeps the
        /// existing value.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            lGiftIncomeSum = _is.Read(lGiftIncomeSum, 0, false);
            iCount = _is.Read(iCount, 1, false);
            vChannelGiftDetailList = _is.Read(vChannelGiftDetailList, 2, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(lGiftIncomeSum, "lGiftIncomeSum");
            _ds.Display(iCount, "iCount");
            _ds.Display(vChannelGiftDetailList, "vChannelGiftDetailList");
        }
    }
}
