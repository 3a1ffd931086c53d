/*
 * Bundles an int timestamp, an int live count, a double income and a list of TLiveData entries.
 * These are written to JCE tags 0 to 3, read back in the same order, and dumped by Display.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class TChannelLiveData : JceStruct
    {
        /// <summary>
        /// Stored as a 32-bit int, so it cannot exceed 2147483647.
        /// </summary>
        private int _iTimestamp;
        public int iTimestamp
        {
            get { return _iTimestamp; }
            set { _iTimestamp = value;}
        }
        private int _iLiveCount;
        public int iLiveCount
        {
            get { return _iLiveCount; }
            set { _iLiveCount = value;}
        }
        private double _dIncome;
        public double dIncome
        {
            get { return _dIncome; }
            set { _dIncome = value;}
        }
        /// <summary>
        /// Has no initializer, so it is null on a new instance until it is assigned or read.
        /// </summary>
        public List<TLiveData> vLiveDataList { get; set; }
        /// <summary>
        /// The tag numbers, not declaration order, define the wire layout. They must stay identical
        /// in ReadFrom.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iTimestamp, 0);
            _os.Write(iLiveCount, 1);
            _os.Write(dIncome, 2);
            _os.Write(vLiveDataList, 3);
        }
        /// <summary>
        /// Each read passes in the current value with false, so a tag missing from the input keeps
        /// what the property held before.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            iTimestamp = _is.Read(iTimestamp, 0, false);
            iLiveCount = _is.Read(iLiveCount, 1, false);
            dIncome = _is.Read(dIncome, 2, false);
            vLiveDataList = _is.Read(vLiveDataList, 3, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(iTimestamp, "iTimestamp");
            _ds.Display(iLiveCount, "iLiveCount");
            _ds.Display(dIncome, "dIncome");
            _ds.Display(vLiveDataList, "vLiveDataList");
        }
    }
}
