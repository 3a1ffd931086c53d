/*
 * Represents one dated row made of a string date, a double income and an int count. It is
 * serialized to JCE tags 0 to 2 and read back with the same tags, and Display writes a labelled
 * dump.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class TChannelDailyDetailItem : JceStruct
    {
        /// <summary>
        /// Starts as an empty string rather than null, so a fresh instance already has a non-null
        /// value for tag 0.
        /// </summary>
        private string _sDate = "";
        public string sDate
        {
            get { return _sDate; }
            set { _sDate = value;}
        }
        private double _dDailyIncome;
        public double dDailyIncome
        {
            get { return _dDailyIncome; }
            set { _dDailyIncome = value;}
        }
        private int _iLiveProfileCnt;
        public int iLiveProfileCnt
        {
            get { return _iLiveProfileCnt; }
            set { _iLiveProfileCnt = value;}
        }
        public override void WriteTo(JceOutputStream _os)
        {
            // Only the string field goes through the Write overload with a third argument of true.
            // The two numeric fields use the two-argument form.
            _os.Write(sDate, 0, true);
            _os.Write(dDailyIncome, 1);
            _os.Write(iLiveProfileCnt, 2);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            sDate = _is.Read(sDate, 0, false);
            dDailyIncome = _is.Read(dDailyIncome, 1, false);
            iLiveProfileCnt = _is.Read(iLiveProfileCnt, 2, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(sDate, "sDate");
            _ds.Display(dDailyIncome, "dDailyIncome");
            _ds.Display(iLiveProfileCnt, "iLiveProfileCnt");
        }
    }
}
