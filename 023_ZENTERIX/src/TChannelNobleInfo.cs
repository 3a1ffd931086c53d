/*
 * Summarises noble income as a long total, an int count and a list of TChannelNobleDetailItem
 * rows. WriteTo and ReadFrom both use JCE tags 0, 1 and 2.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class TChannelNobleInfo : JceStruct
    {
        private long _lNobleIncomeSum;
        public long lNobleIncomeSum
        {
            get { return _lNobleIncomeSum; }
            set { _lNobleIncomeSum = value;}
        }
        /// <summary>
        /// Sent as its own field. Nothing here derives it from or checks it against the list's
        /// Count.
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
        public List<TChannelNobleDetailItem> vChannelNobleDetailList { get; set; }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lNobleIncomeSum, 0);
            _os.Write(iCount, 1);
            _os.Write(vChannelNobleDetailList, 2);
        }
        /// <summary>
        /// Reads in ascending tag order, matching WriteTo. A missing tag leaves the existing value
        /// in place.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            lNobleIncomeSum = _is.Read(lNobleIncomeSum, 0, false);
            iCount = _is.Read(iCount, 1, false);
            vChannelNobleDetailList = _is.Read(vChannelNobleDetailList, 2, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(lNobleIncomeSum, "lNobleIncomeSum");
            _ds.Display(iCount, "iCount");
            _ds.Display(vChannelNobleDetailList, "vChannelNobleDetailList");
        }
    }
}
