/*
 * Describes one row made of a long id, a double income, two strings, a long lYYid and an int
 * iRank. These are serialized at JCE tags 0 to 5 in declaration order. ReadFrom restores the same
 * tags, and Display lists each field under its name.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class TChannelProfileIncomeItem : JceStruct
    {
        /// <summary>
        /// Written first at tag 0. It is a separate field from lYYid at tag 4, and the two are
        /// never derived from each other here.
        /// </summary>
        private long _lUid;
        public long lUid
        {
            get { return _lUid; }
            set { _lUid = value;}
        }
        private double _dIncome;
        public double dIncome
        {
            get { return _dIncome; }
            set { _dIncome = value;}
        }
        /// <summary>
        /// Both strings default to empty rather than null, so an unset instance still has values
        /// for tags 2 and 3.
        /// </summary>
        private string _sNick = "";
        public string sNick
        {
            get { return _sNick; }
            set { _sNick = value;}
        }
        private string _sLogo = "";
        public string sLogo
        {
            get { return _sLogo; }
            set { _sLogo = value;}
        }
        private long _lYYid;
        public long lYYid
        {
            get { return _lYYid; }
            set { _lYYid = value;}
        }
        /// <summary>
        /// Carried as given. Nothing here computes it from dIncome or from the row's position in a
        /// list.
        /// </summary>
        private int _iRank;
        public int iRank
        {
            get { return _iRank; }
            set { _iRank = value;}
        }
        /// <summary>
        /// The two strings use the three-argument Write overload with true. The numeric fields use
        /// the two-argument form.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lUid, 0);
            _os.Write(dIncome, 1);
            _os.Write(sNick, 2, true);
            _os.Write(sLogo, 3, true);
            _os.Write(lYYid, 4);
            _os.Write(iRank, 5);
        }
        /// <summary>
        /// Each read passes in the current value and false, so a tag missing from the input keeps
        /// the previous value.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            lUid = _is.Read(lUid, 0, false);
            dIncome = _is.Read(dIncome, 1, false);
            sNick = _is.Read(sNick, 2, false);
            sLogo = _is.Read(sLogo, 3, false);
            lYYid = _is.Read(lYYid, 4, false);
            iRank = _is.Read(iRank, 5, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(lUid, "lUid");
            _ds.Display(dIncome, "dIncome");
            _ds.Display(sNick, "sNick");
            _ds.Display(sLogo, "sLogo");
            _ds.Display(lYYid, "lYYid");
            _ds.Display(iRank, "iRank");
        }
    }
}
