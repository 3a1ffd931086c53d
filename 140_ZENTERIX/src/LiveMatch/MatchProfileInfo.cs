/*
 * Holds one entry with an int id, a long id, an int type, a title string and an int weight. These
 * are written under Jce tags 0 to 4, read back from the same tags with each one optional, and
 * printed by name in Display; MatchInfo keeps a list of these under its tag 10.
 */
using System.Text;
using Wup.Jce;

#nullable disable

namespace LiveMatch
{
    public sealed class MatchProfileInfo : JceStruct
    {
        private int _iMid = 0;

        public int iMid
        {
            get { return _iMid; }
            set { _iMid = value; }
        }

        private long _lUid = 0L;

        public long lUid
        {
            get { return _lUid; }
            set { _lUid = value; }
        }

        private int _iType = 0;

        public int iType
        {
            get { return _iType; }
            set { _iType = value; }
        }

        private string _sTitle = "";

        public string sTitle
        {
            get { return _sTitle; }
            set { _sTitle = value; }
        }

        private int _iWeight = 0;

        public int iWeight
        {
            get { return _iWeight; }
            set { _iWeight = value; }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iMid, 0);
            _os.Write(lUid, 1);
            _os.Write(iType, 2);
            _os.Write(sTitle, 3, true);
            _os.Write(iWeight, 4);
        }

        /// <summary>
        /// A missing tag leaves its property at the value it had before, so a fresh instance reads
        /// as zeros and an empty title for any absent tag.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            iMid = _is.Read(iMid, 0, false);
            lUid = _is.Read(lUid, 1, false);
            iType = _is.Read(iType, 2, false);
            sTitle = (string)_is.Read(sTitle, 3, false);
            iWeight = _is.Read(iWeight, 4, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.iMid, "iMid");
            _ds.Display(this.lUid, "lUid");
            _ds.Display(this.iType, "iType");
            _ds.Display(this.sTitle, "sTitle");
            _ds.Display(this.iWeight, "iWeight");
        }
    }
}
